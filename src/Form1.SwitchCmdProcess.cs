#pragma warning disable 0168

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Advantech.Common;



namespace MT2503
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Serial ports picked by the iIdx argument of CmdProcess and TcpCmdProcess. Each run
        /// checks IsOpen on the chosen entry before sending anything, and when the port is closed
        /// it only restarts the timer.
        /// </summary>
        private ComPort[] objectCOM;

        /// <summary>
        /// Shows or hides the access point name box, the GPRS access point group and the
        /// registration button, and gives labRegisteration the opposite visibility of the button.
        /// iVs and iEn act only on 1 or 0; any other value leaves the matching property as it is.
        /// </summary>
        private void Switch_gbGprs(int iVs, int iEn, bool bClr)
        {
            // Only IndexOutOfRangeException is swallowed here, as in every Switch_ method; any
            // other exception raised by a control goes on to the caller.
            try
            {
                //**********************************************************
                //Switch : ALL_Visible.
                if (iVs == 1)
                {
                    //EditBox.
                    tbAccessPointName.Visible = true;
                    // The access point group is shown only once the location area code box holds
                    // text, so calling this while that box is empty leaves the group hidden. The
                    // iVs of 0 branch hides it whatever the text.
                    if (tbNetworkLocationAreaCode.Text != "")
                    {
                        gbGprsAccessPoint.Visible = true;
                    }
                    //Button.
                    btRegisteration.Visible = true;
                    //Label.
                    labRegisteration.Visible = false;
                }
                else if (iVs == 0)
                {
                    //EditBox.
                    tbAccessPointName.Visible = false;
                    gbGprsAccessPoint.Visible = false;
                    //Button.
                    btRegisteration.Visible = false;
                    //Label.
                    labRegisteration.Visible = true;
                }
                
                //**********************************************************
                //Switch : ALL_Enable.
                if (iEn == 1)
                {
                    //EditBox.
                    tbAccessPointName.Enabled = true;
                    // Enabling sets the label the same way as the button, unlike the visibility
                    // branch, which gives the label the opposite value.
                    gbGprsAccessPoint.Enabled = true;
                    //Button.
                    btRegisteration.Enabled = true;
                    //Label.
                    labRegisteration.Enabled = true;
                }
                else if (iEn == 0)
                {
                    //EditBox.
                    tbAccessPointName.Enabled = false;
                    gbGprsAccessPoint.Enabled = false;
                    //Button.
                    btRegisteration.Enabled = false;
                    //Label.
                    labRegisteration.Enabled = false;
                }
            }
            catch (System.IndexOutOfRangeException)
            {
                // Do nothing.
            }
        }

        /// <summary>
        /// Applies the visibility, enabled and clear flags to the four network text boxes:
        /// operator, location area code, cell id and signal value.
        /// </summary>
        private void Switch_TpGSM(int iVs, int iEn, bool bClr)
        {
            // t is only compared with the clear flag, so bClr == t is the same test as bClr alone;
            // the same holds in the other methods that declare t.
            bool t = true;
            try
            {
                //**********************************************************
                //Switch : ALL_Visible.
                if (iVs == 1)
                {
                    tbOperator.Visible = true;
                    tbNetworkLocationAreaCode.Visible = true; 
                    tbNetworkCellId.Visible = true;
                    tbNetworkRssi.Visible = true;
                }
                else if (iVs == 0)
                {
                    tbOperator.Visible = false;
                    tbNetworkLocationAreaCode.Visible = false;
                    tbNetworkCellId.Visible = false;
                    tbNetworkRssi.Visible = false;
                }

                //**********************************************************
                //Switch : ALL_Enable.
                if (iEn == 1)
                {
                    tbOperator.Enabled = true;
                    tbNetworkLocationAreaCode.Enabled = true;
                    tbNetworkCellId.Enabled = true;
                    tbNetworkRssi.Enabled = true;
                }
                else if (iEn == 0)
                {
                    tbOperator.Enabled = false;
                    tbNetworkLocationAreaCode.Enabled = false;
                    tbNetworkCellId.Enabled = false;
                    tbNetworkRssi.Enabled = false;
                }

                //**********************************************************
                //Switch : clear.
                if (bClr == t)
                {
                    tbOperator.Text = String.Empty;
                    // Emptying this box has an effect beyond this page: a later Switch_gbGprs with
                    // iVs of 1 keeps the access point group hidden until the box gets text again.
                    tbNetworkLocationAreaCode.Text = String.Empty;
                    tbNetworkCellId.Text = String.Empty;
                    tbNetworkRssi.Text = String.Empty;
                }
            }
            catch (System.IndexOutOfRangeException)
            {
                // Do nothing.
            }
        }

        /// <summary>
        /// Handles the operator list page. The button and the list view move together while
        /// labGetOperatorList takes the opposite visibility.
        /// </summary>
        private void Switch_TpGSM_OpList(int iVs, int iEn, bool bClr)
        {
            bool t = true;
            try
            {
                //**********************************************************
                //Switch : ALL_Visible.
                if (iVs == 1)
                {
                    //Button.
                    btGetOperatorList.Visible = true;
                    //ListView.
                    listViewOperatorList.Visible = true;
                    //Label.
                    labGetOperatorList.Visible = false;
                }
                else if (iVs == 0)
                {
                    //Button.
                    btGetOperatorList.Visible = false;
                    //ListView.
                    listViewOperatorList.Visible = false;
                    //Label.
                    labGetOperatorList.Visible = true;
                }

                //**********************************************************
                //Switch : ALL_Enable.
                if (iEn == 1)
                {
                    //Button.
                    btGetOperatorList.Enabled = true;
                    //ListView.
                    listViewOperatorList.Enabled = true;
                    //Label.
                    labGetOperatorList.Enabled = true;
                }
                else if (iEn == 0)
                {
                    //Button.
                    btGetOperatorList.Enabled = false;
                    //ListView.
                    listViewOperatorList.Enabled = false;
                    //Label.
                    labGetOperatorList.Enabled = false;
                }

                //**********************************************************
                //Switch : clear.
                if (bClr == t)
                {
                    // Items.Clear removes every row but keeps the list view's columns, so the list
                    // can be filled again without rebuilding its headers.
                    listViewOperatorList.Items.Clear();
                }
            }
            catch (System.IndexOutOfRangeException)
            {
                // Do nothing.
            }
        }
        
        /// <summary>
        /// Drives the dial group. The number box, the twelve keypad buttons, the dial button and
        /// the recent contact box all take the same Visible and Enabled value.
        /// </summary>
        private void Switch_TpCallDial(int iVs, int iEn, bool bClr)
        {
            bool t = true;
            try
            {
                //**********************************************************
                //Switch : ALL_Visible.
                if (iVs == 1)
                {
                    // The group box is set along with its children. A child whose Visible is true
                    // still does not show while its group is hidden, so both levels have to agree
                    // for a control to appear.
                    gbCallDial.Visible = true;
                    tbCallNumber.Visible = true;
                    btCall1.Visible = true;
                    btCall2.Visible = true;
                    btCall3.Visible = true;
                    btCall4.Visible = true;
                    btCall5.Visible = true;
                    btCall6.Visible = true;
                    btCall7.Visible = true;
                    btCall8.Visible = true;
                    btCall9.Visible = true;
                    btCall0.Visible = true;
                    btCallStar.Visible = true;
                    btCallSharp.Visible = true;
                    btCallDial.Visible = true;
                    tbCallRecentContact.Visible = true;
                }
                else if (iVs == 0)
                {
                    gbCallDial.Visible = false;
                    tbCallNumber.Visible = false;
                    btCall1.Visible = false;
                    btCall2.Visible = false;
                    btCall3.Visible = false;
                    btCall4.Visible = false;
                    btCall5.Visible = false;
                    btCall6.Visible = false;
                    btCall7.Visible = false;
                    btCall8.Visible = false;
                    btCall9.Visible = false;
                    btCall0.Visible = false;
                    btCallStar.Visible = false;
                    btCallSharp.Visible = false;
                    btCallDial.Visible = false;
                    tbCallRecentContact.Visible = false;
                }

                //**********************************************************
                //Switch : ALL_Enable.
                if (iEn == 1)
                {
                    gbCallDial.Enabled = true;
                    tbCallNumber.Enabled = true;
                    btCall1.Enabled = true;
                    btCall2.Enabled = true;
                    btCall3.Enabled = true;
                    btCall4.Enabled = true;
                    btCall5.Enabled = true;
                    btCall6.Enabled = true;
                    btCall7.Enabled = true;
                    btCall8.Enabled = true;
                    btCall9.Enabled = true;
                    btCall0.Enabled = true;
                    btCallStar.Enabled = true;
                    btCallSharp.Enabled = true;
                    btCallDial.Enabled = true;
                    tbCallRecentContact.Enabled = true;
                }
                else if (iEn == 0)
                {
                    gbCallDial.Enabled = false;
                    tbCallNumber.Enabled = false;
                    btCall1.Enabled = false;
                    btCall2.Enabled = false;
                    btCall3.Enabled = false;
                    btCall4.Enabled = false;
                    btCall5.Enabled = false;
                    btCall6.Enabled = false;
                    btCall7.Enabled = false;
                    btCall8.Enabled = false;
                    btCall9.Enabled = false;
                    btCall0.Enabled = false;
                    btCallStar.Enabled = false;
                    btCallSharp.Enabled = false;
                    btCallDial.Enabled = false;
                    tbCallRecentContact.Enabled = false;
                }

                // Clearing comes after the visibility and enabled steps. A call with iVs of 0 and
                // bClr true therefore hides the boxes and leaves them empty for the next time they
                // are shown. The keypad buttons keep their text.
                if (bClr == t)
                {
                    tbCallNumber.Text = String.Empty;
                    tbCallRecentContact.Text = String.Empty;
                }
            }
            catch (System.IndexOutOfRangeException)
            {
                // Do nothing.
            }
        }

        /// <summary>
        /// Sets the waiting group, its picture box, the hang-up button, the remote number box and
        /// the recent contact label together. Clearing empties only the remote number box; any
        /// image in pbCallRemote is left as it is.
        /// </summary>
        private void Switch_TpCallDialWait(int iVs, int iEn, bool bClr)
        {
            bool t = true;
            try
            {
                //**********************************************************
                //Switch : ALL_Visible.
                if (iVs == 1)
                {
                    gbCallDialWait.Visible = true;
                    pbCallRemote.Visible = true;
                    btCallHandUp.Visible = true;
                    tbCallRemote.Visible = true;
                    labCallRecentContact.Visible = true;
                }
                else if (iVs == 0)
                {
                    gbCallDialWait.Visible = false;
                    pbCallRemote.Visible = false;
                    btCallHandUp.Visible = false;
                    tbCallRemote.Visible = false;
                    labCallRecentContact.Visible = false;
                }

                //**********************************************************
                //Switch : ALL_Enable.
                if (iEn == 1)
                {
                    gbCallDialWait.Enabled = true;
                    pbCallRemote.Enabled = true;
                    btCallHandUp.Enabled = true;
                    tbCallRemote.Enabled = true;
                    labCallRecentContact.Enabled = true;
                }
                else if (iEn == 0)
                {
                    gbCallDialWait.Enabled = false;
                    pbCallRemote.Enabled = false;
                    btCallHandUp.Enabled = false;
                    tbCallRemote.Enabled = false;
                    labCallRecentContact.Enabled = false;
                }

                if (bClr == t)
                {
                    tbCallRemote.Text = String.Empty;
                }
            }
            catch (System.IndexOutOfRangeException)
            {
                // Do nothing.
            }
        }

        /// <summary>
        /// Unlike the other switches, visibility here adds tpAnswer to tcGSM or removes it, so the
        /// whole page appears on or disappears from the tab strip. The two buttons on the page are
        /// set as well. No text is cleared.
        /// </summary>
        private void Switch_TpAnswer(int iVs, int iEn, bool bClr)
        {
            try
            {
                //**********************************************************
                //Switch : ALL_Visible.
                if (iVs == 1)
                {
                    // Add appends the page to the collection, so after a remove it comes back as
                    // the last tab.
                    tcGSM.Controls.Add(tpAnswer);
                    //TabPage.
                    btAnswer.Visible = true;
                    btAnswerHandUp.Visible = true;
                }
                else if (iVs == 0)
                {
                    // Removing takes the page off tcGSM but keeps the tpAnswer object and its
                    // buttons, which is why the button properties below can still be set while the
                    // page is off the strip.
                    tcGSM.Controls.Remove(tpAnswer);
                    //TabPage.
                    btAnswer.Visible = false;
                    btAnswerHandUp.Visible = false;
                }

                //**********************************************************
                //Switch : ALL_Enable.
                if (iEn == 1)
                {
                    //TabPage.
                    btAnswer.Enabled = true;
                    btAnswerHandUp.Enabled = true;
                }
                else if (iEn == 0)
                {
                    //TabPage.
                    btAnswer.Enabled = false;
                    btAnswerHandUp.Enabled = false;
                }
            }
            catch (System.IndexOutOfRangeException)
            {
                // Do nothing.
            }
        }

        /// <summary>
        /// Sets the send group, the number, content and recent contact boxes, the send button and
        /// both labels together.
        /// </summary>
        private void Switch_TpMessage(int iVs, int iEn, bool bClr)
        {
            bool t = true;
            try
            {
                //**********************************************************
                //Switch : ALL_Visible.
                if (iVs == 1)
                {
                    gbMsgSend.Visible = true;
                    tbMsgNumber.Visible = true;
                    btMsgSend.Visible = true;
                    tbMsgContent.Visible = true;
                    tbMsgRecentContact.Visible = true;
                    labMsgRecentContact.Visible = true;
                    labMessageContent.Visible = true;
                }
                else if (iVs == 0)
                {
                    gbMsgSend.Visible = false;
                    tbMsgNumber.Visible = false;
                    btMsgSend.Visible = false;
                    tbMsgContent.Visible = false;
                    tbMsgRecentContact.Visible = false;
                    labMsgRecentContact.Visible = false;
                    labMessageContent.Visible = false;
                }

                //**********************************************************
                //Switch : ALL_Enable.
                if (iEn == 1)
                {
                    gbMsgSend.Enabled = true;
                    tbMsgNumber.Enabled = true;
                    btMsgSend.Enabled = true;
                    tbMsgContent.Enabled = true;
                    tbMsgRecentContact.Enabled = true;
                    labMsgRecentContact.Enabled = true;
                    labMessageContent.Enabled = true;
                }
                else if (iEn == 0)
                {
                    gbMsgSend.Enabled = false;
                    tbMsgNumber.Enabled = false;
                    btMsgSend.Enabled = false;
                    tbMsgContent.Enabled = false;
                    tbMsgRecentContact.Enabled = false;
                    labMsgRecentContact.Enabled = false;
                    labMessageContent.Enabled = false;
                }

                // Clearing empties the content and recent contact boxes but leaves tbMsgNumber as
                // it is, so the last number stays filled in.
                if (bClr == t)
                {
                    tbMsgContent.Text = String.Empty;
                    tbMsgRecentContact.Text = String.Empty;
                }
            }
            catch (System.IndexOutOfRangeException)
            {
                // Do nothing.
            }
        }

        /// <summary>
        /// Controls the eleven GPS read-out boxes, the map link and the reset mode group. The reset
        /// mode group, combo box and button are made visible on every call before iVs is read, so
        /// even an iVs of 0 leaves them showing. None of the enabled or clear branches touch them.
        /// The map link is changed only by iEn; its visibility is never set here.
        /// </summary>
        private void Switch_TpGpsPosition(int iVs, int iEn, bool bClr)
        {
            bool t = true;
            try
            {
                //**********************************************************
                //Switch : ALL_Visible.
                gbGpsResetMode.Visible = true;
                cbGpsResetMode.Visible = true;
                btGpsResetMode.Visible = true;
                if (iVs == 1)
                {
                    //EditBox.
                    tbGpsStatus.Visible = true; 
                    tbGpsCoordinate.Visible = true; 
                    tbGpsAltitude.Visible = true; 
                    tbGpsSpeed.Visible = true; 
                    tbGpsSatellites.Visible = true; 
                    tbGpsFixMode.Visible = true; 
                    tbGpsUtcDate.Visible = true; 
                    tbGpsUtcTime.Visible = true; 
                    tbGpsLocalDate.Visible = true; 
                    tbGpsLocalTime.Visible = true; 
                    tbGpsPdop.Visible = true;
                }
                else if(iVs == 0)
                {
                    tbGpsStatus.Visible = false; 
                    tbGpsCoordinate.Visible = false; 
                    tbGpsAltitude.Visible = false; 
                    tbGpsSpeed.Visible = false; 
                    tbGpsSatellites.Visible = false; 
                    tbGpsFixMode.Visible = false; 
                    tbGpsUtcDate.Visible = false; 
                    tbGpsUtcTime.Visible = false; 
                    tbGpsLocalDate.Visible = false; 
                    tbGpsLocalTime.Visible = false; 
                    tbGpsPdop.Visible = false; 
                }

                //**********************************************************
                //Switch : ALL_Enable.
                if (iEn == 1)
                {
                    //EditBox.
                    tbGpsStatus.Enabled = true; 
                    tbGpsCoordinate.Enabled = true; 
                    tbGpsAltitude.Enabled = true; 
                    tbGpsSpeed.Enabled = true; 
                    tbGpsSatellites.Enabled = true; 
                    tbGpsFixMode.Enabled = true; 
                    tbGpsUtcDate.Enabled = true; 
                    tbGpsUtcTime.Enabled = true; 
                    tbGpsLocalDate.Enabled = true; 
                    tbGpsLocalTime.Enabled = true; 
                    tbGpsPdop.Enabled = true;
                    //LinkLabel.
                    linkGpsShowMap.Enabled = true;
                }
                else if (iEn == 0)
                {
                    tbGpsStatus.Enabled = false; 
                    tbGpsCoordinate.Enabled = false; 
                    tbGpsAltitude.Enabled = false; 
                    tbGpsSpeed.Enabled = false; 
                    tbGpsSatellites.Enabled = false; 
                    tbGpsFixMode.Enabled = false; 
                    tbGpsUtcDate.Enabled = false; 
                    tbGpsUtcTime.Enabled = false; 
                    tbGpsLocalDate.Enabled = false; 
                    tbGpsLocalTime.Enabled = false; 
                    tbGpsPdop.Enabled = false;
                    //LinkLabel.
                    linkGpsShowMap.Enabled = false;
                }

                //**********************************************************
                //Switch : clear.
                if (bClr == t)
                {
                    // The eleven boxes are emptied after the flags are applied, so they are
                    // cleared even when they have just been hidden or disabled.
                    tbGpsStatus.Text = String.Empty; 
                    tbGpsCoordinate.Text = String.Empty; 
                    tbGpsAltitude.Text = String.Empty; 
                    tbGpsSpeed.Text = String.Empty; 
                    tbGpsSatellites.Text = String.Empty; 
                    tbGpsFixMode.Text = String.Empty; 
                    tbGpsUtcDate.Text = String.Empty; 
                    tbGpsUtcTime.Text = String.Empty; 
                    tbGpsLocalDate.Text = String.Empty; 
                    tbGpsLocalTime.Text = String.Empty; 
                    tbGpsPdop.Text = String.Empty;
                }
            }
            catch (System.IndexOutOfRangeException)
            {
                // Do nothing.
            }
        }
        
        /// <summary>
        /// Handles the satellite page with two separate clear flags. bChartClr empties the chart
        /// and bTextClr empties the in-view and in-use boxes, so one can be reset without the
        /// other. iVs touches only the two text boxes and never the chart control. iEn also sets
        /// Enabled on seriesGpsChartSatellites, which decides whether that series is drawn.
        /// </summary>
        private void Switch_TpGpsSatellites(int iVs, int iEn, bool bChartClr, bool bTextClr)
        {
            bool t = true;
            try
            {
                //**********************************************************
                //Switch : ALL_Visible.
                if (iVs == 1)
                {
                    tbSatellitesInView.Visible = true;
                    tbSatellitesInUse.Visible = true;
                }
                else if (iVs == 0)
                {
                    tbSatellitesInView.Visible = false;
                    tbSatellitesInUse.Visible = false;
                }

                //**********************************************************
                //Switch : ALL_Enable.
                if (iEn == 1)
                {
                    //Chart.
                    seriesGpsChartSatellites.Enabled = true;
                    //EditBox.
                    tbSatellitesInView.Enabled = true;
                    tbSatellitesInUse.Enabled = true;
                }
                else if (iEn == 0)
                {
                    //Chart.
                    seriesGpsChartSatellites.Enabled = false;
                    //EditBox.
                    tbSatellitesInView.Enabled = false;
                    tbSatellitesInUse.Enabled = false;
                }

                //**********************************************************
                //Switch : clear.
                if (bChartClr == t)
                {
                    //Chart.
                    chartGpsSatellites.Series.Clear();
                    // Series.Clear removes every series from the chart, seriesGpsChartSatellites
                    // included. This call then empties the points of that series object, which is
                    // no longer in the chart, so the series has to be added back to
                    // chartGpsSatellites before it can show again.
                    seriesGpsChartSatellites.Points.Clear();
                }
                // The text clear does not depend on the chart clear, so both, either or neither
                // can run in one call.
                if (bTextClr == t)
                {
                    tbSatellitesInView.Text = String.Empty;
                    tbSatellitesInUse.Text = String.Empty;
                }
            }
            catch (System.IndexOutOfRangeException)
            {
                // Do nothing.
            }
        }
        
        /// <summary>
        /// Drives the SNTP page. The server and time zone combo boxes, the current timestamp box,
        /// the version box, the three timestamp boxes with their labels, the packet content group
        /// and the socket box all take the same Visible and Enabled value.
        /// </summary>
        private void Switch_TpGprsSntp(int iVs, int iEn, bool bClr)
        {
            bool t = true;
            try
            {
                //**********************************************************
                //Switch : ALL_Visible.
                if (iVs == 1)
                {
                    //ComboBox.
                    cbSntpServer.Visible = true;
                    cbGprsTimeZone.Visible = true;
                    //TextBox.
                    tbSntpCurrentTimestamp.Visible = true;
                    tbSntpVersion.Visible = true;
                    tbReferenceTimestamp.Visible = true;
                    tbReceiveTimestamp.Visible = true;
                    tbTransmitTimestamp.Visible = true;
                    //Label.
                    labSntpVersion.Visible = true;
                    labReferenceTimestamp.Visible = true;
                    labReceiveTimestamp.Visible = true;
                    labTransmitTimestamp.Visible = true;
                    //GroupBox.
                    gbSntpPacketContent.Visible = true;
                    //GroupBox-TextBox.
                    tbSntpSocket.Visible = true;
                }
                else if (iVs == 0)
                {
                    //ComboBox.
                    cbSntpServer.Visible = false;
                    cbGprsTimeZone.Visible = false;
                    //TextBox.
                    tbSntpCurrentTimestamp.Visible = false;
                    tbSntpVersion.Visible = false;
                    tbReferenceTimestamp.Visible = false;
                    tbReceiveTimestamp.Visible = false;
                    tbTransmitTimestamp.Visible = false;
                    //Label.
                    labSntpVersion.Visible = false;
                    labReferenceTimestamp.Visible = false;
                    labReceiveTimestamp.Visible = false;
                    labTransmitTimestamp.Visible = false;
                    //GroupBox.
                    gbSntpPacketContent.Visible = false;
                    //GroupBox-TextBox.
                    tbSntpSocket.Visible = false;
                }

                //**********************************************************
                //Switch : ALL_Enable.
                if (iEn == 1)
                {
                    //ComboBox.
                    cbSntpServer.Enabled = true;
                    cbGprsTimeZone.Enabled = true;
                    //TextBox.
                    tbSntpCurrentTimestamp.Enabled = true;
                    tbSntpVersion.Enabled = true;
                    tbReferenceTimestamp.Enabled = true;
                    tbReceiveTimestamp.Enabled = true;
                    tbTransmitTimestamp.Enabled = true;
                    //Label.
                    labSntpVersion.Enabled = true;
                    labReferenceTimestamp.Enabled = true;
                    labReceiveTimestamp.Enabled = true;
                    labTransmitTimestamp.Enabled = true;
                    //GroupBox.
                    gbSntpPacketContent.Enabled = true;
                    //GroupBox-TextBox.
                    tbSntpSocket.Enabled = true;
                }
                else if (iEn == 0)
                {
                    //ComboBox.
                    cbSntpServer.Enabled = false;
                    cbGprsTimeZone.Enabled = false;
                    //TextBox.
                    tbSntpCurrentTimestamp.Enabled = false;
                    tbSntpVersion.Enabled = false;
                    tbReferenceTimestamp.Enabled = false;
                    tbReceiveTimestamp.Enabled = false;
                    tbTransmitTimestamp.Enabled = false;
                    //Label.
                    labSntpVersion.Enabled = false;
                    labReferenceTimestamp.Enabled = false;
                    labReceiveTimestamp.Enabled = false;
                    labTransmitTimestamp.Enabled = false;
                    //GroupBox.
                    gbSntpPacketContent.Enabled = false;
                    //GroupBox-TextBox.
                    tbSntpSocket.Enabled = false;
                }

                //**********************************************************
                //Switch : clear.
                if (bClr == t)
                {
                    // Clearing empties the six text boxes but not the two combo boxes, so the
                    // chosen server and time zone survive a reset.
                    tbSntpCurrentTimestamp.Text = String.Empty;
                    tbSntpVersion.Text = String.Empty;
                    tbReferenceTimestamp.Text = String.Empty;
                    tbReceiveTimestamp.Text = String.Empty;
                    tbTransmitTimestamp.Text = String.Empty;
                    tbSntpSocket.Text = String.Empty;
                }
            }
            catch (System.IndexOutOfRangeException)
            {
                // Do nothing.
            }
        }

        /// <summary>
        /// Sets the local name box, the get-devices button and both device list views together.
        /// </summary>
        private void Switch_TpBtManage(int iVs, int iEn, bool bClr)
        {
            bool t = true;
            try
            {
                //**********************************************************
                //Switch : ALL_Visible.
                if (iVs == 1)
                {
                    //TextBox.
                    tbBtDevLocalName.Visible = true;
                    //ListView.
                    listViewBtDeviceWaitDelete.Visible = true;
                    //Button.
                    btBtGetDevicesList.Visible = true;
                    //ListView.
                    listViewBtDeviceWaitPair.Visible = true;
                }
                else if (iVs == 0)
                {
                    //TextBox.
                    tbBtDevLocalName.Visible = false;
                    //ListView.
                    listViewBtDeviceWaitDelete.Visible = false;
                    //Button.
                    btBtGetDevicesList.Visible = false;
                    //ListView.
                    listViewBtDeviceWaitPair.Visible = false;
                }

                //**********************************************************
                //Switch : ALL_Enable.
                if (iEn == 1)
                {
                    //TextBox.
                    tbBtDevLocalName.Enabled = true;
                    //ListView.
                    listViewBtDeviceWaitDelete.Enabled = true;
                    //Button.
                    btBtGetDevicesList.Enabled = true;
                    //ListView.
                    listViewBtDeviceWaitPair.Enabled = true;
                }
                else if (iEn == 0)
                {
                    //TextBox.
                    tbBtDevLocalName.Enabled = false;
                    //ListView.
                    listViewBtDeviceWaitDelete.Enabled = false;
                    //Button.
                    btBtGetDevicesList.Enabled = false;
                    //ListView.
                    listViewBtDeviceWaitPair.Enabled = false;
                }

                //**********************************************************
                //Switch : clear.
                if (bClr == t)
                {
                    // Clearing empties the name box and removes every row from both lists while
                    // keeping their columns.
                    tbBtDevLocalName.Text = String.Empty;
                    listViewBtDeviceWaitDelete.Items.Clear();
                    listViewBtDeviceWaitPair.Items.Clear();
                }
            }
            catch (System.IndexOutOfRangeException)
            {
                // Do nothing.
            }
        }

        /// <summary>
        /// The argument is inverted: passing true disables tcDeviceInfo and passing false enables
        /// it. Disabling a tab control also makes every page and control inside it unresponsive,
        /// since WinForms passes Enabled down to child controls.
        /// </summary>
        private void SwitchEnable(bool i_bEnable)
        {
            try
            {
                //**********************************************************
                //Switch : ALL_Enable.
                tcDeviceInfo.Enabled = !i_bEnable;
            }
            catch (System.IndexOutOfRangeException)
            {
                // Do nothing.
            }
        }

        /// <summary>
        /// Sends each string of s_ArraySend to objectCOM[iIdx] in order. For each one it keeps
        /// reading until the reply text contains the s_ArrayTerm entry at the same position, or the
        /// read limit is reached. The other three arrays are read at the same position and are used
        /// only when none of them is null; then the text between the first start marker and the
        /// last end marker goes into the matching text box. Returns s_ArraySend.Length when the
        /// loop gets through the last command, or 0 when the port is closed.
        /// </summary>
        private int CmdProcess(int iIdx
            , int iTimeoutCount
            , string[] s_ArraySend
            , string[] s_ArrayTerm
            , string[] s_ArrayIndexOfByteFirst
            , string[] s_ArrayIndexOfByteLast
            , TextBox[] tb_ArrayRecv)
        {
            // iIdx2 is declared outside the loop because its value after the loop is the return
            // value. With three commands where the second times out, the loop breaks with iIdx2 at
            // 1, and 1 is returned.
            int iIdx2 = 0;
            string s_Recv;
            byte[] s_Buff = null;
            s_Recv = null;
            // One 1024-byte buffer serves every read. Each Recv asks for up to its full length,
            // and only the iRecv bytes it reports are decoded.
            s_Buff = new byte[1024];
            // The timer is turned off for the whole exchange and turned on again before each
            // return, so its Tick does not fire while these commands are in flight.
            timerSerial.Enabled = false;
            try
            {
                // When the port is closed nothing is sent, and the method falls through to restart
                // the timer and return 0.
                if (objectCOM[iIdx].IsOpen)     //GSM_Module.
                {
                    for (iIdx2 = 0; iIdx2 < s_ArraySend.Length; iIdx2++)    //For_command.
                    {
                        // The reply text and the buffer are reset for each command so that the
                        // terminator search sees only this command's reply.
                        s_Recv = String.Empty;
                        Array.Clear(s_Buff, 0, s_Buff.Length);
                        // Both port buffers are purged before sending so that bytes left over from
                        // an earlier exchange are not read as the start of this reply.
                        objectCOM[iIdx].SetPurge((int)ComPort.Purge.PurgeRXClear);
                        objectCOM[iIdx].SetPurge((int)ComPort.Purge.PurgeTXClear);
                        int iTimeoutCtl = 0;
                        int iIndexOfTerm = -1;
                        Int32 iSend = objectCOM[iIdx].Send(s_ArraySend[iIdx2]);

                        // Send returns a count that is compared with the string's length. Any
                        // other count skips the reading and stops the run at this command.
                        if (iSend == s_ArraySend[iIdx2].Length)
                        {
                            UTF8Encoding utf8 = new UTF8Encoding();
                            do
                            {
                                int iRecv = objectCOM[iIdx].Recv(s_Buff.Length, ref s_Buff);
                                // Each read is added to the text of the earlier ones, so a reply
                                // that arrives in more than one read is kept whole.
                                s_Recv = s_Recv + utf8.GetString(s_Buff, 0, iRecv);
                                // The terminator is looked up in all the text so far, so a
                                // terminator split across two reads is still found once its second
                                // part arrives.
                                iIndexOfTerm = s_Recv.IndexOf(s_ArrayTerm[iIdx2]);
                                // The post-increment makes the loop do at most iTimeoutCount + 1
                                // reads. With iTimeoutCount of 3, the counter is compared at 0, 1,
                                // 2 and 3, and the loop breaks after the fourth read unless the
                                // terminator turned up first.
                                if (iTimeoutCtl++ == iTimeoutCount)
                                {
                                    break;
                                }
                            } while (iIndexOfTerm == -1);
                            // Whatever arrived is logged even when no terminator came, so a
                            // timed-out reply still shows in tbCmdLog.
                            tbCmdLog.AppendText(s_Recv);
                            
                            //**********************************************************
                            if (iIndexOfTerm == -1)
                            {
                                // A missing terminator ends the whole run. iIdx2 stays at this
                                // command's position as the return value, and the commands after
                                // it are never sent.
                                break;
                            }

                            //**********************************************************
                            //Data Process.
                            if (s_ArrayIndexOfByteFirst != null
                                && s_ArrayIndexOfByteLast != null
                                && tb_ArrayRecv != null)
                            {
                                int iIndexOfByteLast = 0;
                                // The start marker is searched from the front and the end marker
                                // from the back, so the cut runs from the first start marker to
                                // the last end marker in the reply.
                                int iIndexOfByteFirst = s_Recv.IndexOf(s_ArrayIndexOfByteFirst[iIdx2]);
                                
                                // When either marker is missing, the text box keeps its old text
                                // and the loop goes on to the next command without stopping the
                                // run. For the last command the loop then ends with iIdx2 equal to
                                // the array length, the same value as a full success.
                                if (iIndexOfByteFirst != -1)
                                {
                                    iIndexOfByteLast = s_Recv.LastIndexOf(s_ArrayIndexOfByteLast[iIdx2]);
                                    // If the last end marker lies before the end of the start
                                    // marker, Substring gets a negative length. For example, a
                                    // start marker at 10 of length 6 and an end marker at 12 give
                                    // a length of -4. Substring then throws
                                    // ArgumentOutOfRangeException, and the catch below ends the
                                    // run with iIdx2 at this command.
                                    if (iIndexOfByteLast != -1)
                                    {
                                        // The substring is cut from the whole reply. For example,
                                        // if the start marker "+CSQ: " (length 6) is at index 2
                                        // and the last end marker is at index 14, the box gets the
                                        // characters from 8 up to 14, which is 6 characters.
                                        tb_ArrayRecv[iIdx2].Text = s_Recv.Substring(iIndexOfByteFirst + s_ArrayIndexOfByteFirst[iIdx2].Length, iIndexOfByteLast - (iIndexOfByteFirst + s_ArrayIndexOfByteFirst[iIdx2].Length));
                                        // Only the last command returns from here; earlier
                                        // commands fall through to the next pass of the loop.
                                        if (iIdx2 == s_ArraySend.Length - 1)    //Finish.
                                        {
                                            timerSerial.Enabled = true;
                                            return s_ArraySend.Length;
                                        }
                                    }
                                }
                            }
                            else if (iIdx2 == s_ArraySend.Length - 1)   //Finish.
                            {
                                // Without all three extraction arrays, a command only has to
                                // produce its terminator, and reaching the last one returns the
                                // full count.
                                timerSerial.Enabled = true;
                                return s_ArraySend.Length;
                            }
                        }
                        else
                        {
                            // A short send restarts the timer and leaves the loop, so iIdx2 names
                            // the command whose send fell short.
                            timerSerial.Enabled = true;
                            break;
                        }
                    }
                }
            }
            catch (System.ArgumentOutOfRangeException)
            {
                // A Substring call with a negative length or an out-of-range start lands here. The
                // timer is restarted and the method falls through to return iIdx2, the command
                // that was being parsed.
                timerSerial.Enabled = true;
            }
            timerSerial.Enabled = true;
            // Reached after a timeout, a short send, a closed port, a caught exception, or a loop
            // that ran to its end without returning early.
            return iIdx2;
        }

        /// <summary>
        /// Works like CmdProcess but keeps each reply as raw bytes in a 1536-byte buffer. It treats
        /// a reply as complete once a fixed byte sequence appears: a double quote, two CR LF pairs,
        /// then the letters OK. When none of the three extraction arrays is null, it finds the
        /// bytes "+EIPRECV: " in the buffer and decodes the text from 13 bytes past the '+' up to
        /// the double quote of that end sequence into the matching text box. The return value
        /// follows the same rule as in CmdProcess.
        /// </summary>
        private int TcpCmdProcess(int iIdx
            , int iTimeoutCount
            , string[] s_ArraySend
            , string[] s_ArrayTerm
            , string[] s_ArrayIndexOfByteFirst
            , string[] s_ArrayIndexOfByteLast
            , TextBox[] tb_ArrayRecv)
        {
            int iIdx2 = 0;
            byte[] s_Buff = null;
            // The buffer fills up across reads and never grows. Once iRecvTotal reaches 1536, each
            // further Recv asks for zero bytes.
            s_Buff = new byte[1536];
            //For_TCP_read_variables.
            timerSerial.Enabled = false;
            try
            {
                if (objectCOM[iIdx].IsOpen)     //GSM_Module.
                {
                    for (iIdx2 = 0; iIdx2 < s_ArraySend.Length; iIdx2++)    //For_command.
                    {
                        // The clearing matters because the end-sequence scan reads the whole
                        // buffer, not just the bytes received so far, so stale bytes from the
                        // previous command could otherwise match.
                        Array.Clear(s_Buff, 0, s_Buff.Length);
                        objectCOM[iIdx].SetPurge((int)ComPort.Purge.PurgeRXClear);
                        objectCOM[iIdx].SetPurge((int)ComPort.Purge.PurgeTXClear);
                        int iTimeoutCtl = 0;
                        Int32 iSend = objectCOM[iIdx].Send(s_ArraySend[iIdx2]);

                        if (iSend == s_ArraySend[iIdx2].Length)
                        {
                            UTF8Encoding utf8 = new UTF8Encoding();
                            // Unlike CmdProcess, this logs the command itself, followed by the
                            // s_CarriageReturn and s_LineFeed strings; the reply bytes are not
                            // written to tbCmdLog.
                            tbCmdLog.AppendText(s_ArraySend[iIdx2] + s_CarriageReturn + s_LineFeed);
                            // ilength is declared outside the read loop because its final value
                            // both tells whether the end sequence was found and marks where the
                            // wanted text ends.
                            int ilength = 0, iRecvTotal = 0;
                            // s_Chunk is as large as s_Buff, and each Recv asks for no more than
                            // the space left in s_Buff, so every count returned fits in both.
                            byte[] s_Chunk = new byte[s_Buff.Length];
                            while (true)
                            {
                                // Each read is added after the bytes of the earlier ones, so a
                                // reply that arrives in more than one read is kept whole.
                                int iRecv = objectCOM[iIdx].Recv(s_Buff.Length - iRecvTotal, ref s_Chunk);
                                // The copy starts at iRecvTotal. With 40 bytes already held and a
                                // read of 25, the new bytes go to positions 40 to 64 and
                                // iRecvTotal becomes 65.
                                Array.Copy(s_Chunk, 0, s_Buff, iRecvTotal, iRecv);
                                iRecvTotal += iRecv;
                                // ilength stops at the first byte of the end sequence. It equals
                                // the buffer length when that sequence was not found so far.
                                for (ilength = 0; ilength < s_Buff.Length; ilength++)   //Length.
                                {
                                    // The byte comparisons read up to six bytes past ilength, so
                                    // the last six bytes of the buffer cannot start the sequence.
                                    if (ilength + 6 < s_Buff.Length
                                            && s_Buff[ilength + 0] == '"'
                                            && s_Buff[ilength + 1] == '\r'
                                            && s_Buff[ilength + 2] == '\n'
                                            && s_Buff[ilength + 3] == '\r'
                                            && s_Buff[ilength + 4] == '\n'
                                            && s_Buff[ilength + 5] == 'O'
                                            && s_Buff[ilength + 6] == 'K')
                                    {
                                        break;
                                    }
                                }
                                
                                // The loop stops on the same read limit as in CmdProcess, at most
                                // iTimeoutCount + 1 reads, or as soon as the scan stopped short of
                                // the buffer end, which means the end sequence was found.
                                if (iTimeoutCtl++ == iTimeoutCount
                                        || ilength < s_Buff.Length)
                                {
                                    break;
                                }
                            }
                            
                            //**********************************************************
                            if (ilength == s_Buff.Length)
                            {
                                // An ilength equal to the buffer length means the end sequence
                                // never appeared within the read limit, so the run stops with
                                // iIdx2 at this command, as in CmdProcess.
                                break;
                            }

                            //**********************************************************
                            //Data Process.
                            if (s_ArrayIndexOfByteFirst != null
                                && s_ArrayIndexOfByteLast != null
                                && tb_ArrayRecv != null)
                            {
                                // The search uses a fixed byte sequence rather than the marker
                                // arrays. iIndex ends on the '+' of the first "+EIPRECV: " in the
                                // buffer.
                                int iIndex;
                                for(iIndex=0; iIndex<s_Buff.Length; iIndex++){
                                	if(s_Buff[iIndex] == '+'
                                		&& s_Buff[iIndex + 1] == 'E'
                                		&& s_Buff[iIndex + 2] == 'I'
                                		&& s_Buff[iIndex + 3] == 'P'
                                		&& s_Buff[iIndex + 4] == 'R'
                                		&& s_Buff[iIndex + 5] == 'E'
                                		&& s_Buff[iIndex + 6] == 'C'
                                		&& s_Buff[iIndex + 7] == 'V'
                                		&& s_Buff[iIndex + 8] == ':'
                                		&& s_Buff[iIndex + 9] == ' '){
                                		break;
                                	}
                                }
                                // The text runs from 13 bytes past the '+' up to ilength, the
                                // double quote that starts the end sequence. With the '+' at 20
                                // and the quote at 45, bytes 33 to 44 are decoded, 12 bytes in
                                // all. A negative count throws ArgumentOutOfRangeException, which
                                // the catch below handles.
                                tb_ArrayRecv[iIdx2].Text = utf8.GetString(s_Buff, iIndex + 13, ilength - (iIndex + 13));
                                // Only the last command returns the full count from here; earlier
                                // ones go on to the next command.
                                if (iIdx2 == s_ArraySend.Length - 1)    //Finish.
                                {
                                    timerSerial.Enabled = true;
                                    return s_ArraySend.Length;
                                }
                            }
                            else if (iIdx2 == s_ArraySend.Length - 1)   //Finish.
                            {
                                // Without all three arrays, each command only needs its end
                                // sequence, and reaching the last one returns the full count.
                                timerSerial.Enabled = true;
                                return s_ArraySend.Length;
                            }
                        }
                        else
                        {
                            // A short send restarts the timer and leaves the loop, so iIdx2 names
                            // the command whose send fell short.
                            timerSerial.Enabled = true;
                            break;
                        }
                    }
                }
            }
            catch (System.ArgumentOutOfRangeException)
            {
                // Both Array.Copy and GetString can throw ArgumentOutOfRangeException for bad
                // ranges. Either way the timer is restarted and iIdx2 is returned.
                timerSerial.Enabled = true;
            }
            timerSerial.Enabled = true;
            // Reached after a timeout, a short send, a closed port, a caught exception, or a loop
            // that ran to its end without returning early.
            return iIdx2;
        }

        //*******************************************************************
        //Designer-Process
        //Control.
        private System.Windows.Forms.TabControl tcGSM;
        /// <summary>
        /// SwitchEnable changes only this control, and it sets Enabled to the opposite of its
        /// argument.
        /// </summary>
        private System.Windows.Forms.TabControl tcDeviceInfo;
        private System.Windows.Forms.TextBox tbOperator;
        /// <summary>
        /// Besides showing the location area code, this box's text decides in Switch_gbGprs whether
        /// the access point group may be shown.
        /// </summary>
        private System.Windows.Forms.TextBox tbNetworkLocationAreaCode;
        private System.Windows.Forms.TextBox tbNetworkCellId;
        private System.Windows.Forms.TextBox tbNetworkRssi;
        private System.Windows.Forms.TextBox tbAccessPointName;
        private System.Windows.Forms.Button btRegisteration;
        private System.Windows.Forms.Button btGetOperatorList;
        private System.Windows.Forms.ListView listViewOperatorList;
        /// <summary>
        /// Takes the opposite visibility of btGetOperatorList and listViewOperatorList in
        /// Switch_TpGSM_OpList.
        /// </summary>
        private System.Windows.Forms.Label labGetOperatorList;
        /// <summary>
        /// Shown only when Switch_gbGprs runs with iVs of 1 and the location area code box has
        /// text; hidden whenever iVs is 0.
        /// </summary>
        private System.Windows.Forms.GroupBox gbGprsAccessPoint;
        /// <summary>
        /// Takes the opposite visibility of btRegisteration in Switch_gbGprs, but the same Enabled
        /// value.
        /// </summary>
        private System.Windows.Forms.Label labRegisteration;
        private System.Windows.Forms.GroupBox gbCallDial;
        private System.Windows.Forms.TextBox tbCallNumber;
        /// <summary>
        /// The ten digit buttons plus btCallStar and btCallSharp form the keypad that
        /// Switch_TpCallDial sets as one block.
        /// </summary>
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
        private System.Windows.Forms.GroupBox gbCallDialWait;
        private System.Windows.Forms.Button btCallHandUp;
        private System.Windows.Forms.TextBox tbCallRemote;
        private System.Windows.Forms.Label labCallRecentContact;
        /// <summary>
        /// Only its Visible and Enabled states are set, by Switch_TpCallDialWait; its image is not
        /// cleared there.
        /// </summary>
        private System.Windows.Forms.PictureBox pbCallRemote;
        private System.Windows.Forms.Button btAnswer;
        private System.Windows.Forms.Button btAnswerHandUp;
        private System.Windows.Forms.GroupBox gbMsgSend;
        private System.Windows.Forms.Button btMsgSend;
        /// <summary>
        /// Not cleared by Switch_TpMessage, unlike the content and recent contact boxes.
        /// </summary>
        private System.Windows.Forms.TextBox tbMsgNumber;
        private System.Windows.Forms.TextBox tbMsgRecentContact;
        private System.Windows.Forms.TextBox tbMsgContent;
        private System.Windows.Forms.Label labMsgRecentContact;
        private System.Windows.Forms.Label labMessageContent;
        private System.Windows.Forms.TextBox tbGpsStatus;
        private System.Windows.Forms.TextBox tbGpsCoordinate;
        private System.Windows.Forms.TextBox tbGpsAltitude;
        private System.Windows.Forms.TextBox tbGpsSpeed;
        private System.Windows.Forms.TextBox tbGpsSatellites;
        private System.Windows.Forms.TextBox tbGpsFixMode;
        private System.Windows.Forms.TextBox tbGpsUtcDate;
        private System.Windows.Forms.TextBox tbGpsUtcTime;
        private System.Windows.Forms.TextBox tbGpsLocalDate;
        private System.Windows.Forms.TextBox tbGpsLocalTime;
        private System.Windows.Forms.TextBox tbGpsPdop;
        /// <summary>
        /// Only its Enabled state is changed, by the iEn flag of Switch_TpGpsPosition.
        /// </summary>
        private System.Windows.Forms.LinkLabel linkGpsShowMap;
        private System.Windows.Forms.ComboBox cbGpsResetMode;
        private System.Windows.Forms.Button btGpsResetMode;
        /// <summary>
        /// Made visible by every call to Switch_TpGpsPosition, and never hidden, disabled or
        /// cleared by it.
        /// </summary>
        private System.Windows.Forms.GroupBox gbGpsResetMode;
        /// <summary>
        /// Switch_TpGpsSatellites enables, disables and empties this series. Its chart clear also
        /// takes the series out of the chart's collection.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Series seriesGpsChartSatellites;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartGpsSatellites;
        private System.Windows.Forms.TextBox tbSatellitesInView;
        private System.Windows.Forms.TextBox tbSatellitesInUse;
        /// <summary>
        /// Keeps its selection through the clears in Switch_TpGprsSntp, which empty only text
        /// boxes.
        /// </summary>
        private System.Windows.Forms.ComboBox cbSntpServer;
        private System.Windows.Forms.TextBox tbSntpCurrentTimestamp;
        private System.Windows.Forms.ComboBox cbGprsTimeZone;
        private System.Windows.Forms.TextBox tbSntpVersion;
        private System.Windows.Forms.TextBox tbReferenceTimestamp;
        private System.Windows.Forms.TextBox tbReceiveTimestamp;
        private System.Windows.Forms.TextBox tbTransmitTimestamp;
        private System.Windows.Forms.Label labSntpVersion;
        private System.Windows.Forms.Label labReferenceTimestamp;
        private System.Windows.Forms.Label labReceiveTimestamp;
        private System.Windows.Forms.Label labTransmitTimestamp;
        private System.Windows.Forms.GroupBox gbSntpPacketContent;
        private System.Windows.Forms.TextBox tbSntpSocket;
        private System.Windows.Forms.TextBox tbBtDevLocalName;
        private System.Windows.Forms.Button btBtGetDevicesList;
        private System.Windows.Forms.ListView listViewBtDeviceWaitPair;
        private System.Windows.Forms.ListView listViewBtDeviceWaitDelete;
        /// <summary>
        /// Stopped at the start of CmdProcess and TcpCmdProcess and started again before they
        /// return.
        /// </summary>
        private System.Windows.Forms.Timer timerSerial;
        /// <summary>
        /// Gets every reply text in CmdProcess and every sent command in TcpCmdProcess. Text is
        /// only appended, never cleared, by these methods.
        /// </summary>
        private System.Windows.Forms.TextBox tbCmdLog;
        /// <summary>
        /// The page that Switch_TpAnswer adds to or removes from tcGSM. The object stays alive
        /// while it is off the tab strip.
        /// </summary>
        private System.Windows.Forms.TabPage tpAnswer;
    }
}
