using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MT2503
{
    unsafe public partial class Form1 : Form
    {
        #region form life
        /// <summary>
        /// Called from Dispose: stops the serial timer, closes every open port, frees the GNSS
        /// records and disposes the designer components.
        /// </summary>
        private void DestroyForm()
        {
            int i;
            // The timer is stopped first so that no tick reads a closed port or freed records.
            timerSerial.Enabled = false;
            if (objectCOM != null)
            {
                for (i = 0; i < objectCOM.Length; i++)
                {
                    if (objectCOM[i] != null && objectCOM[i].IsOpen) objectCOM[i].Close();
                }
            }
            // The three satellite arrays are freed before the GSV record that holds their
            // pointers, because once the record is freed its fields can no longer be read.
            if (g_pGnssGsv != null)
            {
                Marshal.FreeHGlobal((IntPtr)g_pGnssGsv->GpsSatesInfo);
                Marshal.FreeHGlobal((IntPtr)g_pGnssGsv->GlSatesInfo);
                Marshal.FreeHGlobal((IntPtr)g_pGnssGsv->BdSatesInfo);
            }
            Marshal.FreeHGlobal((IntPtr)g_pGnssRmc);
            Marshal.FreeHGlobal((IntPtr)g_pGnssGga);
            Marshal.FreeHGlobal((IntPtr)g_pGnssGsa);
            Marshal.FreeHGlobal((IntPtr)g_pGnssGsv);
            Marshal.FreeHGlobal((IntPtr)g_pMt2503Cfg);
            // Nulling the pointers makes a second call harmless, since FreeHGlobal on a zero
            // pointer does nothing and the GSV branch above is then skipped.
            g_pGnssRmc = null;
            g_pGnssGga = null;
            g_pGnssGsa = null;
            g_pGnssGsv = null;
            g_pMt2503Cfg = null;
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>Unmanaged, zero-filled storage of iSize bytes.</summary>
        private static void* GnssAlloc(int iSize)
        {
            byte* pByte = (byte*)Marshal.AllocHGlobal(iSize);
            // AllocHGlobal does not clear memory. The zero fill makes records read before any
            // sentence arrives hold zeros.
            for (int i = 0; i < iSize; i++) pByte[i] = 0;
            return pByte;
        }

        /// <summary>A GSV record with room for GPS_GLONASS_BEIDOU_GSV.SATES_MAX satellites per system.</summary>
        private static GPS_GLONASS_BEIDOU_GSV* GnssAllocGsv()
        {
            // Each of the three systems gets its own SATES_MAX-entry array, and DestroyForm frees
            // all three.
            int iSize = sizeof(GNSS_SATES_INFO) * GPS_GLONASS_BEIDOU_GSV.SATES_MAX;
            GPS_GLONASS_BEIDOU_GSV* pGsv = (GPS_GLONASS_BEIDOU_GSV*)GnssAlloc(sizeof(GPS_GLONASS_BEIDOU_GSV));
            pGsv->GpsSatesInfo = (GNSS_SATES_INFO*)GnssAlloc(iSize);
            pGsv->GlSatesInfo = (GNSS_SATES_INFO*)GnssAlloc(iSize);
            pGsv->BdSatesInfo = (GNSS_SATES_INFO*)GnssAlloc(iSize);
            return pGsv;
        }
        #endregion form life

        #region port open
        /// <summary>
        /// Every open button is named "Open" (closed port) or "Close" (open port), so the button
        /// that was clicked tells the port.
        /// </summary>
        private void btOpen_Click(object sender, EventArgs e)
        {
            ComponentResourceManager controlResources = new ComponentResourceManager(typeof(Form1));
            Button btOpen = (Button)sender;
            // A sender missing from btArrayOpen gives -1. The objectCOM access then throws
            // IndexOutOfRangeException, and the catch ignores the click.
            int iIdx = Array.IndexOf(btArrayOpen, btOpen);
            try
            {
                // Set first, because the timer reads the port through this index.
                g_iSerialCurrentNum = iIdx;
                if (btOpen.Name == "Open")
                {
                    // The && chain stops at the first false, so Open runs only after both set
                    // calls succeed.
                    if (SetComState() && SetComTimeout() && objectCOM[iIdx].Open())
                    {
                        btOpen.Name = "Close";
                        btOpen.Image = (Image)controlResources.GetObject("pictureBox8.Image");
                        toolTipArrayOpen[iIdx].SetToolTip(btOpen, "click to destroy COM connection");
                        Switch_TpSerialSetting(iIdx, -1, (int)Enum_FunEnable.FUN_DISABLE, false);
                        SwitchEnable(false);
                        // Drops any partial line left over from the previous connection.
                        sTimerRecv = string.Empty;
                        timerSerial.Enabled = true;
                    }
                    else
                    {
                        MessageBox.Show("Unable to open " + treeArraySerialNode[iIdx].Text, "Warning");
                    }
                }
                else if (btOpen.Name == "Close")
                {
                    // The timer is stopped before closing so that no tick reads the port while it
                    // closes.
                    timerSerial.Enabled = false;
                    objectCOM[iIdx].Close();
                    btOpen.Name = "Open";
                    btOpen.Image = (Image)controlResources.GetObject("pictureBox7.Image");
                    toolTipArrayOpen[iIdx].SetToolTip(btOpen, "click to establish COM connection");
                    Switch_TpSerialSetting(iIdx, -1, (int)Enum_FunEnable.FUN_ENABLE, false);
                    SwitchEnable(true);
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// Every 100 ms while no command runs: counts the pairing wait down, reads the open port and
        /// hands each complete line on: NMEA sentences to parseGNSS while GPS is on (and to the log
        /// while the NMEA button is on), RING to the answer page, Bluetooth reports to parseBT.
        /// </summary>
        private void timerSerial_Tick(object sender, EventArgs e)
        {
            int iRecv, iLast;
            string sLines;
            string[] sArrayBtTag = { s_EBTINQ, s_EBTIND, s_EBTPAIRRES, s_EBTPAIR, s_EBTPRFAU, s_EBTDISC };
            UTF8Encoding utf8 = new UTF8Encoding();

            // The timer stays off while a tick runs. It is switched back on at the end only if the
            // port is still open, so a port closed elsewhere stops the polling.
            timerSerial.Enabled = false;
            try
            {
                if (g_iBtPairTout100ms > 0)
                {
                    g_iBtPairTout100ms--;
                }
                if (objectCOM[g_iSerialCurrentNum].IsOpen)
                {
                    iRecv = objectCOM[g_iSerialCurrentNum].Recv(byteArrayTimer.Length, ref byteArrayTimer);
                    sTimerRecv = sTimerRecv + utf8.GetString(byteArrayTimer, 0, iRecv);
                    // Only text up to the last line feed is handed on, and the tail waits for the
                    // next tick. With "A\r\nB" buffered, "A\r\n" is parsed and "B" is kept.
                    iLast = sTimerRecv.LastIndexOf(s_LineFeed);
                    if (iLast != -1)
                    {
                        sLines = sTimerRecv.Substring(0, iLast + 1);
                        sTimerRecv = sTimerRecv.Substring(iLast + 1);
                        // Splitting on the line feed leaves an empty last piece, which SerialLine
                        // drops.
                        foreach (string sLine in sLines.Split(s_LineFeed[0]))
                        {
                            SerialLine(sLine.Trim(s_CarriageReturn[0]));
                        }
                        foreach (string sTag in sArrayBtTag)
                        {
                            // Each tag is searched in the whole block, so parseBT gets every line
                            // of it once per tag found.
                            if (sLines.IndexOf(sTag + s_Colon) != -1)
                            {
                                parseBT(sLines, sTag + s_Colon);
                            }
                        }
                        // The GPS pages refresh only after at least one complete line arrived
                        // while GPS is on.
                        if (btGpsOpen.Text == "ON      ●")
                        {
                            GpsShowPosition();
                            GpsShowSatellites();
                        }
                    }
                }
                // When g_iSerialCurrentNum is out of range, the catch below skips this line and
                // the timer stays off.
                timerSerial.Enabled = objectCOM[g_iSerialCurrentNum].IsOpen;
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        /// <summary>One line read unasked from the module.</summary>
        private void SerialLine(string sLine)
        {
            string[] sArrayNmeaTag = { s_GNRMC, s_GNGGA, s_GPGSA, s_GLGSA, s_BDGSA, s_GPGSV, s_GLGSV, s_BDGSV, s_PMTK705 };
            // This array runs in step with sArrayNmeaTag, index for index. The three GSA tags
            // share one record, the three GSV tags share another, and PMTK705 writes into the RMC
            // record.
            void*[] pArrayNmea = { g_pGnssRmc, g_pGnssGga, g_pGnssGsa, g_pGnssGsa, g_pGnssGsa, g_pGnssGsv, g_pGnssGsv, g_pGnssGsv, g_pGnssRmc };
            int i;

            if (sLine.Length == 0)
            {
                return;
            }
            // Lines beginning with "$" return before the RING check and the plain log line below.
            if (sLine.StartsWith("$"))
            {
                if (btGpsNmeaOpen.Name == "btGpsNmeaOpen_ON")
                {
                    tbCmdLog.AppendText(sLine + s_CarriageReturn + s_LineFeed);
                }
                // While GPS is off, sentences are still logged but not parsed.
                if (btGpsOpen.Text != "ON      ●")
                {
                    return;
                }
                // The config holds the zone offset plus 12, which is the index in cbGpsTimeZone.
                g_pMt2503Cfg->MT2503_UTC_TIME_ZONE = cbGpsTimeZone.SelectedIndex;
                g_pMt2503Cfg->GMT_Reference = cbGpsTimeZone.SelectedIndex;
                for (i = 0; i < sArrayNmeaTag.Length; i++)
                {
                    // The comma is appended so that a tag never matches a longer tag that begins
                    // with it.
                    if (sLine.StartsWith(sArrayNmeaTag[i] + s_Comma))
                    {
                        try
                        {
                            parseGNSS(sLine, sArrayNmeaTag[i], s_Star, s_Comma, pArrayNmea[i], g_pMt2503Cfg);
                        }
                        catch (FormatException)
                        {
                            // A damaged sentence is skipped; the next one comes within a second.
                        }
                        // Only the first matching tag is parsed.
                        break;
                    }
                }
                return;
            }
            tbCmdLog.AppendText(sLine + s_CarriageReturn + s_LineFeed);
            if (sLine == "RING")
            {
                CallIncoming();
            }
        }

        /// <summary>
        /// The module reports a call: show the Answer page and lock the tree and the dial and
        /// message panels, the reverse of what btAnswer_Click and btCallHangUp_Click restore.
        /// </summary>
        private void CallIncoming()
        {
            this.tcSerialInformation.Visible = false;
            this.tcSerialSetting.Visible = false;
            this.tcDeviceInfo.Visible = false;
            this.tcBluetooth.Visible = false;
            this.tcGPRS.Visible = false;
            this.tcGPS.Visible = false;

            SerialTreeView.Enabled = false;
            Switch_TpCallDial(0, -1, false);
            Switch_TpCallDialWait(0, -1, false);
            Switch_TpMessage(0, -1, false);
            Switch_TpAnswer(1, 1, false);
            tcGSM.SelectedTab = tpAnswer;
            this.tcGSM.Visible = true;
        }
        #endregion port open

        #region GPS
        /// <summary>Switches GPS on or off with s_GpsOnOff; on success the GPS node and button follow.</summary>
        private void GpsOnOff()
        {
            string[] sCommand = new string[1];
            string[] sIdentifier = new string[1];
            // The OFF text means GPS is off now, so the command switches it on.
            bool bSwitchOn = btGpsOpen.Text == "●     OFF";

            try
            {
                sCommand[0] = s_AT + s_GpsOnOff + s_Equals + (bSwitchOn ? "1" : "0") + s_CarriageReturn;
                sIdentifier[0] = s_Terminate3;
                int hr = CmdProcess(g_iSerialCurrentNum, 10, sCommand, sIdentifier, null, null, null);
                // The look changes only when hr equals the command count. Otherwise the button
                // keeps its current state.
                if (hr == sCommand.Length)
                {
                    GpsShowState(bSwitchOn);
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        /// <summary>Reads the GPS power state back from the module.</summary>
        private void GpsActiveStatus()
        {
            string[] sCommand = { s_AT + s_GpsOnOff + "?" + s_CarriageReturn };
            string[] sIdentifier = { s_Terminate1 };
            string[] sIgnoreKeyword = { s_GpsOnOff + s_Colon + s_Space };
            string[] sIgnoreWord = { s_Terminate1 };
            TextBox[] tbOut = { new TextBox() };

            try
            {
                int hr = CmdProcess(g_iSerialCurrentNum, 10, sCommand, sIdentifier, sIgnoreKeyword, sIgnoreWord, tbOut);
                // A failed command or any reply other than "1" shows GPS as off.
                GpsShowState(hr == sCommand.Length && tbOut[0].Text.Trim() == "1");
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        /// <summary>GPS node under the module and the ON/OFF look of the GPS button.</summary>
        private void GpsShowState(bool bOn)
        {
            // The old node is removed first so that repeated calls leave at most one GPS node.
            if (treeGPSNode != null)
            {
                treeModuleNode.Nodes.Remove(treeGPSNode);
            }
            if (bOn)
            {
                treeGPSNode = new TreeNode();
                treeGPSNode.Text = "GPS";
                treeGPSNode.Name = "GPS";
                treeGPSNode.ImageIndex = 6;
                treeGPSNode.SelectedImageIndex = 6;
                SerialTreeView.BeginUpdate();
                treeModuleNode.Nodes.Add(treeGPSNode);
                treeModuleNode.Expand();
                SerialTreeView.EndUpdate();

                // This exact text is compared in timerSerial_Tick, SerialLine and GpsOnOff.
                // Changing it here alone stops GPS parsing and inverts the switch.
                btGpsOpen.Text = "ON      ●";
                btGpsOpen.ForeColor = Color.Black;
                btGpsOpen.TextAlign = ContentAlignment.MiddleRight;
                btGpsOpen.BackColor = Color.Lime;
                toolTipGpsOpen.SetToolTip(btGpsOpen, "click to destroy GPS connection");
            }
            else
            {
                btGpsOpen.Text = "●     OFF";
                btGpsOpen.ForeColor = Color.DimGray;
                btGpsOpen.TextAlign = ContentAlignment.MiddleLeft;
                btGpsOpen.BackColor = Color.LightGray;
                toolTipGpsOpen.SetToolTip(btGpsOpen, "click to establish GPS connection");
                linkGpsShowMap.Visible = false;
            }
        }

        /// <summary>Fills the Position page from the RMC, GGA and GSA records.</summary>
        private void GpsShowPosition()
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            GNSS_RMC* pRmc = g_pGnssRmc;
            float fLatitude, fLongitude;

            // Only status 'A' counts as a fix. Otherwise the page shows Void and the map link is
            // hidden.
            if (pRmc->RMC_valid != 'A')
            {
                tbGpsStatus.Text = "Void";
                linkGpsShowMap.Visible = false;
                return;
            }
            tbGpsStatus.Text = "Active";
            // Longitude on the first line and latitude on the second, as the page's labels stand.
            tbGpsCoordinate.Text =
                pRmc->RMC_longitude_dd + "° " + pRmc->RMC_longitude_mm + "' " + pRmc->RMC_longitude_ss.ToString("F2", ci) + "\" " + pRmc->RMC_longitude_ew + s_CarriageReturn + s_LineFeed +
                pRmc->RMC_latitude_dd + "° " + pRmc->RMC_latitude_mm + "' " + pRmc->RMC_latitude_ss.ToString("F2", ci) + "\" " + pRmc->RMC_latitude_ns;
            tbGpsAltitude.Text = g_pGnssGga->Altitude.ToString("F1", ci);
            // RMC gives knots; the page shows miles per hour.
            tbGpsSpeed.Text = (pRmc->RMC_speed_knots * 1.150779f).ToString("F1", ci);
            // In view on the first line, in use on the second, beside their labels.
            tbGpsSatellites.Text = (g_pGnssGsv->Total_GPGSV_Satellites + g_pGnssGsv->Total_GLGSV_Satellites + g_pGnssGsv->Total_BDGSV_Satellites) + s_CarriageReturn + s_LineFeed + g_pGnssGga->Satellites_Used;
            tbGpsFixMode.Text = g_pGnssGsa->Mode_L == '3' ? "3D" : (g_pGnssGsa->Mode_L == '2' ? "2D" : "No Fix");
            tbGpsUtcDate.Text = pRmc->RMC_yy_BaseZone + "/" + pRmc->RMC_mm_BaseZone.ToString("D2") + "/" + pRmc->RMC_dd_BaseZone.ToString("D2");
            tbGpsUtcTime.Text = pRmc->RMC_hh_BaseZone.ToString("D2") + ":" + pRmc->RMC_min_BaseZone.ToString("D2") + ":" + pRmc->RMC_sec_BaseZone.ToString("D2");
            tbGpsLocalDate.Text = pRmc->RMC_yy_LocalZone + "/" + pRmc->RMC_mm_LocalZone.ToString("D2") + "/" + pRmc->RMC_dd_LocalZone.ToString("D2");
            tbGpsLocalTime.Text = pRmc->RMC_hh_DiffZone.ToString("D2") + ":" + pRmc->RMC_min_LocalZone.ToString("D2") + ":" + pRmc->RMC_sec_LocalZone.ToString("D2");
            tbGpsPdop.Text = g_pGnssGsa->PDOP_HDOP_VDOP[0].ToString("F2", ci);
            tbGpsHdop.Text = g_pGnssGsa->PDOP_HDOP_VDOP[1].ToString("F2", ci);
            tbGpsVdop.Text = g_pGnssGsa->PDOP_HDOP_VDOP[2].ToString("F2", ci);

            // The CAL values carry no sign, so it is taken from the hemisphere letter: 33.5 with
            // 'S' becomes -33.500000.
            fLatitude = pRmc->RMC_latitude_ns == 'S' ? -pRmc->RMC_latitude_CAL : pRmc->RMC_latitude_CAL;
            fLongitude = pRmc->RMC_longitude_ew == 'W' ? -pRmc->RMC_longitude_CAL : pRmc->RMC_longitude_CAL;
            // Invariant culture keeps '.' as the decimal point, so the comma only separates the
            // two numbers.
            s_linkArrayGpsShowMap = fLatitude.ToString("F6", ci) + "," + fLongitude.ToString("F6", ci);
            linkGpsShowMap.Visible = true;
        }

        /// <summary>
        /// One bar per satellite in view, height C/No: lime when the GSA lists it in use,
        /// dodger blue when only tracked; its labels blue (GPS), dark orange (GLONASS) or red (BeiDou).
        /// </summary>
        private void GpsShowSatellites()
        {
            int i, j, k, iInView = 0, iInUse = 0;
            GNSS_SATES_INFO*[] pArraySates = { g_pGnssGsv->GpsSatesInfo, g_pGnssGsv->GlSatesInfo, g_pGnssGsv->BdSatesInfo };
            int[] iArrayTotal = { g_pGnssGsv->Total_GPGSV_Satellites, g_pGnssGsv->Total_GLGSV_Satellites, g_pGnssGsv->Total_BDGSV_Satellites };
            int*[] pArrayInUse = { g_pGnssGsa->ucSV, g_pGnssGsa->GL_ucSV, g_pGnssGsa->BD_ucSV };
            Color[] colorArrayLabel = { Color.Blue, Color.DarkOrange, Color.Red };

            Switch_TpGpsSatellites(-1, -1, true, false);
            chartGpsSatellites.Series.Add(seriesGpsChartSatellites);
            for (k = 0; k < 3; k++)
            {
                // Capped at SATES_MAX, so a reported total larger than the arrays is never read
                // past.
                for (i = 0; i < iArrayTotal[k] && i < GPS_GLONASS_BEIDOU_GSV.SATES_MAX; i++)
                {
                    GNSS_SATES_INFO* pSate = pArraySates[k] + i;
                    bool bInUse = false;
                    // All 50 slots of the in-use list are scanned. A zero marks an empty slot and
                    // never matches.
                    for (j = 0; j < 50; j++)
                    {
                        if (pArrayInUse[k][j] > 0 && pArrayInUse[k][j] == pSate->PRN) bInUse = true;
                    }
                    // A negative C/No is drawn at height 0 with an empty label.
                    int iPoint = seriesGpsChartSatellites.Points.AddXY(pSate->PRN.ToString(), Math.Max(pSate->SignalToNoise, 0));
                    DataPoint point = seriesGpsChartSatellites.Points[iPoint];
                    point.Color = bInUse ? Color.Lime : Color.DodgerBlue;
                    point.LabelForeColor = colorArrayLabel[k];
                    point.Label = pSate->SignalToNoise < 0 ? "" : pSate->SignalToNoise.ToString();
                    iInView++;
                    if (bInUse) iInUse++;
                }
            }
            tbSatellitesInView.Text = iInView.ToString();
            tbSatellitesInUse.Text = iInUse.ToString();
            chartGpsSatellites.Invalidate();
        }

        /// <summary>Sends the reset picked in cbGpsResetMode (0 hot, 1 cold start) and shows when.</summary>
        private void btGpsResetMode_Click(object sender, EventArgs e)
        {
            // The selected index is sent as the reset number, so the order of the combo items must
            // match the module's numbering.
            string[] sCommand = { s_AT + s_EGPSS + s_Equals + cbGpsResetMode.SelectedIndex + s_CarriageReturn };
            string[] sIdentifier = { s_Terminate3 };

            try
            {
                int hr = CmdProcess(g_iSerialCurrentNum, 10, sCommand, sIdentifier, null, null, null);
                if (hr == sCommand.Length)
                {
                    tbGpsResetTime.Text = DateTime.Now.ToString("HH:mm:ss");
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
        }
        #endregion GPS

        #region SNTP
        /// <summary>
        /// Asks the chosen SNTP server for the time through a UDP socket of the module: resolve,
        /// open, send a client request, read the reply, close; then show the reply's fields.
        /// </summary>
        private void btTimeSync_Click(object sender, EventArgs e)
        {
            string sIp, sHex;
            string[] sIdentifier = { s_Terminate3 };
            TextBox[] tbOut = { new TextBox() };
            int hr;

            try
            {
                Switch_TpGprsSntp(-1, -1, true);
                sIp = DnsProcess(cbSntpServer.Text);
                // An empty string means the name did not resolve, and no socket is opened.
                if (sIp == string.Empty)
                {
                    return;
                }

                // Port 123 is the NTP port.
                string[] sOpen = { s_AT + s_SocketOperation + s_SocketConnect + s_Comma + s_PdpAccountId_0 + s_Comma + s_ProtocolUDP + s_Comma + s_Quotes + sIp + s_Quotes + s_Comma + "123" + s_CarriageReturn };
                string[] sOpenKeyword = { s_SocketOperation + s_SocketStatus };
                string[] sOpenWord = { s_Terminate1 };
                TextBox[] tbSocket = { tbSntpSocket };
                // The socket id the module reports is written into tbSntpSocket, and the send,
                // receive and close commands below read it back from there.
                hr = CmdProcess(g_iSerialCurrentNum, 30, sOpen, new string[] { s_Terminate1 }, sOpenKeyword, sOpenWord, tbSocket);
                if (hr != sOpen.Length)
                {
                    return;
                }

                // A 48-byte client request: leap indicator 0, version 3, mode 3; the rest zero.
                string[] sSend = { s_AT + s_SocketSend + s_Equals + tbSntpSocket.Text + s_Comma + s_Quotes + "1B" + new string('0', 94) + s_Quotes + s_CarriageReturn };
                hr = CmdProcess(g_iSerialCurrentNum, 30, sSend, sIdentifier, null, null, null);
                if (hr == sSend.Length)
                {
                    string[] sReceive = { s_AT + s_SocketReceive + s_Equals + tbSntpSocket.Text + s_CarriageReturn };
                    hr = TcpCmdProcess(g_iSerialCurrentNum, 30, sReceive, sIdentifier, sIdentifier, sIdentifier, tbOut);
                }

                // The socket is closed whether or not the send and receive succeeded. It is only
                // left unclosed when the open itself failed and the method returned above.
                string[] sClose = { s_AT + s_SocketOperation + s_SocketDisconnect + s_Comma + tbSntpSocket.Text + s_CarriageReturn };
                CmdProcess(g_iSerialCurrentNum, 30, sClose, sIdentifier, null, null, null);

                sHex = tbOut[0].Text;
                // Ninety-six hex digits make a full 48-byte reply. If the receive step was skipped
                // or failed, tbOut stays empty and nothing is shown.
                if (sHex.Length >= 96)
                {
                    // The version sits in bits 3 to 5 of the first byte, so 0x1C gives (0x1C >> 3)
                    // & 7 = 3.
                    tbSntpVersion.Text = ((Convert.ToByte(sHex.Substring(0, 2), 16) >> 3) & 7).ToString();
                    // Each timestamp is 8 hex digits of seconds followed by 8 of fraction. The
                    // reference, receive and transmit stamps start at bytes 16, 32 and 40, which
                    // is hex offsets 32, 64 and 80.
                    set_current_time(sHex.Substring(32, 8), sHex.Substring(40, 8), tbReferenceTimestamp, null);
                    set_current_time(sHex.Substring(64, 8), sHex.Substring(72, 8), tbReceiveTimestamp, null);
                    set_current_time(sHex.Substring(80, 8), sHex.Substring(88, 8), tbTransmitTimestamp, tbSntpCurrentTimestamp);
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
        }
        #endregion SNTP
    }
}
