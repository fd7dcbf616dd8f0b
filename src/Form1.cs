using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Advantech.Common;

namespace MT2503
{
    public partial class Form1 : Form
    {

        private static int FILE_ATTRIBUTE_NORMAL = 0x80;
        /// <summary>
        /// Win32 CreateFile access rights. They are combined with OR when a port handle is opened
        /// for both reading and writing.
        /// </summary>
        private static uint GENERIC_READ = 0x80000000;
        private static uint GENERIC_WRITE = 0x40000000;
        private static int OPEN_EXISTING = 3;
        /// <summary>
        /// This has the same value as GENERIC_WRITE, 0x40000000. The two are used in different
        /// CreateFile parameters (flags versus access), so they must not be swapped.
        /// </summary>
        private static uint FILE_FLAG_OVERLAPPED = 0x40000000;

        /// <summary>
        /// These are the inputs to CTL_CODE for the driver control codes of the USB to serial
        /// adapter.
        /// </summary>
        private static uint FILE_DEVICE_UNKNOWN = 0x00000022;
        private static uint FILE_ATTRIBUTE_SYSTEM = 0x00000004;
        /// <summary>
        /// Custom driver functions use indexes of 0x800 and above, because lower indexes are
        /// reserved by Windows.
        /// </summary>
        private static uint USB2SER_IOCTL_INDEX = 0x00000800;
        private static uint METHOD_BUFFERED = 0;
        private static uint FILE_ANY_ACCESS = 0;

        private TabControl tcSerialInformation;
        private TabControl tcSerialSetting;
        private TabControl tcGPRS;
        private TabControl tcGSM;
        private TabControl tcGPS;
        private TabControl tcDeviceInfo;
        private TabPage tpSerialSetting;
        private TabPage tpModule;
        private TabPage tpGSM;
        private TabPage tpSerialInformation;
        private TabPage tpSntp;
        private TabPage tpCall;
        private TabPage tpUserCommand;
        private TabPage tpMessage;
        private TabPage tpGpsPosition;
        private TabPage tpSatellites;
        

        private Label labPortNumber;
        private Label labBaudRate;
        private Label labDataBits;
        private Label labParity;
        private Label labStopBits;
        private Label labTimeout;
        private Label labScanInterval;
        private Label labms1;
        private Label labms2;

        private System.Windows.Forms.TextBox tbIMEI;
        private System.Windows.Forms.TextBox tbGsmRadio;

        private GroupBox gbIdentification;
        private Label labIMEI;
        private Label labGsmRadio;

        /// <summary>
        /// Static, so every Form1 instance shares this single native handle.
        /// </summary>
        private static IntPtr pl2303;

        private System.Windows.Forms.TextBox tbProductSerialNumber;
        private System.Windows.Forms.TextBox tbManufacturer;
        private System.Windows.Forms.TextBox tbModel;
        private System.Windows.Forms.TextBox tbRevision;
        private System.Windows.Forms.TextBox tbBtMacAddr;
        private System.Windows.Forms.TextBox tbGpsFwVersion;
        private Label labManufacturer;
        private Label labModel;
        private Label labRevision;
        private System.Windows.Forms.TextBox tbOperator;
        private System.Windows.Forms.TextBox tbNetworkLocationAreaCode;
        private System.Windows.Forms.TextBox tbNetworkCellId;
        private GroupBox gbOperatorRegistered;
        private Label labOperatorName;
        private Label labNetworkLocationAreaCode;
        private Label labNetworkCellId;


