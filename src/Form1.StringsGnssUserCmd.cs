/*
 * Holds the AT command fragments and response terminators that Form1 joins into modem commands,
 * and parses NMEA text from the GNSS receiver into unmanaged records. parseGNSS finds one sentence
 * in a received buffer, splits its fields and hands them to the parser chosen by the header
 * string, and that parser casts the void pointers to its own struct type. Every GSA and GSV parser
 * zeroes the shared IsFixed flag and its own 3D flag in the MT2503_CFG record, while parseGNGGA
 * sets IsPositioned. The Enter key in the user command box sends one command on the current serial
 * port, reads until OK or ERROR, and can append both to a log file that btLog_Click switches on.
 * DnsProcess resolves a host name through CmdProcess.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Advantech.Common;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Runtime.ExceptionServices;
namespace MT2503
{
    unsafe public partial class Form1 : Form
    {
        #region Character Strings
        /// <summary>
        /// Single-character separators that are joined with the command fragments below, e.g.
        /// DnsProcess builds AT+EDNS=0,"host" followed by a carriage return from them.
        /// </summary>
        public static string s_CarriageReturn = "\r";
        public static string s_LineFeed = "\n";
        public static string s_Colon = ":";
        public static string s_Star = "*";
        public static string s_Space = " ";
        public static string s_Semicolon = ";";
        public static string s_Quotes = "\"";
        public static string s_Equals = "=";
        public static string s_Plus = "+";
        public static string s_Comma = ",";


        public static string s_AT = "AT";

        /// <summary>
        /// Response terminators: s_Terminate1 is passed by DnsProcess to CmdProcess as both the
        /// terminate and the delay marker, and s_Terminate3 is the bare OK.
        /// </summary>
        public static string s_Terminate1 = "\r\n\r\nOK\r\n";
        public static string s_Terminate2 = "\r\nOK\r\n";
        public static string s_Terminate3 = "OK";
        public static string s_Terminate5 = "\r\n\r\n";
        /*GSM operation*/
        // Product Information
        public static string s_ProductSerialNumber = "+CGSN" + "\r";

        /// <summary>
        /// Standard 3GPP query fragments that take the s_AT prefix and a terminator from the
        /// caller.
        /// </summary>
        public static string s_Manufacturer = "+CGMI";

        public static string s_Model = "+CGMM";

        public static string s_Revision = "+CGMR";

        public static string s_EGMR = "+EGMR";

        /// <summary>
        /// Suffix for s_EGMR, giving s_AT + s_EGMR + s_EGMR_GET_FW = "AT+EGMR=0,3".
        /// </summary>
        public static string s_EGMR_GET_FW = "=0,3";

        public static string s_EGMR_GET_SN = "=0,5";

        /// <summary>
        /// Already includes its carriage return, like s_ProductSerialNumber.
        /// </summary>
        public static string s_GsmRadioOff = "+CFUN=0" + "\r";

        public static string s_OperatorSelection = "+COPS";

        public static string s_NetworkRegistration = "+CREG";

        public static string s_SignalQuality = "+CSQ";

        /// <summary>
        /// These three already start with AT, so s_AT must not be prepended to them.
        /// </summary>
        public static string s_Dial = "ATD";
        public static string s_HangUp = "ATH";
        public static string s_Answer = "ATA";
        public static string s_SendMessage = "+CMGS";
        public static string s_MessageFormat = "+CMGF";
        public static string s_SetTextModeParameters = "+CSMP";


        /*GPS operation*/
        public static String s_GpsOnOff = "+EGPSC";
        /// <summary>
        /// s_EGPSC matches s_GpsOnOff's text minus the leading plus sign.
        /// </summary>
        public static String s_EGPSTS = "+EGPSTS";
        public static String s_EGPSEPO = "+EGPSEPO";
        public static String s_EGPSC = "EGPSC";

        /*BT operation*/
        public static string s_BtOnOff = "+EBT";

        /// <summary>
        /// Bluetooth fragments, each ready to follow s_AT.
        /// </summary>
        public static string s_EBTPWR = "+EBTPWR";

        public static string s_EBTVISB = "+EBTVISB";

        public static string s_EBTNAME = "+EBTNAME";

        public static string s_EBTINQC = "+EBTINQC";

        public static string s_EBTPAIRCNF = "+EBTPAIRCNF";

        public static string s_EBTPRFAU = "+EBTPRFAU";

        public static string s_EBTCONN = "+EBTCONN";

        public static string s_EBTDISC = "+EBTDISC";

        public static string s_EBTINQ = "+EBTINQ";

        public static string s_EBTIND = "+EBTIND";

        public static string s_EBTPAIR = "+EBTPAIR";

        public static string s_EBTPAIRRES = "+EBTPAIRRES";



        /* for 2503E1 SGPS*/
        public static string s_EGPSS = "+EGPSS";
        /// <summary>
        /// NMEA headers, passed to parseGNSS both as the text it searches for and as the key that
        /// chooses the parser, compared by string equality, so callers must pass these exact
        /// values; s_PMTK705 carries the dollar sign while s_PMTK713 does not.
        /// </summary>
        public static string s_PMTK713 = "PMTK713";
        public static string s_GNRMC = "$GNRMC";
        public static string s_GNGGA = "$GNGGA";
        public static string s_GPGSV = "$GPGSV";
        public static string s_GLGSV = "$GLGSV";
        public static string s_BDGSV = "$BDGSV";
        public static string s_GPGSA = "$GPGSA";
        public static string s_GLGSA = "$GLGSA";
        public static string s_BDGSA = "$BDGSA";
        public static string s_PMTK705 = "$PMTK705";



        // PS
        public static string s_PsOperation = "+CGATT";
        /// <summary>
        /// Suffixes appended to s_PsOperation, e.g. s_AT + s_PsOperation + s_PsAttach =
        /// "AT+CGATT=1".
        /// </summary>
        public static string s_PsAttach = "=1";
        public static string s_PsDetach = "=0";
        // PDP
        public static string s_PdpOperation = "+ETCPIP";

        /// <summary>
        /// Suffixes for s_PdpOperation; s_PdpStatus turns it into its "?" read form.
        /// </summary>
        public static string s_PdpActivate = "=1";

        public static string s_PdpDeActivate = "=0";

        public static string s_PdpStatus = "?";

        /// <summary>
        /// Used by DnsProcess both in the command and, followed by ": ", as the reply delimiter.
        /// </summary>
        public static string s_EDNS = "+EDNS";

        // Socket
        public static string s_SocketOperation = "+ETL";

        /// <summary>
        /// Suffixes for s_SocketOperation, in the same "=1"/"=0" form as the PS and PDP fragments.
        /// </summary>
        public static string s_SocketConnect = "=1";

        public static string s_SocketDisconnect = "=0";

        /// <summary>
        /// Unlike the other socket fragments this is a colon and a space, the separator found after
        /// a command name in a reply.
        /// </summary>
        public static string s_SocketStatus = ": ";

        public static string s_SocketSend = "+EIPSEND";

        public static string s_SocketReceive = "+EIPRECV";

        // PDP Setting(Modify PDP Account)
        public static string s_DataAccount = "+EGDCONT";

        // 1 -UDP  0 -TCP
        public static string s_ProtocolUDP = "1";

        /// <summary>
        /// Digit strings chosen per the protocol comment above.
        /// </summary>
        public static string s_ProtocolTCP = "0";

        /// <summary>
        /// Account number strings for use with s_DataAccount.
        /// </summary>
        public static string s_PdpAccountId_0 = "0";
        public static string s_PdpAccountId_1 = "1";
        public static string s_PdpAccountId_2 = "2";



        /// <summary>
        /// Static, so one 256-byte buffer is shared by every Form1 instance.
        /// </summary>
        static byte[] byteArrayTimer = new byte[256];

        // GNSS records filled by parseGNSS, one of each for the form's life; DestroyForm frees them.
        GNSS_RMC* g_pGnssRmc = (GNSS_RMC*)GnssAlloc(sizeof(GNSS_RMC));
        GNSS_GGA* g_pGnssGga = (GNSS_GGA*)GnssAlloc(sizeof(GNSS_GGA));
        GPS_GLONASS_BEIDOU_GSA* g_pGnssGsa = (GPS_GLONASS_BEIDOU_GSA*)GnssAlloc(sizeof(GPS_GLONASS_BEIDOU_GSA));
        GPS_GLONASS_BEIDOU_GSV* g_pGnssGsv = GnssAllocGsv();
        /// <summary>
        /// The record the GSA and GSV parsers clear IsFixed and the 3D flags in, and that
        /// parseGNGGA reads GMT_Reference from.
        /// </summary>
        MT2503_CFG* g_pMt2503Cfg = (MT2503_CFG*)GnssAlloc(sizeof(MT2503_CFG));

        // timer to select func
        DateTime DateTimeTimerSelFunc;

        /// <summary>
        /// Win32 values with the same names and values as the Windows SDK definitions for
        /// CreateFile and device I/O control codes.
        /// </summary>
        public static UInt32 FILE_ANY_ACCESS = 0;
        //Define the method codes

        public static UInt32 METHOD_BUFFERED = 0;

        // For ioctl
        public static UInt32 USB2SER_IOCTL_INDEX = 0x0800;

        // Set the File attributes.
        public static uint FILE_ATTRIBUTE_SYSTEM = 0x4;

        // Device type

        public static uint FILE_DEVICE_UNKNOWN = 0x00000022;

        //DWORD->This->Overlapped Structure
        public static UInt32 FILE_FLAG_OVERLAPPED = 0x40000000;

        //DWORD->This->Access mode

        public static int OPEN_EXISTING = 3;

        //DWORD->This->Access mode

        public static uint GENERIC_WRITE = 0x40000000;


        //DWORD
        public static UInt32 GENERIC_READ = 0x80000000;

        public static int FILE_ATTRIBUTE_NORMAL = 128;

        // User Define

        public static int m_iGprsRegMilliSecond = 5000;

        /// <summary>
        /// IntPtr(-1) is the Win32 INVALID_HANDLE_VALUE, so the handle starts out as not open.
        /// </summary>
        public static IntPtr  pl2303 = new IntPtr(-1);

        #endregion Character Strings


        #region GNSS parsing
        /// <summary>
        /// Fields arrive without the $GNGGA header and checksum, so index 0 is UTC time, 1–4
        /// latitude, N/S, longitude and E/W, 5 the quality, 6 satellites, 7 HDOP, 8 altitude, 9 its
        /// unit and 10 geoidal separation.
        /// </summary>
        private void parseGNGGA(string[] sArrayInput, int iSegmet, void* pGNGGA, void* pMT2503)
        {
            GNSS_GGA* pGnssGga = (GNSS_GGA*)pGNGGA;

            float fCoordinateTMP;
            int i;
            MT2503_CFG* pMt2503Cfg = (MT2503_CFG*)pMT2503;

            // Read before the try block; a sentence with fewer than six fields throws
            // IndexOutOfRangeException here, which parseGNSS catches, and Convert.ToChar needs a
            // string of exactly one character.
            pGnssGga->Quality_Indicator = Convert.ToChar(sArrayInput[5]);

            try
            {
                // Only quality 1 or 2 updates the record; any other value leaves all GGA fields
                // and IsPositioned as they were, so old coordinates stay in place after a fix is
                // lost.
                if (pGnssGga->Quality_Indicator == '1' || pGnssGga->Quality_Indicator == '2')
                {
                    pMt2503Cfg->IsPositioned = 0x01;
                    pMt2503Cfg->PositionLostCount = 0;
                    for (i = 0; i < iSegmet; i += 1)
                    {
                        switch (i)
                        {
                            //$GNGGA,065232.000,,,,,0,00,99.99,,,,,,*42
                            case 0:
                                // hhmmss.sss is cut into parts by integer arithmetic, e.g.
                                // "065232.000" gives 65232, so Seconds 32, Minutes 5232/100 = 52
                                // and Hours 65232/10000 = 6.
                                int iUtc = (int)Convert.ToDouble(sArrayInput[i]);
                                pMt2503Cfg->Utc = iUtc;
                                pGnssGga->Seconds = iUtc % 100;
                                pGnssGga->Minutes = iUtc % 10000 / 100;
                                pGnssGga->Hours = iUtc % 1000000 / 10000;
                                pGnssGga->Local_Hours = pGnssGga->Hours;
                                pGnssGga->Local_Minutes = pGnssGga->Minutes;
                                pGnssGga->Global_Hours = pGnssGga->Hours + (pMt2503Cfg->GMT_Reference);

                                // Both branches give Hours + GMT_Reference − 12 wrapped into 0–23,
                                // so a reference of 12 means no shift; e.g. Hours 6 with reference
                                // 20 gives 6 + 8 = 14, and Hours 2 with reference 4 takes the
                                // first branch, 2 + 24 − 8 = 18.
                                if (pGnssGga->Hours + (pMt2503Cfg->GMT_Reference) < 12)
                                    pGnssGga->Global_Hours = pGnssGga->Hours + 24 + (pMt2503Cfg->GMT_Reference - 12);
                                else
                                {
                                    pGnssGga->Global_Hours = pGnssGga->Hours + (pMt2503Cfg->GMT_Reference - 12);
                                    if (pGnssGga->Global_Hours > 23) pGnssGga->Global_Hours -= 24;
                                }

                                break;
                            case 1:
                                // The field is NMEA ddmm.mmmm and Latitude_Decimal keeps that raw
                                // value as received.
                                fCoordinateTMP = (float)Convert.ToDouble(sArrayInput[i]);
                                pGnssGga->Latitude_Decimal = fCoordinateTMP;
                                // Degrees plus minutes/60, e.g. 2503.1234 gives 25 + 3.1234/60 ≈
                                // 25.05206, with Latitude_Minute 3 and Latitude_Second about
                                // 0.1234 × 60 = 7.404.
                                pGnssGga->Latitude = (float)((int)(fCoordinateTMP / 100d) + (fCoordinateTMP % 100f) / 60d);
                                pGnssGga->Latitude_Degree = (int)(fCoordinateTMP / 100d);
                                pGnssGga->Latitude_Minute = (int)(fCoordinateTMP % 100f);
                                pGnssGga->Latitude_Second = (float)((fCoordinateTMP % 1f) * 60d);
                                break;
                            case 2:
                                pGnssGga->North_South = Convert.ToChar(sArrayInput[i]);
                                break;
                            case 3:
                                fCoordinateTMP = (float)Convert.ToDouble(sArrayInput[i]);
                                pGnssGga->Longitude_Decimal = fCoordinateTMP;
                                // Same ddmm.mmmm conversion as latitude, with three degree digits
                                // for longitude, e.g. 12134.5678 gives 121 + 34.5678/60 ≈
                                // 121.5761.
                                pGnssGga->Longitude = (float)((int)(fCoordinateTMP / 100d) + (fCoordinateTMP % 100f) / 60d);
                                pGnssGga->Longitude_Degree = (int)(fCoordinateTMP / 100d);
                                pGnssGga->Longitude_Minute = (int)(fCoordinateTMP % 100f);
                                pGnssGga->Longitude_Second = (float)((fCoordinateTMP % 1f) * 60d);
                                break;
                            case 4:
                                pGnssGga->East_West = Convert.ToChar(sArrayInput[i]);
                                break;
                            // Quality was already stored before the loop.
                            case 5:
                                //$GNGGA,065000.000,,,,,0,00,99.99,,,,,,*48
                                break;
                            case 6:
                                pGnssGga->Satellites_Used = Convert.ToInt32(sArrayInput[i]);
                                break;
                            case 7:
                                pGnssGga->HDOP = (float)Convert.ToDouble(sArrayInput[i]);
                                break;
                            case 8:
                                pGnssGga->Altitude = (float)Convert.ToDouble(sArrayInput[i]);
                                break;
                            case 9:
                                /*already parsing altitude uint*/
                                break;
                            case 10:
                                pGnssGga->Geoidal_Separation = (float)Convert.ToDouble(sArrayInput[i]);
                                break;
                        }
                    }

                }

            }
            catch (System.IndexOutOfRangeException) { }
        }

        /// <summary>
        /// Fields after the header are mode, fix type, the satellite slots, then PDOP, HDOP and
        /// VDOP, taken as the last three fields whatever their count.
        /// </summary>
        private void parseGPGSA(string[] sArrayInput, int iSegmet, void* pGPGSA, void* pMT2503)
        {
            /*
             * //$GNGSA,A,3,28,24,05,31,12,30,02,21,09,,,,1.93,1.22,1.51*1E
             * //$GNGSA,A,3,71,,,,,,,,,,,,3.52,3.23,1.40*09
             * //$GNGSA,A,3,38,08,05,09,67,,,,,,,,3.52,3.23,1.40*08
             * //$GNGSA,A,3,01,20,,,,,,,,,,,3.52,3.23,1.40*05
             */


            int i = 0, z = 0, tmpValue;
            Byte[] sOutArray = null;
            sOutArray = new Byte[256];
            UTF8Encoding Utf8Encoding = new UTF8Encoding();

            i = 0;
            z = 0;
            GPS_GLONASS_BEIDOU_GSA* pGpsGsa = (GPS_GLONASS_BEIDOU_GSA*)pGPGSA;
            MT2503_CFG* pMt2503Cfg = (MT2503_CFG*)pMT2503;
            try
            {
                // Resets all 50 slots to −1 first, so slots beyond those in this sentence and
                // empty fields both read −1.
                for (int j = 0; j < 50; j++)
                {
                    pGpsGsa->ucSV[j] = -1;
                }
                pGpsGsa->Mode_M = Convert.ToChar(sArrayInput[i]);

                i++;
                pGpsGsa->Mode_L = Convert.ToChar(sArrayInput[i]);

                i++;
                // Each GSA sentence zeroes IsFixed and the GPS 3D flag; nothing in this method
                // sets them back to a nonzero value.
                pMt2503Cfg->IsFixed = 0;//GPGSA


                pMt2503Cfg->DfsGPS3D = 0;
                for (; i < iSegmet; i++)
                {
                    // Worked case from the header comment: 17 fields, so indexes 2–13 go to
                    // ucSV[0..11] and 14–16 give PDOP 1.93, HDOP 1.22, VDOP 1.51.
                    if (i < iSegmet - 3)
                    {
                        if (sArrayInput[i] == "")
                            tmpValue = -1;
                        else
                            tmpValue = Convert.ToInt32(sArrayInput[i]);
                        pGpsGsa->ucSV[i - 2] = tmpValue;
                    }
                    else
                    {
                        pGpsGsa->PDOP_HDOP_VDOP[z] =
                            (float)Convert.ToDouble(sArrayInput[i]);
                        z++;
                    }
                }
            }
            catch (System.FormatException) { }
            catch (System.IndexOutOfRangeException) { }
        }

        /// <summary>
        /// Same layout and rules as parseGPGSA, writing the GL_ fields and zeroing DfsGL3D.
        /// </summary>
        private void parseGLGSA(string[] sArrayInput, int iSegmet, void* pGLGSA, void* pMT2503)
        {
            int i = 0, z = 0, tmpValue;
            Byte[] sOutArray = null;
            sOutArray = new Byte[256];
            UTF8Encoding Utf8Encoding = new UTF8Encoding();

            i = 0;
            z = 0;
            GPS_GLONASS_BEIDOU_GSA* pGlGsa = (GPS_GLONASS_BEIDOU_GSA*)pGLGSA;
            MT2503_CFG* pMt2503Cfg = (MT2503_CFG*)pMT2503;
            try
            {
                for (int j = 0; j < 50; j++)
                {
                    pGlGsa->GL_ucSV[j] = -1;
                }
                pGlGsa->GL_Mode_M = Convert.ToChar(sArrayInput[i]);

                i++;
                pGlGsa->GL_Mode_L = Convert.ToChar(sArrayInput[i]);

                i++;
                pMt2503Cfg->IsFixed = 0;

                pMt2503Cfg->DfsGL3D = 0;
                // Satellite fields fill GL_ucSV from slot 0, and the last three fields go to
                // GL_PDOP_HDOP_VDOP in order.
                for (; i < iSegmet; i++)
                {
                    if (i < iSegmet - 3)
                    {
                        if (sArrayInput[i] == "")
                            tmpValue = -1;
                        else
                            tmpValue = Convert.ToInt32(sArrayInput[i]);
                        pGlGsa->GL_ucSV[i - 2] = tmpValue;
                    }
                    else
                    {
                        pGlGsa->GL_PDOP_HDOP_VDOP[z] =
                            (float)Convert.ToDouble(sArrayInput[i]);
                        z++;
                    }
                }
            }
            catch (System.FormatException) { }
            catch (System.IndexOutOfRangeException) { }
        }

        /// <summary>
        /// Same layout and rules as parseGPGSA, writing the BD_ fields and zeroing DfsBD3D.
        /// </summary>
        private void parseBDGSA(string[] sArrayInput, int iSegmet, void* pBDGSA, void* pMT2503)
        {
            int i = 0, z = 0, tmpValue;
            Byte[] sOutArray = null;
            sOutArray = new Byte[256];
            UTF8Encoding Utf8Encoding = new UTF8Encoding();

            i = 0;
            z = 0;
            GPS_GLONASS_BEIDOU_GSA* pBdGsa = (GPS_GLONASS_BEIDOU_GSA*)pBDGSA;
            MT2503_CFG* pMt2503Cfg = (MT2503_CFG*)pMT2503;
            try
            {
                for (int j = 0; j < 50; j++)
                {
                    pBdGsa->BD_ucSV[j] = -1;
                }
                pBdGsa->BD_Mode_M = Convert.ToChar(sArrayInput[i]);

                i++;
                pBdGsa->BD_Mode_L = Convert.ToChar(sArrayInput[i]);

                i++;
                pMt2503Cfg->IsFixed = 0;

                pMt2503Cfg->DfsBD3D = 0;
                // Satellite fields fill BD_ucSV from slot 0, and the last three fields go to
                // BD_PDOP_HDOP_VDOP in order.
                for (; i < iSegmet; i++)
                {
                    if (i < iSegmet - 3)
                    {
                        if (sArrayInput[i] == "")
                            tmpValue = -1;
                        else
                            tmpValue = Convert.ToInt32(sArrayInput[i]);
                        pBdGsa->BD_ucSV[i - 2] = tmpValue;
                    }
                    else
                    {
                        pBdGsa->BD_PDOP_HDOP_VDOP[z] =
                            (float)Convert.ToDouble(sArrayInput[i]);
                        z++;
                    }
                }
            }
            catch (System.FormatException) { }
            catch (System.IndexOutOfRangeException) { }
        }

        /// <summary>
        /// Fields are total messages, message number, satellites in view, then four values per
        /// satellite (PRN, elevation, azimuth, SNR) starting at index 3.
        /// </summary>
        private void parseGPGSV(string[] sArrayInput, int iSegmet, void* pGPGSV, void* pMT2503)
        {
            //$GPGSV,4,4,13,20,49,221,35,21,29,251,34,23,21,213,37,27,03,291,*71
            //$GPGSV,4,1,15,02,85,225,40,26,60,253,44,17,59,184,46,07,39,284,46,0*69

            int z = 0;
            int i = 0, j = 0, k, l, m, n;

            GPS_GLONASS_BEIDOU_GSV* pGpsGsv = (GPS_GLONASS_BEIDOU_GSV*)pGPGSV;
            MT2503_CFG* pMt2503Cfg = (MT2503_CFG*)pMT2503;

            try
            {
                // Stored before the message number is checked, so it updates even when the method
                // returns early.
                pGpsGsv->Total_GPGSV_Satellites = Convert.ToInt32(sArrayInput[2]);

                // Message number n stores its satellites from slot (n − 1) × 4; a number of zero
                // or less returns without touching the flags.
                if (Convert.ToInt32(sArrayInput[1]) > 0)
                    z = Convert.ToInt32(sArrayInput[1]) - 1;
                else return;


                pMt2503Cfg->IsFixed = 0;
                pMt2503Cfg->DfsGPS3D = 0;

                // (iSegmet − 3) / 4 counts whole satellite groups, e.g. the first sample has 19
                // fields, so 4 satellites go to slots 12–15 with the last SNR empty giving −1; the
                // second has 20 fields because of the trailing 0, and integer division still gives
                // 4.
                for (i = 0; i < (iSegmet - 3) / 4; i++)
                {
                    // Slots are only overwritten, never cleared, so slots not reached by the
                    // current messages keep values from earlier sentences.
                    if (sArrayInput[i * 4 + 3] == "")
                        pGpsGsv->GpsSatesInfo[i + z * 4].PRN = -1;
                    else
                        pGpsGsv->GpsSatesInfo[i + z * 4].PRN = Convert.ToInt32(sArrayInput[i * 4 + 3]);


                    if (sArrayInput[i * 4 + 4] == "")
                        pGpsGsv->GpsSatesInfo[i + z * 4].Elevation = -1;
                    else
                        pGpsGsv->GpsSatesInfo[i + z * 4].Elevation = Convert.ToInt32(sArrayInput[i * 4 + 4]);

                    if (sArrayInput[i * 4 + 5] == "")
                        pGpsGsv->GpsSatesInfo[i + z * 4].Azimuth = -1;
                    else
                        pGpsGsv->GpsSatesInfo[i + z * 4].Azimuth = Convert.ToInt32(sArrayInput[i * 4 + 5]);

                    if (sArrayInput[i * 4 + 6] == "")
                        pGpsGsv->GpsSatesInfo[i + z * 4].SignalToNoise = -1;
                    else
                        pGpsGsv->GpsSatesInfo[i + z * 4].SignalToNoise = Convert.ToInt32(sArrayInput[i * 4 + 6]);
                }
            }
            catch (System.FormatException) { }
            catch (System.IndexOutOfRangeException) { }
        }

        /// <summary>
        /// Same field layout and slot rule as parseGPGSV, writing GlSatesInfo and zeroing DfsGL3D.
        /// </summary>
        private void parseGLGSV(string[] sArrayInput, int iSegmet, void* pGLGSV, void* pMT2503)
        {

            int i = 0, j = 0;
            int z = 0;
            GPS_GLONASS_BEIDOU_GSV* pGlGsv = (GPS_GLONASS_BEIDOU_GSV*)pGLGSV;
            MT2503_CFG* pMt2503Cfg = (MT2503_CFG*)pMT2503;

            // Has no local try block, so an IndexOutOfRangeException from a short sentence is
            // caught in parseGNSS, and unlike parseGPGSV it does not check the message number
            // before using it.
            pGlGsv->Total_GLGSV_Satellites = Convert.ToInt32(sArrayInput[2]);
            z = Convert.ToInt32(sArrayInput[1]) - 1;

            pMt2503Cfg->IsFixed = 0;
            pMt2503Cfg->DfsGL3D = 0;


            for (i = 0; i < (iSegmet - 3) / 4; i++)
            {
                if (sArrayInput[i * 4 + 3] == "")
                    pGlGsv->GlSatesInfo[i + z * 4].PRN = -1;
                else
                    pGlGsv->GlSatesInfo[i + z * 4].PRN = Convert.ToInt32(sArrayInput[i * 4 + 3]);


                if (sArrayInput[i * 4 + 4] == "")
                    pGlGsv->GlSatesInfo[i + z * 4].Elevation = -1;
                else
                    pGlGsv->GlSatesInfo[i + z * 4].Elevation = Convert.ToInt32(sArrayInput[i * 4 + 4]);

                if (sArrayInput[i * 4 + 5] == "")
                    pGlGsv->GlSatesInfo[i + z * 4].Azimuth = -1;
                else
                    pGlGsv->GlSatesInfo[i + z * 4].Azimuth = Convert.ToInt32(sArrayInput[i * 4 + 5]);

                if (sArrayInput[i * 4 + 6] == "")
                    pGlGsv->GlSatesInfo[i + z * 4].SignalToNoise = -1;
                else
                    pGlGsv->GlSatesInfo[i + z * 4].SignalToNoise = Convert.ToInt32(sArrayInput[i * 4 + 6]);
            }
        }

        /// <summary>
        /// Same field layout and slot rule as parseGPGSV, writing BdSatesInfo and zeroing DfsBD3D.
        /// </summary>
        private void parseBDGSV(string[] sArrayInput, int iSegmet, void* pBDGSV, void* pMT2503)
        {

            int i = 0, j = 0;
            int z = 0;
            GPS_GLONASS_BEIDOU_GSV* pBdGsv = (GPS_GLONASS_BEIDOU_GSV*)pBDGSV;
            MT2503_CFG* pMt2503Cfg = (MT2503_CFG*)pMT2503;

            // No local try block either; out-of-range indexes are caught in parseGNSS.
            pBdGsv->Total_BDGSV_Satellites = Convert.ToInt32(sArrayInput[2]);
            z = Convert.ToInt32(sArrayInput[1]) - 1;

            pMt2503Cfg->IsFixed = 0;
            pMt2503Cfg->DfsBD3D = 0;


            for (i = 0; i < (iSegmet - 3) / 4; i++)
            {
                if (sArrayInput[i * 4 + 3] == "")
                    pBdGsv->BdSatesInfo[i + z * 4].PRN = -1;
                else
                    pBdGsv->BdSatesInfo[i + z * 4].PRN = Convert.ToInt32(sArrayInput[i * 4 + 3]);


                if (sArrayInput[i * 4 + 4] == "")
                    pBdGsv->BdSatesInfo[i + z * 4].Elevation = -1;
                else
                    pBdGsv->BdSatesInfo[i + z * 4].Elevation = Convert.ToInt32(sArrayInput[i * 4 + 4]);

                if (sArrayInput[i * 4 + 5] == "")
                    pBdGsv->BdSatesInfo[i + z * 4].Azimuth = -1;
                else
                    pBdGsv->BdSatesInfo[i + z * 4].Azimuth = Convert.ToInt32(sArrayInput[i * 4 + 5]);

                if (sArrayInput[i * 4 + 6] == "")
                    pBdGsv->BdSatesInfo[i + z * 4].SignalToNoise = -1;
                else
                    pBdGsv->BdSatesInfo[i + z * 4].SignalToNoise = Convert.ToInt32(sArrayInput[i * 4 + 6]);
            }
        }

        /// <summary>
        /// Only the first occurrence of the header in sInput is parsed, and pGNSSmsg must point at
        /// the record type the chosen parser casts it to, e.g. a GNSS_GGA for s_GNGGA.
        /// </summary>
        private void parseGNSS(string sInput, string s_IndexOfByteFirst, string s_IndexOfByteLast, string s_Delim, void* pGNSSmsg, void* pMT2503cfg)
        {
            string[] pEnum;
            Byte[] sOutArray = null;
            char[] cArrayTrim = null;
            sOutArray = new Byte[256];
            cArrayTrim = new char[16];
            pEnum = new string[128];
            int i, intIndexOfByteFirst, intIndexOfByteLast, j = 0;
            string sTmp;
            string sDelim;
            string sEnum;
            UTF8Encoding Utf8Encoding = new UTF8Encoding();

            try
            {
                intIndexOfByteFirst = sInput.IndexOf(s_IndexOfByteFirst);
                if (intIndexOfByteFirst != -1)
                {
                    // The end marker is searched for from the header onward, so an earlier marker
                    // in the buffer is skipped.
                    intIndexOfByteLast = sInput.IndexOf(s_IndexOfByteLast, intIndexOfByteFirst);
                    if (intIndexOfByteLast != -1)
                    {
                        Array.Clear(sOutArray, 0, sOutArray.Length);
                        sOutArray = Utf8Encoding.GetBytes(sInput);
                        // The char positions from IndexOf are used as byte offsets into the UTF-8
                        // bytes, which line up when the text is one byte per char as in ASCII
                        // NMEA; the +1 skips the comma after the header, e.g. a header at 10 with
                        // length 6 starts the fields at 17.
                        sTmp = Utf8Encoding.GetString(sOutArray,
                                        intIndexOfByteFirst + (s_IndexOfByteFirst.Length + 1),
                                        intIndexOfByteLast - (intIndexOfByteFirst + (s_IndexOfByteFirst.Length + 1)));

                        Array.Clear(cArrayTrim, 0, cArrayTrim.Length);
                        cArrayTrim = s_Delim.ToCharArray();
                        pEnum = null;
                        // Each character of s_Delim is a separator, and empty fields stay as empty
                        // strings, which keeps field positions fixed.
                        pEnum = sTmp.Split(cArrayTrim);
                        try
                        {
                            j = 0;
                            // j ends equal to pEnum.Length and is passed to the parsers as the
                            // field count.
                            foreach (String sEnum1 in pEnum)
                            {
                                j += 1;
                            }
                        }
                        catch (NullReferenceException)
                        {
                        }

                        // Header equality chooses the parser; a header that matches none of these
                        // is found and split but has no effect.
                        if (s_IndexOfByteFirst == s_GNRMC)
                            parseGNRMC(pEnum, j, pGNSSmsg, pMT2503cfg);
                        else if (s_IndexOfByteFirst == s_GNGGA)
                            parseGNGGA(pEnum, j, pGNSSmsg, pMT2503cfg);
                        else if (s_IndexOfByteFirst == s_GPGSV)
                            parseGPGSV(pEnum, j, pGNSSmsg, pMT2503cfg);
                        else if (s_IndexOfByteFirst == s_GLGSV)
                            parseGLGSV(pEnum, j, pGNSSmsg, pMT2503cfg);
                        else if (s_IndexOfByteFirst == s_BDGSV)
                            parseBDGSV(pEnum, j, pGNSSmsg, pMT2503cfg);
                        else if (s_IndexOfByteFirst == s_GPGSA)
                            parseGPGSA(pEnum, j, pGNSSmsg, pMT2503cfg);
                        else if (s_IndexOfByteFirst == s_GLGSA)
                            parseGLGSA(pEnum, j, pGNSSmsg, pMT2503cfg);
                        else if (s_IndexOfByteFirst == s_BDGSA)
                            parseBDGSA(pEnum, j, pGNSSmsg, pMT2503cfg);
                        else if (s_IndexOfByteFirst == s_PMTK705)
                            tbGpsFwVersion.Text = pEnum[0] + "," + pEnum[1];
                    }
                }
            }
            catch (System.ArgumentOutOfRangeException) { }
            catch (System.IndexOutOfRangeException) { }
        }
        #endregion GNSS parsing



        #region port operation
//--------------------------------------------------
        
        private void btLog_Click(object sender, EventArgs e)
        {
            // Loads the on and off icons from the form's own resources by key.
            ComponentResourceManager controlResources = new ComponentResourceManager(typeof(Form1));

            // The button's Name holds the logging state for the current port: ON means logging,
            // OFF means stopped.
            if (btArrayUserCmdLogFile[g_iSerialCurrentNum].Name == "btArrayUserCmdLogFile_ON")
            {
                btArrayUserCmdLogFile[g_iSerialCurrentNum].Image = (Image)controlResources.GetObject("pictureBox9.Image");
                btArrayUserCmdLogFile[g_iSerialCurrentNum].Name = "btArrayUserCmdLogFile_OFF";

                toolTipArrayUserCmdLogFile[g_iSerialCurrentNum].SetToolTip(btArrayUserCmdLogFile[g_iSerialCurrentNum], ("click to start command log"));
                // Clearing the file name makes the next switch-on ask for a file again.
                DialogArraySaveUserCmdFile[g_iSerialCurrentNum].FileName = "";
            }
            else if (btArrayUserCmdLogFile[g_iSerialCurrentNum].Name == "btArrayUserCmdLogFile_OFF")
            {
                // The dialog's result is not checked; only whether FileName was filled decides
                // what follows.
                if (DialogArraySaveUserCmdFile[g_iSerialCurrentNum].FileName == "")
                {
                    DialogArraySaveUserCmdFile[g_iSerialCurrentNum].Title = "Save Log File As";
                    DialogArraySaveUserCmdFile[g_iSerialCurrentNum].Filter = "Text File (*.txt)|*.txt|All File (*.*)|*.*"; // 選擇檔案類 
                    DialogArraySaveUserCmdFile[g_iSerialCurrentNum].ShowDialog();
                }

                // A cancelled dialog leaves FileName empty, so the state stays OFF and no file is
                // touched.
                if (DialogArraySaveUserCmdFile[g_iSerialCurrentNum].FileName != "")
                {
                    // Opens in append mode only to write a timestamp header and closes it at once;
                    // the key handler reopens the file for each later write.
                    LogFile = new
                    FileStream(DialogArraySaveUserCmdFile[g_iSerialCurrentNum].FileName,
                            System.IO.FileMode.Append,
                            System.IO.FileAccess.Write,
                            System.IO.FileShare.ReadWrite);

                    LogWriter = new StreamWriter(LogFile, System.Text.Encoding.Default);
                    DateTime DateTimeNow = System.DateTime.Now;
                    LogWriter.WriteLine("*** " + DateTimeNow + " ***");
                    LogWriter.Flush();
                    LogWriter.Close();
                    LogFile.Close();

                    btArrayUserCmdLogFile[g_iSerialCurrentNum].Name = "btArrayUserCmdLogFile_ON";
                    toolTipArrayUserCmdLogFile[g_iSerialCurrentNum].SetToolTip(btArrayUserCmdLogFile[g_iSerialCurrentNum],
                      ("click to stop command log" + "\r\n") +
                      ("directory : " + DialogArraySaveUserCmdFile[g_iSerialCurrentNum].FileName));
                    btArrayUserCmdLogFile[g_iSerialCurrentNum].Image = (Image)controlResources.GetObject("pictureBox10.Image");
                }
            }
        }



        /// <summary>
        /// Only Enter (0x0D) acts; every other key is left to the text box.
        /// </summary>
        private void tbArrayUserCmd_KeyPress(object sender, KeyPressEventArgs e)
        {
            String sOutArray = null;
            byte[] byteArrayInput = null;
            String sOutAT = null;
            String sInString = null;
            Int32 iIndex = -1;
            char[] cArrayTrim;
            UTF8Encoding Utf8Encoding = null;

            if (e.KeyChar == 0x0D)
            {
                String sTerminateKey = "OK";
                String sErrorKey = "ERROR";
                // The read loop runs at most 21 times, since iSendDataTimes is compared before
                // incrementing and stops when it equals 20.
                Int32 iDelayTimesMax = 20;
                Int32 iDelayTimes = 0;
                DateTime DateTimeNow;
                byteArrayInput = new byte[2048];
                try
                {
                    if (tbArrayUserCmd[g_iSerialCurrentNum].Text.Length == 0)
                    {
                        MessageBox.Show("Please input the command string!", "Warning");

                    }
                    else
                    {
                        // Made read-only so the command can't be edited during the exchange; it is
                        // set back after either path below.
                        tbArrayUserCmd[g_iSerialCurrentNum].ReadOnly = true;
                        try
                        {
                            // The command is sent with a carriage return and no line feed.
                            sOutArray = tbArrayUserCmd[g_iSerialCurrentNum].Text + s_CarriageReturn;


                            if (objectCOM[g_iSerialCurrentNum].IsOpen)
                            {
                                sOutAT = string.Empty;
                                Array.Clear(byteArrayInput, 0, byteArrayInput.Length);
                                // Purging both buffers first keeps leftover output from earlier
                                // commands out of this reply.
                                objectCOM[g_iSerialCurrentNum].SetPurge(SerialPortBase.SerialPurge.PurgeRXClear);    // Clear input buffer
                                objectCOM[g_iSerialCurrentNum].SetPurge(SerialPortBase.SerialPurge.PurgeTXClear);    // Clear output buffer
                                int iSendDataTimes = 0;
                                // Only a full-length send starts the read loop; a short send logs
                                // "Send Fail" in place of a reply.
                                if (objectCOM[g_iSerialCurrentNum].Send(sOutArray) == sOutArray.Length)
                                {
                                    Utf8Encoding = new UTF8Encoding();

                                    // Logs only when a file name is set and the button is in its
                                    // ON state.
                                    if (DialogArraySaveUserCmdFile[g_iSerialCurrentNum].FileName != "" && btArrayUserCmdLogFile[g_iSerialCurrentNum].Name == "btArrayUserCmdLogFile_ON")
                                    {
                                        LogFile = new
                                        FileStream(DialogArraySaveUserCmdFile[g_iSerialCurrentNum].FileName,
                                                System.IO.FileMode.Append,
                                                System.IO.FileAccess.Write);

                                        LogWriter = new StreamWriter(LogFile, System.Text.Encoding.Default);
                                        DateTimeNow = System.DateTime.Now;
                                        LogWriter.WriteLine("*** " + DateTimeNow + " ***");
                                        // The command already ends in a carriage return, and CR LF
                                        // plus WriteLine's own line end follow it.
                                        LogWriter.WriteLine(sOutArray + s_CarriageReturn + s_LineFeed);
                                        LogWriter.Flush();
                                        LogWriter.Close();
                                        LogFile.Close();
                                    }

                                    do
                                    {
                                        iIndex = -1;
                                        // Uses only the iRecv bytes actually read, so the rest of
                                        // the 2048-byte buffer does not reach the text.
                                        int iRecv = objectCOM[g_iSerialCurrentNum].Recv(byteArrayInput.Length, ref byteArrayInput);
                                        sOutAT = sOutAT + Utf8Encoding.GetString(byteArrayInput, 0, iRecv);
                                        if (iSendDataTimes++ == iDelayTimesMax)
                                        {
                                            break;
                                        }
                                        // Searching the whole text read so far lets a keyword
                                        // split across two reads still match, and it matches
                                        // anywhere, not just on a line of its own.
                                        if ((iIndex = sOutAT.IndexOf(sTerminateKey)) != -1) break;
                                        if ((iIndex = sOutAT.IndexOf(sErrorKey)) != -1) break;
                                    } while ((iIndex == -1));
                                }
                                else sOutAT = "Send Fail" + s_CarriageReturn + s_LineFeed;
                                tbCmdLog.AppendText(sOutAT);
                                if (DialogArraySaveUserCmdFile[g_iSerialCurrentNum].FileName != "" && btArrayUserCmdLogFile[g_iSerialCurrentNum].Name == "btArrayUserCmdLogFile_ON")
                                {
                                    LogFile = new
                                    FileStream(DialogArraySaveUserCmdFile[g_iSerialCurrentNum].FileName,
                                            System.IO.FileMode.Append,
                                            System.IO.FileAccess.Write);

                                    LogWriter = new StreamWriter(LogFile, System.Text.Encoding.Default);

                                    cArrayTrim = new char[1];
                                    cArrayTrim[0] = (char)0;

                                    // Strips NUL characters from both ends before writing the
                                    // reply to the log.
                                    LogWriter.WriteLine(sOutAT.Trim(cArrayTrim));
                                    LogWriter.Flush();
                                    LogWriter.Close();
                                    LogFile.Close();
                                }
                            }


                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            // Either path re-enables timerSerial, since the line after the catch
                            // runs too.
                            timerSerial.Enabled = true;
                        }
                        timerSerial.Enabled = true;
                        tbArrayUserCmd[g_iSerialCurrentNum].ReadOnly = false;
                    }
                }
                catch (System.IndexOutOfRangeException)
                {

                }

            }
        }