        private System.Windows.Forms.Button btRegisteration;
        private System.Windows.Forms.ToolTip toolTipRegisteration;
        private GroupBox gbOperatorList;
        private System.Windows.Forms.Button btGetOperatorList;
        private System.Windows.Forms.ColumnHeader clmOperatorListName;
        private System.Windows.Forms.ColumnHeader clmOperatorListID;
        private System.Windows.Forms.ColumnHeader clmOperatorListStatus;
        private System.Windows.Forms.ColumnHeader clmOperatorListAct;
        private System.Windows.Forms.ListView listViewOperatorList;
        private System.Windows.Forms.TextBox tbNetworkRssi;
        private System.Windows.Forms.TextBox tbAccessPointName;
        private Label labGetOperatorList;
        private GroupBox gbGprsAccessPoint;
        private Label labRegisteration;

        private System.Windows.Forms.Button btGpsOpen;
        private System.Windows.Forms.Button btGpsNmeaOpen;
        private System.Windows.Forms.ToolTip toolTipGpsNmeaOpen;
        private System.Windows.Forms.ComboBox cbGpsTimeZone;
        private System.Windows.Forms.ToolTip toolTipGpsOpen;



        private System.Windows.Forms.ToolTip toolTipBtGetDevicesList;
        private System.Windows.Forms.Button btBluetoothOpen;
        private System.Windows.Forms.ToolTip toolTipBluetoothOpen;
        private GroupBox gbCallDial;
        private System.Windows.Forms.TextBox tbCallNumber;
        private Label labUserCmd;
        private System.Windows.Forms.Button btCall1;
        private System.Windows.Forms.Button btCall2;
        private System.Windows.Forms.Button btCall3;
        private System.Windows.Forms.Button btCall4;
        private System.Windows.Forms.Button btCall5;
        private System.Windows.Forms.Button btCall6;
        private System.Windows.Forms.Button btCall7;
        private System.Windows.Forms.Button btCall8;
        private System.Windows.Forms.Button btCall9;
        private System.Windows.Forms.Button btCall0;
        private System.Windows.Forms.Button btCallStar;
        private System.Windows.Forms.Button btCallSharp;
        private System.Windows.Forms.Button btCallDial;
        private System.Windows.Forms.TextBox tbCallRecentContact;
        private GroupBox gbCallDialWait;
        private System.Windows.Forms.Button btCallHandUp;
        private System.Windows.Forms.TextBox tbCallRemote;
        private Label labCallRecentContact;
        private System.Windows.Forms.PictureBox pbCallRemote;
        private System.Windows.Forms.Button btAnswer;
        private System.Windows.Forms.Button btAnswerHandUp;
        private GroupBox gbMsgSend;
        private System.Windows.Forms.Button btMsgSend;
        private System.Windows.Forms.TextBox tbMsgNumber;
        private System.Windows.Forms.TextBox tbMsgRecentContact;
        private System.Windows.Forms.TextBox tbMsgContent;
        private Label labMsgRecentContact;
        private Label labMessageContent;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItem_SearchModule;
        private System.ComponentModel.IContainer components;

        private System.IO.Ports.SerialPort SerialPort1;
        /// <summary>
        /// Static, so every instance shares one registration time value.
        /// </summary>
        private static int m_iGprsRegMilliSecond;
        private System.Windows.Forms.ToolStripMenuItem addCOMPortToolStripMenuItem;

        private System.Windows.Forms.TreeView SerialTreeView;
        private System.Windows.Forms.ImageList ImageList1;

        private TreeNode treeNodeEthernetTop;
        private TreeNode treeNodeSerialTop;
        private SplitContainer splitContainerTop;
        private Label labSupportModule;
        private Label labMT2503;
        private TextBox tbGpsStatus;
        private TextBox tbGpsCoordinate;
        private TextBox tbGpsAltitude;
        private TextBox tbGpsSpeed;

        private TextBox tbGpsSatellites;
        private TextBox tbGpsFixMode;
        private TextBox tbGpsUtcDate;
        private TextBox tbGpsUtcTime;
        private TextBox tbGpsLocalDate;
        private TextBox tbGpsLocalTime;
        private TextBox tbGpsPdop;
        private TextBox tbGpsHdop;
        private TextBox tbGpsVdop;
        private LinkLabel linkGpsShowMap;
        private ComboBox cbGpsResetMode;
        private System.Windows.Forms.Button btGpsResetMode;
        private System.Windows.Forms.GroupBox gbRpsResetMode;
        private TextBox tbGpsResetTime;
        private System.Windows.Forms.DataVisualization.Charting.Series seriesGpsChartSatellites;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartGpsSatellites;
        private TextBox tbSatellitesInView;
        private TextBox tbSatellitesInUse;
        private ComboBox cbSntpServer;
        private TextBox tbSntpCurrentTimestamp;
        private ComboBox cbGprsTimeZone;
        private TreeNode[] treeArraySerialNode;

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem MenuItemaHelp_About;
        private TextBox tbSntpVersion;
        private TextBox tbReferenceTimestamp;
        private TextBox tbReceiveTimestamp;
        private TextBox tbTransmitTimestamp;
        private Label labSntpVersion;
        private Label labReferenceTimestamp;
        private Label labReceiveTimestamp;
        private Label labTransmitTimestamp;
        private GroupBox gbSntpPacketContent;
        private TextBox tbSntpSocket;

        private System.Windows.Forms.Button[] btArrayOpen;
        private System.Windows.Forms.TextBox[] tbArrayPortNumber;
        private System.Windows.Forms.TextBox[] tbArrayDatabits;
        string s_linkArrayGpsShowMap;
        private ComboBox[] cbArrayBaudRate;
        private ComboBox[] cbArrayParity;
        private ComboBox[] cbArrayStopbits;
        private NumericUpDown[] nudArrayTimeout;
        private NumericUpDown[] nudArrayScanInterval;
        private ToolTip[] toolTipArrayOpen;
        private Button[] btArrayUserCmdLogFile;
        private ToolTip[] toolTipArrayUserCmdLogFile;
        private TextBox[] tbArrayUserCmd;
        private SaveFileDialog[] DialogArraySaveUserCmdFile;





        private System.Windows.Forms.Timer timerSerial;













        private System.Windows.Forms.TreeNode treeModuleNode;
        private System.Windows.Forms.TreeNode treeGSMNode;
        private System.Windows.Forms.TreeNode treeGPRSNode;
        private System.Windows.Forms.TreeNode treeGPSNode;
        private System.Windows.Forms.TreeNode treeBTNode;
        private System.IO.FileStream LogFile;        // logfile file
        private System.IO.StreamWriter LogWriter;    // logfile stream

        Advantech.Common.ComPort[] objectCOM;       // ComPort Object      















        private static string s_CarriageReturn;    // "\r"
        private static string s_LineFeed;          // "\n"
        private static string s_Colon;             // ":"
        private static string s_Star;              // "*"
        private static string s_Space;             // " "

        private static string s_Semicolon;         // ";"
        private static string s_Quotes;            // "\""
        private static string s_Equals;            // "="
        private static string s_Plus;              // "+"
        private static string s_Comma;             // ","

        private int g_iSerialTotalNum;
        private int g_iSerialCurrentNum;


        private static string s_AT;                // "AT"
        /// <summary>
        /// Replies that end in one of these terminators mark a command as finished. s_Terminate5 is
        /// the prompt the module sends before it accepts message text.
        /// </summary>
        private static string s_Terminate1;        // "OK\r\n"
        private static string s_Terminate2;        // "ERROR\r\n"
        private static string s_Terminate3;        // "+EXIT ERROR\r\n"
        private static string s_Terminate5;        // ">"


        private static string s_ProductSerialNumber;     // "AT+ESUO...\r"
        private static string s_Manufacturer;            // "AT+EGMR=...\r"
        private static string s_Model;                   // "AT+EGMR=...\r"  
        private static string s_Revision;                // "AT+ESUO...\r"  

        private static string s_EGMR;                    // "AT+EGMR"
        private static string s_EGMR_GET_FW;             // "0\r"
        private static string s_EGMR_GET_SN;             // "1\r"