//--------------------------------------------------
        #endregion port operation
    

        #region DNS operation



        private String DnsProcess(String sIn)
        {
            int j = 0;
            string[] sArrayOut = null;
            // One TextBox, never shown, that CmdProcess is given as the output for the single
            // command.
            TextBox[] tboxOut = new TextBox[1];
            
            string sOut = null;
            string[] sArrayIn = null;
            string[] sArrayTerminate = null;
            string[] sArrayDelimit = null;
            string[] sArrayDelay = null;
            char[] cArrayTrim = null;
            string sTrim = null;
            sArrayOut = new string[8];
            sArrayIn = new string[1];

            // With sIn "example.com" this is AT+EDNS=0,"example.com" ending in a carriage return.
            sArrayIn[0] =   s_AT + 
                            s_EDNS + 
                            s_Equals + 
                            "0" + 
                            s_Comma + 
                            s_Quotes + 
                            sIn +
                            s_Quotes + 
                            s_CarriageReturn;

            sArrayTerminate = new string[1];
            sArrayTerminate[0] = s_Terminate1;

            sArrayDelimit = new string[1];
            // The reply is delimited by "+EDNS: ".
            sArrayDelimit[0] = s_EDNS + s_Colon + s_Space;

            sArrayDelay = new string[1];
            sArrayDelay[0] = s_Terminate1;

            for (j = 0; j < 1; j += 1)
                tboxOut[j] = new TextBox();

            Int32 iLength = CmdProcess(g_iSerialCurrentNum,
                                      30,
                                      sArrayIn,
                                      sArrayTerminate,
                                      sArrayDelimit,
                                      sArrayDelay,
                                      tboxOut);
            // Success means CmdProcess returned a count equal to sArrayIn.Length, which is 1.
            if (iLength == sArrayIn.Length)
            {
                sArrayOut = null;
                cArrayTrim = new char[1] { ',' };
                // A reply of the form A,B where B contains sIn returns A; the reply needs at least
                // one comma or the sArrayOut[1] access throws.
                sArrayOut = tboxOut[0].Text.Split(cArrayTrim);
                try
                {
                    j = 0;
                    foreach (String sEnum in sArrayOut)
                    {
                        j += 1;
                    }
                }
                catch (NullReferenceException)
                {
                }
                if (sArrayOut[1].IndexOf(sIn) != -1)
                    sOut = sArrayOut[0];
                else sOut = string.Empty;
            }
            else sOut = string.Empty;

            return sOut;

        } 
        #endregion DNS operation






        #region help_menu
        /// <summary>
        /// Shows the form's title text in a box captioned OK.
        /// </summary>
        private void MenuItemHelp_About_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this.Text, "OK");
        }

        /// <summary>
        /// On .NET Framework this attribute lets corrupted-state exceptions such as access
        /// violations reach this method's handlers.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // DestroyForm runs only on an explicit dispose, and finally makes base.Dispose run
            // even if it throws.
            if (disposing)
            {
                try
                {
                    DestroyForm();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                // On the finalizer path only the base class cleanup runs.
                base.Dispose(disposing);
            }
        }




        #endregion help_menu
    }



}