        private static string s_GsmRadioOff;           // AT+EFUN=4,1\r
        private static string s_OperatorSelection;     // AT+COPS=?\r
        private static string s_NetworkRegistration;   // AT+EREG?\r
        private static string s_SignalQuality;         // AT+CSQ\r

        private static string s_Dial;                  // ATD=  number + ";\r"
        private static string s_HangUp;                // AT+EVTD=4\r
        private static string s_Answer;                // ATA\r
        private static string s_SendMessage;           // AT+CMGS=  number + "\r"
        private static string s_MessageFormat;         // AT+CMGF=1\r


        private static string s_SetTextModeParameters; // AT+CSMP=17,167,0,0 \r

        /// <summary>
        /// The same prefix is sent with different arguments to switch GPS on or off.
        /// </summary>
        private static string s_GpsOnOff;              // AT+EGPS=     "3,1\r"   AT+EGPS=   "2,1 \r"
        private static string s_EGPSTS;                // AT+EGPSTS=   "1530,-240,121013,121040,*EB \r"
        private static string s_EGPSEPO;               // AT+EGPSEPO=
        private static string s_EGPSC;                 // AT+EGPSC=    "0,20000,2,0,0,0 \r"

        /// <summary>
        /// The same prefix is sent with different arguments to select the Bluetooth power state.
        /// </summary>
        private static string s_BtOnOff;               // AT+EBTPWR=   "1,1 \r"      AT+EBTPWR= "2,1 \r"   AT+EBTPWR= "0,1 \r"
        private static string s_EBTPWR;                // AT+EBTPWR    "?\r", "=?\r",  "="
        private static string s_EBTVISB;               // AT+EBTVISB   "?\r", "=?\r",  "="
        private static string s_EBTNAME;               // AT+EBTNAME   "?\r", "=?\r",  "="
        private static string s_EBTINQC;               // AT+EBTINQC   Bluetooth_Serial_Port_Profile  =1  =0
        private static string s_EBTPAIRCNF;            // AT+EBTPAIRCNF="800813E01213","123",1
        private static string s_EBTPRFAU;              // AT+EBTPRFAU=0,0

        private static string s_EBTCONN;               // AT+EBTCONN=  "800813E01213"
        private static string s_EBTDISC;               // AT+EBTDISC=  "1\r"
        private static string s_EBTINQ;                // AT+EBTINQ    +EBTINQSTR  +EBTINQEND    =0,10,30\r"    =1
        private static string s_EBTIND;                // +EBTIND:1
        private static string s_EBTPAIR;               // +EBTPAIR:0,"800813E01213","GTH131",1212
        private static string s_EBTPAIRRES;            // AT+EBTPAIRRES="800813E01213",1\r  or   AT+EBTPAIRRES="800813E01213",0\r

        private static string s_EGPSS;                 // AT+EGPS=         "9,10,1,1\r"
        private static string s_PMTK713;               // $PMTK713*3A      $PMTK713,1*2D     $PMTK713,2*2E
        private static string s_GNRMC;                 // $GNRMC
        private static string s_GNGGA;                 // $GNGGA
        private static string s_GPGSV;                 // $GPGSV,3,1,10,09,65,340,49,06,58,201,48,08,44,046,47,11,33,307,44*70
        private static string s_GLGSV;                 // $GLGSV,3,1,10,85,59,0,48,87,55,60,47,69,49,32,49,46,47,86,41,321,37*73
        private static string s_BDGSV;                 // $BDGSV,1,1,00*68
        private static string s_GPGSA;                 // $GPGSA,A,3,09,11,08,16,01,07,03,,,,,,0.79,0.68,0.40,*0E
        private static string s_GLGSA;                 // $GLGSA,A,3,85,69,87,81,74,73,86,,,,,,0.79,0.68,0.40,*17
        private static string s_BDGSA;                 // $BDGSA,A,1,,,,,,,,,,,,,0.79,0.68,0.40,*06
        private static string s_PMTK705;               // $PMTK705,MT3334_V11.1.2_1.01_G1_S27,15646,MT333X_512KFLASH_256KRAM_5X5_6X6,140

        private static string s_PsOperation;           // AT+CGATT=?        OR     AT+CGATT?
        private static string s_PsAttach;              // AT+CGATT=1
        private static string s_PsDetach;              // AT+CGATT=0

        private static string s_PdpOperation;          // AT+CGACT=?        OR     AT+CGACT?
        private static string s_PdpActivate;           // AT+CGACT=1,0
        private static string s_PdpDeActivate;         // AT+CGACT=0,0
        private static string s_PdpStatus;             // +CGACT:0,0

        private static string s_EDNS;                  // AT+EDNS= "time.stdtime.gov.tw" ,3


        private static string s_SocketOperation;       // AT+ESOTYPE=0\r
        private static string s_SocketConnect;         // AT+ESONC= (string)"0" + "," + sPdpAccountId + ",\"" + tx + ",3\r"        
        private static string s_SocketDisconnect;      // AT+ESOSH= (string)"0" + ",1" + "\r"
        private static string s_SocketStatus;

        private static string s_SocketSend;            
        private static string s_SocketReceive;         


        private static string s_DataAccount;           // AT+CGDCONT=3,\"IP\",\"internet\"\r
        private System.Windows.Forms.Label labNetworkRssi;

        private static string s_ProtocolUDP;           // UDP
        private static string s_ProtocolTCP;           // TCP

        private static string s_PdpAccountId_0;        // 0
        private static string s_PdpAccountId_1;        // 1
        private static string s_PdpAccountId_2;        // 2
        private System.Windows.Forms.Label labGpsPositioning;
        private System.Windows.Forms.Label labGpsStatus;
        private System.Windows.Forms.Label labGpsLon;
        private System.Windows.Forms.Label labGpsLat;
        private System.Windows.Forms.Label labGpsUtcDate;
        private System.Windows.Forms.Label labGpsUtcTime;
        private System.Windows.Forms.Label labGpsLocalTime;
        private System.Windows.Forms.Label labGpsLocalDate;
        private System.Windows.Forms.Label labAltitude;
        private System.Windows.Forms.Label labSpeed;
        private System.Windows.Forms.Label labSatellites;
        private System.Windows.Forms.Label labInUse;
        private System.Windows.Forms.Label labInView;
        private System.Windows.Forms.TextBox tbCmdLog;

        private System.Windows.Forms.GroupBox gbGps;
        private System.Windows.Forms.Label labAccessPointName;
        private System.Windows.Forms.Label labSntpServer;
        private System.Windows.Forms.Label labSocket;
        private System.Windows.Forms.Button btTimeSync;
        private System.Windows.Forms.Label labCurrentTime;
        private static byte[] byteArrayTimer;
        private TabPage tpAnswer;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private GroupBox gbComPort;
        private GroupBox gbUserCmd;
        private Label labImeiDetail;
        private Label labSerialNumber;
        private Label labBtMacAddr;
        private Label labSatellitesInView;
        private Label labSatellitesInUse;
        private Label labSatellitesCNo;
        private Label labFixMode;
        private PictureBox pictureBox8;
        private PictureBox pictureBox7;
        private Label labPDOP;
        private Label labHDOP;
        private Label labVDOP;
        private PictureBox pictureBox9;
        private PictureBox pictureBox10;
        private PictureBox pictureBox12;
        private PictureBox pictureBox11;
        private Label labDodgerBlue;
        private Label labBarColor;
        private Label labLime;
        private Label labBarInUsed;
        private Label labBarOnlyTracked;
        private Label labLabelGPS;
        private Label labLabelBlue;
        private Label labLabelDarkOrange;
        private Label labLabelColor;
        private Label labLabelGLONASS;
        private Label labLabelRed;
        private Label labLabelBEIDOU;
        private GroupBox gbBarColor;
        private GroupBox gbLabelColor;
        private TabControl tcBluetooth;
        private TabPage tpManagement;
        private Label labBtDevLocalName;
        private TextBox tbBtDevLocalName;
        private Button btBtGetDevicesList;
        private GroupBox gbBtDevicesList;
        private ColumnHeader clmBtDeviceWaitPair;
        private ColumnHeader clmBtDeviceWaitDeleteName;
        private ColumnHeader clmBtDeviceWaitDeleteProfile;
        private ListView listViewBtDeviceWaitPair;
        private ListView listViewBtDeviceWaitDelete;
        private GroupBox gbPairInfo;
        private Label labGpsRevision;
        private GroupBox gbLocalInfo;
        private Button btBtDevLocalName;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem ContextMenuItem_PairDevice;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem ContextMenuItem_DeleteDevice;
        private ToolStripMenuItem ContextMenuItem_ConnectBtHfp;
        private ToolStripMenuItem ContextMenuItem_ConnectBtSpp;
        private Label labTimeZone;
        private Label label3;
        private Label label2;
        private Label label1;
        
        string s_listItemBtDevicePair;
        string s_listItemBtDeviceDelete;

        /// <summary>
        /// Counted in 100 ms ticks, so a value of 50 stands for 5 seconds.
        /// </summary>
        private int g_iBtPairTout100ms;

        private string sTimerRecv;
        /// <summary>
        /// Tick counters for the 100 ms and 1000 ms periods, driven by a timer.
        /// </summary>
        int g_iCnt100ms;
        int g_iCnt1000ms;








        public Form1()
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                #region Declare variable        

                g_iBtPairTout100ms = 0;
                


                #endregion

                // Set to -1 before any tab is initialised, so code that runs during initialisation
                // does not see a valid port index.
                g_iSerialCurrentNum = -1;

                // The port count returned here is passed to Init_TpSerialSetting, so the serial
                // tree must be built before the serial setting pages.
                g_iSerialTotalNum = Init_SerialTreeNode();          // tree Serial node <=> Port


                // Builds one set of serial setting controls per port found in the tree.
                Init_TpSerialSetting(g_iSerialTotalNum);

                Init_TpModule();

                Init_TpGSM();

                Init_TpCall();

                Init_TpMessage();
                Init_TpAnswer();

                Init_TpGpsPosition();
                Init_TpGpsSatellites();
                Init_TpGprsSntp();


                Init_TpBtManage();


                // The device information tabs stay disabled until a module is opened, so no AT
                // command page can be used before a port exists.
                tcDeviceInfo.Enabled = false;      // first power on, disable device information

            }
            catch
            {
                // Releases the controls already created by InitializeComponent before the
                // exception is rethrown, because the caller never gets a Form1 it could dispose.
                base.Dispose(true);//用來釋放掉Form1所佔用的資源
                // A bare throw rethrows the same exception and keeps its original stack trace.
                throw;
            }
        }



        // this is a wrap function for CTL_CODE( )
        private uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            uint ctlCode;
            // Packs a Windows device I/O control code: device type in bits 16 and up, access in
            // bits 14-15, function in bits 2-13 and method in bits 0-1. For example,
            // FILE_DEVICE_UNKNOWN (0x22), USB2SER_IOCTL_INDEX (0x800), METHOD_BUFFERED (0) and
            // FILE_ANY_ACCESS (0) give 0x220000 | 0x2000 = 0x222000. Function must fit in 12 bits
            // and Method and Access in 2 bits each, otherwise they spill into the neighbouring
            // fields. The shifts are on uint, so a DeviceType of 0x10000 or more loses its high
            // bits.
            ctlCode = ((DeviceType << 16) | (Access << 14) | (Function << 2) | (Method));
            return ctlCode;
        }


        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no components that need disposing, so
            // it is checked before use.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
