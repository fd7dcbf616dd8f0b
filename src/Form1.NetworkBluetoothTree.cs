/*
 * Builds AT command tables for the module on the selected serial port, runs them through
 * CmdProcess, and turns the replies into tree nodes, list rows, text boxes and button states for
 * the GSM, GPRS and Bluetooth pages. It also holds the tree and tab click handlers that route the
 * user to those pages. Each query fills four parallel string arrays and one TextBox per command.
 * It reads the reply for command N from the Text of box N, and treats a return equal to the
 * command count as success. The Bluetooth handlers share state through a button caption, two saved
 * row strings and g_iBtPairTout100ms. Most methods swallow IndexOutOfRangeException, so a short
 * reply stops parsing and leaves the UI as far as it got.
 */
using System;
using Advantech.Common;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.IO.Ports;
using System.Text;
using System.Media;
using System.Net.Sockets;
using System.Windows.Forms.DataVisualization.Charting;

namespace MT2503
{
    public partial class Form1 : Form
    {
        #region ActiveStatus/AnotherFuns

        /// <summary>
        /// Sends one query and sets the GPRS tree node and the registration button from the reply.
        /// The reply is split on '+', and each later segment is checked as one entry. A segment
        /// that passes the digit check with flag '1' adds the node and shows ON. Flag '0' removes
        /// it and shows OFF, so the last matching segment decides the final state. A failed
        /// CmdProcess also removes the node and shows OFF.
        /// </summary>
        private void GprsActiveStatus()
        {
            // count ends up as the number of parts Split returned, and i walks those parts from
            // the second one on.
            int DoIdx = 0, count = 0, i = 0;
            string lpszGprsPattern = 
                s_AT +
                s_PdpOperation +
                s_PdpStatus + 
                s_CarriageReturn;

            // The Tx, Compare, Rx and Terminate arrays are parallel. The entries at index 0 all
            // belong to the single command sent here, and CmdProcess receives them together.
            string[] lpStr_Table_Tx = new string[1];
            lpStr_Table_Tx[0] = lpszGprsPattern;
            

            string[] lpStr_Table_Compare = new string[1];
            lpStr_Table_Compare[0] = s_Terminate3;

            string[] lpStr_Table_Rx = new string[1];
            lpStr_Table_Rx[0] = "\r\n";

            string[] lpStr_Table_Terminate = new string[1];
            lpStr_Table_Terminate[0] = "OK\r\n";


            // These boxes are never placed on the form. They only carry reply text: after
            // CmdProcess returns, box N's Text is parsed as the reply to command N.
            TextBox[] lpTb_Table = null;
            lpTb_Table = new TextBox[1];
            for (DoIdx = 0; DoIdx < 1; DoIdx++)
            {
                lpTb_Table[DoIdx] = new TextBox();
            }


            #region >>RUN CMDPROCESSE
            
            string GPRSSplitStr = "+";

            try
            {
                int iResult = 0;

                // The second argument here is 3, the smallest non-zero value passed in this file.
                // Success is judged only by the return being equal to the number of commands,
                // which is 1 here.
                iResult = CmdProcess(g_iSerialCurrentNum, 3, lpStr_Table_Tx, lpStr_Table_Compare, lpStr_Table_Rx, lpStr_Table_Terminate, lpTb_Table);


                if (iResult == lpStr_Table_Tx.Length)
                {
                    #region >>Filter Out Pattern[#+CGACT: 1,1]
                    // The preallocated char, byte and string arrays are replaced by ToCharArray,
                    // GetBytes and Split before they are read, so their starting sizes have no
                    // effect.
                    byte[] GPRSbyte = null;
                    UTF8Encoding GPRSutf8 = null;
                    char[] GPRSchars;
                    GPRSchars = new Char[256];
                    string[] GPRSSplitString = null;
                    GPRSutf8 = new UTF8Encoding();
                    GPRSbyte = new Byte[64];
                    Array.Clear(GPRSbyte, 0, GPRSbyte.Length);
                    GPRSchars = GPRSSplitStr.ToCharArray();
                    GPRSSplitString = new string[128];

                    for (DoIdx = 0; DoIdx < 1; DoIdx++)
                    {
                        GPRSSplitString = null;
                        GPRSSplitString = lpTb_Table[DoIdx].Text.Split(GPRSchars);
                        try
                        {
                            // With no '+' in the text, Split returns one part, count is 1 and the
                            // segment loop below does nothing.
                            count = 0;
                            foreach (var item in GPRSSplitString)
                            {
                                count++;
                            }
                        }
                        catch (NullReferenceException ex) { }
                        // Part 0 is the text before the first '+', so segments are read from index
                        // 1.
                        for (i = 1; i < count; i++)
                        {
                            // GetBytes returns a new array sized to the segment, so the cleared
                            // 64-byte array is discarded. Indices 8 and 11 exist only in segments
                            // of at least 12 bytes. A shorter segment throws
                            // IndexOutOfRangeException, which is caught at the end of the method
                            // and ends parsing with the button unchanged.
                            GPRSbyte = new Byte[64];
                            Array.Clear(GPRSbyte, 0, GPRSbyte.Length);
                            GPRSbyte = GPRSutf8.GetBytes(GPRSSplitString[i]);
                            // Byte 8 must be the ASCII digit one less than the segment index.
                            // Segment 1 needs 48 ('0') and segment 2 needs 49 ('1'), so a segment
                            // whose digit is out of step is ignored.
                            if (GPRSbyte[8] == i - 1 + 48)
                            {
                                // Byte 11 is the state flag. 49 ('1') means active and 48 ('0')
                                // means inactive, and any other value changes neither the tree nor
                                // the button.
                                if (GPRSbyte[11] == 49)
                                {
                                    #region >>Insert gprs node if context is active

                                    // The node is created on the first activation. On later ones
                                    // the previous node is removed and a fresh node with the same
                                    // name and image is added in its place.
                                    if (treeGPRSNode == null)
                                    {
                                        treeGPRSNode = new TreeNode();
                                        treeGPRSNode.Text = "GPRS";
                                        treeGPRSNode.Name = "GPRS";
                                        treeGPRSNode.ImageIndex = 5;
                                        treeGPRSNode.SelectedImageIndex = 5;
                                        // BeginUpdate and EndUpdate suspend tree redraw while the
                                        // node is added and the module node expanded.
                                        this.SerialTreeView.BeginUpdate();
                                        treeModuleNode.Nodes.Add(treeGPRSNode);
                                        treeModuleNode.Expand();
                                        this.SerialTreeView.EndUpdate();
                                    }
                                    else
                                    {
                                        treeModuleNode.Nodes.Remove(treeGPRSNode);
                                        treeGPRSNode = new TreeNode();
                                        treeGPRSNode.Text = "GPRS";
                                        treeGPRSNode.Name = "GPRS";
                                        treeGPRSNode.ImageIndex = 5;
                                        treeGPRSNode.SelectedImageIndex = 5;
                                        this.SerialTreeView.BeginUpdate();
                                        treeModuleNode.Nodes.Add(treeGPRSNode);
                                        treeModuleNode.Expand();
                                        this.SerialTreeView.EndUpdate();
                                    }
                                    #endregion

                                    #region >>Change TpGprsRegister Button Color and Behevior 
                                    // The ON look pairs with locking the access point name box.
                                    // Every OFF branch unlocks it again, so the box is editable
                                    // only while no context is shown active.
                                    btRegisteration.Text = "ON       ●";
                                    btRegisteration.ForeColor = Color.Black;
                                    btRegisteration.TextAlign = ContentAlignment.MiddleRight;
                                    btRegisteration.BackColor = Color.Lime;
                                    toolTipRegisteration.SetToolTip(this.btRegisteration, "click to destroy GPRS connection");
                                    tbAccessPointName.Enabled = false;
                                    #endregion
                                }
                                else if (GPRSbyte[11] == 48)
                                {
                                    #region >>Remove gprs node if context is inactive
                                    // The field keeps its reference after removal, so this check
                                    // only skips the case where no node was ever created.
                                    if (treeGPRSNode != null)
                                    {
                                        treeModuleNode.Nodes.Remove(treeGPRSNode);
                                    }
                                    #endregion

                                    #region >>Change TpGprsRegister Button Color and Behevior 
                                    btRegisteration.Text = "●      OFF";
                                    btRegisteration.ForeColor = Color.DimGray;
                                    btRegisteration.TextAlign = ContentAlignment.MiddleLeft;
                                    btRegisteration.BackColor = Color.LightGray;
                                    toolTipRegisteration.SetToolTip(this.btRegisteration, "click to establish GPRS connection");
                                    tbAccessPointName.Enabled = true;
                                    #endregion
                                }
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    #region >>Remove gprs node if CmdProcess return fail
                    // Any return other than 1 is handled like an inactive context, so an
                    // unanswered query also removes the node and shows OFF.
                    if (treeGPRSNode != null)
                    {
                        treeModuleNode.Nodes.Remove(treeGPRSNode);
                    }
                    #endregion
                    #region >>Change TpGprsRegister Button Color and Behevior 
                    btRegisteration.Text = "●      OFF";
                    btRegisteration.ForeColor = Color.DimGray;
                    btRegisteration.TextAlign = ContentAlignment.MiddleLeft;
                    btRegisteration.BackColor = Color.LightGray;
                    toolTipRegisteration.SetToolTip(this.btRegisteration, "click to establish GPRS connection");
                    tbAccessPointName.Enabled = true;
                    #endregion
                }
            }
            catch (System.IndexOutOfRangeException ex) { }
            #endregion


        }

        /// <summary>
        /// Runs four commands in one CmdProcess call: s_OperatorSelection query,
        /// s_NetworkRegistration set to 2, s_NetworkRegistration query and s_SignalQuality. It
        /// writes operator, location area, cell id and RSSI boxes. The GSM node is rebuilt, and
        /// GprsActiveStatus runs, only when the registration reply has status field "1".
        /// </summary>
        private void GsmOperatorRegister()
        {
            int DoIdx = 0, count = 0;

            char[] gprschars;
            string GsmOperatorRegisterSplitStr = ",";

            string[] GsmOperatorRegisterTemp = null;
            // Index 1 is a set command. Its Rx and Terminate entries are empty strings, which
            // matches the parser skipping its reply.
            string[] lpStr_Table_Tx = new string[4];
            lpStr_Table_Tx[0] =
                s_AT + 
                s_OperatorSelection + "?" +
                s_CarriageReturn;
            lpStr_Table_Tx[1] =
                s_AT + 
                s_NetworkRegistration+"=2" +
                s_CarriageReturn;
            lpStr_Table_Tx[2] =
                s_AT + 
                s_NetworkRegistration+"?" +
                s_CarriageReturn;
            lpStr_Table_Tx[3] =
                s_AT + 
                s_SignalQuality + 
                s_CarriageReturn;
            


            string[] lpStr_Table_Compare = new string[4];
            lpStr_Table_Compare[0] = s_Terminate3;
            lpStr_Table_Compare[1] = s_Terminate3;
            lpStr_Table_Compare[2] = s_Terminate3;
            lpStr_Table_Compare[3] = s_Terminate3;

            string[] lpStr_Table_Rx = new string[4];
            lpStr_Table_Rx[0] =
                s_OperatorSelection + s_Colon + s_Space;
            lpStr_Table_Rx[1] = "";
            lpStr_Table_Rx[2] =
                s_NetworkRegistration + s_Colon + s_Space;
            lpStr_Table_Rx[3] =
                s_SignalQuality + s_Colon + s_Space;

            string[] lpStr_Table_Terminate = new string[4];
            lpStr_Table_Terminate[0] = s_Terminate3;
            lpStr_Table_Terminate[1] = "";
            lpStr_Table_Terminate[2] = s_Terminate3;
            lpStr_Table_Terminate[3] = s_Terminate3;
			
			TextBox [] lpTb_Table = null;
            lpTb_Table = new TextBox[4];
			for (DoIdx = 0; DoIdx < 4; DoIdx++)
            {
				lpTb_Table[DoIdx] = new TextBox();
			}


            #region >>RUN CMDPROCESSE
            try
            {
                //RESET TEXTBOX BUFFER IN ADVANCE AND ADDNODE
                Switch_TpGSM(-1, -1, true);
                // The GSM node is removed before the query. If CmdProcess fails, or registration
                // is not "1", the module node ends with no GSM child.
                if (treeGSMNode != null)
                {
                    treeModuleNode.Nodes.Remove(treeGSMNode);
                }

                int iResult = 0;

                // All four commands are sent in order, with 10 as the second argument.
                iResult = CmdProcess(g_iSerialCurrentNum, 10, lpStr_Table_Tx, lpStr_Table_Compare, lpStr_Table_Rx, lpStr_Table_Terminate, lpTb_Table);


                // Nothing is parsed unless all four commands succeeded.
                if (iResult == lpStr_Table_Tx.Length)
                {
                    #region >>Parse GsmRegiOpName GsmRegiOpMode GsmNetworkLocationAreaCode and GsmNetworkCellId

                    // Every reply is split on commas, and the fields are picked by position in
                    // each case below.
                    gprschars = new Char[16];
                    GsmOperatorRegisterTemp = new string[128];
                    Array.Clear(gprschars, 0, gprschars.Length);
                    gprschars = GsmOperatorRegisterSplitStr.ToCharArray();
                    for (DoIdx = 0; DoIdx < 4; DoIdx++)
                    {

                        GsmOperatorRegisterTemp = new string[128];
                        // Reply 1 answers the set command and holds nothing shown on the form.
                        if (DoIdx == 1)
                        {
                            continue;
                        }
                        GsmOperatorRegisterTemp = null;
                        GsmOperatorRegisterTemp = lpTb_Table[DoIdx].Text.Split(gprschars);

                        try
                        {
                            count = 0;
                            foreach (var item in GsmOperatorRegisterTemp)
                            {
                                count++;
                            }
                        }
                        catch (NullReferenceException ex) { }
                        
                        
                        
                        // This catch covers a single reply. A reply with too few fields ends only
                        // its own case, and the loop goes on to the next command.
                        try
                        {
                            switch (DoIdx)
                            {
                                case 0: // "+COPS: 0,2,"346008",0
                                    // Field 2 becomes the operator box with its quotes replaced by
                                    // spaces rather than removed. For text 0,2,"346008",0 the box
                                    // reads " 346008 ", with one space on each side.
                                    if (count > 1)
                                    {
                                        tbOperator.Text =
                                        GsmOperatorRegisterTemp[2].Replace('"', ' ');
                                    }
                                    break;
                                case 2: // "+CREG: 2,1,"000E","F2CF0902",2"

                                    // For text 2,1,"000E","F2CF0902",2 the split gives five parts.
                                    // Field 1 is "1", so fields 2 and 3 are trimmed of quotes into
                                    // the location area and cell id boxes, and field 4 (2) appends
                                    // ": UTRAN".
                                    if (GsmOperatorRegisterTemp[1] == "1")
                                    {
                                        tbNetworkLocationAreaCode.Text =
                                        GsmOperatorRegisterTemp[2].Trim(new char[] { '"' });

                                        tbNetworkCellId.Text =
                                        GsmOperatorRegisterTemp[3].Trim(new char[] { '"' });

                                        // The suffix is added to text written by case 0 in the
                                        // same pass, so case 0 must run first. A value of 1 or
                                        // above 6 adds nothing, and so does a reply with no access
                                        // technology (fewer than five parts). Text that is not a
                                        // number throws FormatException, which is not caught here.
                                        if (count > 4)
                                        switch (Convert.ToInt32(GsmOperatorRegisterTemp[4]))
                                        {
                                            case 0:
                                                tbOperator.Text = tbOperator.Text + ": GSM";
                                                break;
                                            case 1:
                                                break;
                                            case 2:
                                                tbOperator.Text = tbOperator.Text + ": UTRAN";
                                                break;
                                            case 3:
                                                tbOperator.Text = tbOperator.Text + ": GSM w/EGPRS";
                                                break;
                                            case 4:
                                                tbOperator.Text = tbOperator.Text + ": UTRAN w/HSDPA";
                                                break;
                                            case 5:
                                                tbOperator.Text = tbOperator.Text + ": UTRAN w/HSUPA";
                                                break;
                                            case 6:
                                                tbOperator.Text = tbOperator.Text + ": UTRAN w/HSDPA and HSUPA";
                                                break;
                                        }


                                        #region >>Insert gsm node

                                        // A fresh node is built every time because the old one was
                                        // removed at the start of the method. After the node is
                                        // added, GprsActiveStatus runs, so the GPRS node is only
                                        // refreshed for a registered module.
                                        treeGSMNode = new TreeNode();
                                        treeGSMNode.Text = "GSM";
                                        treeGSMNode.Name = "GSM";
                                        treeGSMNode.ImageIndex = 4;
                                        treeGSMNode.SelectedImageIndex = 4;
                                        this.SerialTreeView.BeginUpdate();
                                        treeModuleNode.Nodes.Add(treeGSMNode);
                                        treeModuleNode.Expand();
                                        this.SerialTreeView.EndUpdate();

                                        #endregion

                                        #region >>GprsActive
                                        //SHOW/HIDE GPRS_GUI

                                        GprsActiveStatus();
                                        #endregion

                                    }
                                    else
                                    {
                                        // Any status other than "1" hides the GPRS access point
                                        // group and skips the GPRS check.
                                        this.gbGprsAccessPoint.Visible = false;
                                    }
                                    break;
                                case 3: //+CSQ: 10,99
                                    // Field 0 is the first comma field of the signal reply. 99 is
                                    // shown as text, and any other value is copied unchanged.
                                    if (GsmOperatorRegisterTemp[0] == "99") //rssi is 99, display 'Not detectable' on GUI'
                                    {
                                        this.tbNetworkRssi.Text = "not detectable";
                                    }
                                    else
                                    {
                                        this.tbNetworkRssi.Text = GsmOperatorRegisterTemp[0];
                                    }

                                    break;
                            }
                        }
                        catch (System.IndexOutOfRangeException ex) { }
                    }
                    #endregion
                }
            }
            catch (System.IndexOutOfRangeException ex) { }
            #endregion


        }

        /// <summary>
        /// Sends the operator scan command and splits the reply on '(' so each later segment is one
        /// operator entry. Each segment becomes a list row with name, numeric id, status and access
        /// mode. The operator list page is switched before the send, and the modal wait box must be
        /// closed before CmdProcess runs. The page is switched back only if parsing ends without an
        /// IndexOutOfRangeException.
        /// </summary>
        private void GsmOperatorList()
        {
            int DoIdx = 0, count = 0, i = 0;

            char[] GsmOperatorListchars;
            string GsmOperatorListSplitStr_0 = "(";
            string GsmOperatorListSplitStr_2 = ",)";

            string[] GsmOperatorListTemp = null;
            string[] GsmOperatorListSplitString = null;




            string[] lpStr_Table_Tx = new string[1];
            lpStr_Table_Tx[0] =
            s_AT + 
            s_OperatorSelection+
            "=?"+
            s_CarriageReturn;

            string[] lpStr_Table_Compare = new string[1];
            // Unlike the other queries in this file, the compare and terminate entries are literal
            // range strings rather than shared constants.
            lpStr_Table_Compare[0] = "(0-2)";

            string[] lpStr_Table_Rx = new string[1];
            lpStr_Table_Rx[0] =
            s_OperatorSelection + s_Colon + s_Space;

            string[] lpStr_Table_Terminate = new string[1];
            lpStr_Table_Terminate[0] = "(0-4)";

            TextBox[] lpTb_Table = null;
            lpTb_Table = new TextBox[1];
            for (DoIdx = 0; DoIdx < 1; DoIdx++)
            {
                lpTb_Table[DoIdx] = new TextBox();
            }



            #region >>RUN CMDPROCESSE
            try
            {
                // Get Operator List, disable all object excpet cancel btn   
                Switch_TpGSM_OpList(0, -1, true);
                listViewOperatorList.Visible = true;

                //Show Waitting MessageBox while Get Operator List in progress
                MessageBox.Show("Please wait ...");

                int iResult = 0;
                // 200 is the largest second argument passed to CmdProcess anywhere in this file.
                iResult = CmdProcess(g_iSerialCurrentNum, 200, lpStr_Table_Tx, lpStr_Table_Compare, lpStr_Table_Rx, lpStr_Table_Terminate, lpTb_Table);


                if (iResult == lpStr_Table_Tx.Length)
                {
                    #region >>Parse num, operator name, operator mode and operator numeric

                    // The first split is on '(' alone. Each resulting segment is then split on
                    // both ',' and ')', so the closing parenthesis and the comma after it leave
                    // empty trailing parts.
                    GsmOperatorListchars = new Char[256];
                    //+COPS: 1,2,"46002",0,(2,"CHN-UNICOM","UNICOM","46001",0),(1,"46001","46001",2),(0-4)
                    GsmOperatorListTemp = new string[128];
                    Array.Clear(GsmOperatorListchars, 0, GsmOperatorListchars.Length);
                    GsmOperatorListchars = GsmOperatorListSplitStr_0.ToCharArray();
                    GsmOperatorListSplitString = new string[128];

                    for (DoIdx = 0; DoIdx < 1; DoIdx++)
                    {
                        GsmOperatorListSplitString = null;
                        GsmOperatorListSplitString = lpTb_Table[DoIdx].Text.Split(GsmOperatorListchars);
                        try
                        {
                            count = 0;
                            foreach (var item in GsmOperatorListSplitString)
                            {
                                count++;
                            }
                        }
                        catch (NullReferenceException ex) { }
                        
                        
                        //skip first element
                        for (i = 1; i < count; i++)
                        {

                            // For a segment 1,"OPA","OPA","12345",0), the split gives 1, "OPA",
                            // "OPA", "12345", 0 and empty parts. Field 1 without quotes is the row
                            // text, field 3 is the second column, field 0 selects Available and
                            // field 4 selects GSM. A segment with fewer than five fields throws
                            // IndexOutOfRangeException.
                            GsmOperatorListchars = new Char[256];
                            GsmOperatorListTemp = new string[128];
                            Array.Clear(GsmOperatorListchars, 0, GsmOperatorListchars.Length);

                            GsmOperatorListchars = GsmOperatorListSplitStr_2.ToCharArray();
                            GsmOperatorListTemp = GsmOperatorListSplitString[i].Split(GsmOperatorListchars);

                            // Items[i-1] points at the row just added only when the list was empty
                            // before the scan, because this method adds rows without clearing it.
                            listViewOperatorList.Items.Add(GsmOperatorListTemp[1].Trim(new char[] { '"' }));
                            listViewOperatorList.Items[i-1].SubItems.Add(GsmOperatorListTemp[3].Trim(new char[] { '"' }));

                            // Field 0 maps 0, 1 and 2 to Unknown, Available and Current, and any
                            // other text to Forbidden.
                            if (GsmOperatorListTemp[0] == "0")
                            {
                                listViewOperatorList.Items[i-1].SubItems.Add("Unknown");
                            }
                            else if (GsmOperatorListTemp[0] == "1")
                            {
                                listViewOperatorList.Items[i-1].SubItems.Add("Available");
                            }
                            else if (GsmOperatorListTemp[0] == "2")
                            {
                                listViewOperatorList.Items[i-1].SubItems.Add("Current");
                            }
                            else
                            {
                                listViewOperatorList.Items[i-1].SubItems.Add("Forbidden");
                            }
                            
                            string GsmRegiOpMode;
                            // Only the exact field "0" is shown as GSM. An empty or any other
                            // fifth field is shown as UTRAN.
                            if(GsmOperatorListTemp[4]=="0") GsmRegiOpMode = "GSM";
                            else GsmRegiOpMode="UTRAN";
                            
                            listViewOperatorList.Items[i-1].SubItems.Add(GsmRegiOpMode);

                        }

                    }



                    #endregion
                }

                // Runs only when parsing finished without an exception. Otherwise the catch below
                // skips it and the page keeps the state set before the scan.
                Switch_TpGSM_OpList(1, -1, false);
            }
            catch (System.IndexOutOfRangeException ex) { }
            #endregion
        }
        /// <summary>
        /// Uses the caption of btBtGetDevicesList as its mode. In query mode it sends the inquiry
        /// and lists at most one device from the reply. In cancel mode it stops the inquiry. The
        /// captions must match exactly, including the double spaces, or neither branch runs.
        /// </summary>
        private void BtDeviceList()
        {
            int DoIdx = 0;

            string[] lpStr_Table_Tx = new string[1];
            lpStr_Table_Tx[0] =
                s_AT + 
                s_EBTINQ + 
                s_CarriageReturn;

            string[] lpStr_Table_Compare = new string[1];
            lpStr_Table_Compare[0] = s_Terminate3;


            string[] lpStr_Table_Rx = new string[1];
            lpStr_Table_Rx[0] = s_EBTINQ + s_Colon;

            string[] lpStr_Table_Terminate = new string[1];
            lpStr_Table_Terminate[0] = s_CarriageReturn + s_LineFeed;


            TextBox[] lpTb_Table = null;
            lpTb_Table = new TextBox[1];
            for (DoIdx = 0; DoIdx < 1; DoIdx++)
            {
                lpTb_Table[DoIdx] = new TextBox();
            }





            #region >>RUN CMDPROCESSE
            try
            {
                
                
                if (btBtGetDevicesList.Text == "Get  Device  List")
                {
                    //必会进入if检测，因为text默认是它，除非文字修改
                    int iResult = CmdProcess(g_iSerialCurrentNum, 20, lpStr_Table_Tx, lpStr_Table_Compare, lpStr_Table_Rx, lpStr_Table_Terminate, lpTb_Table);

                    if (iResult == lpStr_Table_Tx.Length)
                    {
                        // On success the button flips to cancel mode and the pending list is
                        // cleared before the reply is examined. A reply with no device therefore
                        // still leaves an empty list and a cancel button.
                        btBtGetDevicesList.Text = "Cancel  Query  Device";
                        listViewBtDeviceWaitPair.Items.Clear();
                        toolTipBtGetDevicesList.SetToolTip(this.btBtGetDevicesList, "click to stop querying Bluetooth devices");
                        // A comma marks a reply carrying device fields. The text is wrapped again
                        // in the Rx prefix and the terminator so BluetoothTrim receives a whole
                        // line, and six field boxes are provided for its output.
                        if (lpTb_Table[0].Text.IndexOf(",") != -1)  
                        {
                            TextBox[] lpTb_Fields = new TextBox[6];
                            for (DoIdx = 0; DoIdx < 6; DoIdx++)
                            {
                                lpTb_Fields[DoIdx] = new TextBox();
                            }

                            BluetoothTrim(
                                lpStr_Table_Rx[0] +
                                lpTb_Table[0].Text +
                                lpStr_Table_Terminate[0],
                                lpStr_Table_Rx[0],
                                lpStr_Table_Terminate[0],
                                lpTb_Fields);    

                            // BtMacRecvRearrange gets the same box as source and target, so field
                            // 0 is rewritten in place. The added row text is then field 0, " : "
                            // and field 1, and that is the text the pair handler later reads.
                            BtMacRecvRearrange(
                                lpTb_Fields[0],
                                lpTb_Fields[0]);

                            listViewBtDeviceWaitPair.Items.Add(lpTb_Fields[0].Text + " : " + lpTb_Fields[1].Text);
                        }
                    }
                }
                else if (btBtGetDevicesList.Text == "Cancel  Query  Device")
                {
                    // The caption is reset inside Cancel_Query_Bluetooth_devices, so the next
                    // click queries again.
                    Cancel_Query_Bluetooth_devices();

                }
            }
            catch (System.IndexOutOfRangeException ex) { }

            #endregion


        }
        private void btGetOperatorList_Click(object sender, EventArgs e)
        {
            GsmOperatorList();
        }

        /// <summary>
        /// Sends the inquiry cancel command with no reply capture. The caption and tooltip go back
        /// to query mode whatever CmdProcess returned, because iResult is never read.
        /// </summary>
        private void Cancel_Query_Bluetooth_devices()
        {
            string[] lpStr_Table_Tx = new string[1];
            lpStr_Table_Tx[0] =
                s_AT + 
                s_EBTINQC + 
                s_CarriageReturn;

            string[] lpStr_Table_Compare = new string[1];
            lpStr_Table_Compare[0] = s_Terminate3;



            int iResult = CmdProcess(g_iSerialCurrentNum, 10, lpStr_Table_Tx, lpStr_Table_Compare, null, null, null);
            btBtGetDevicesList.Text = "Get  Device  List";
            toolTipBtGetDevicesList.SetToolTip(this.btBtGetDevicesList, "click to query Bluetooth devices");

        }

        /// <summary>
        /// Sends the local name command with the text of tbBtDevLocalName joined into it as is,
        /// with no quoting or checking.
        /// </summary>
        private void btBtSetDevLocalName_Click(object sender, EventArgs e)
        {
            try
            {
                #region >>RUN EBTNAMAE

                string[] lpStr_Table_Tx = new string[1];
                lpStr_Table_Tx[0] =
                    s_AT +
                    s_EBTNAME+
                    "="+
                    tbBtDevLocalName.Text + 
                    s_CarriageReturn;

                string[] lpStr_Table_Compare = new string[1];
                lpStr_Table_Compare[0] = s_Terminate3;


                #endregion

                // A running inquiry is cancelled first, after the warning is dismissed, so the
                // name command is never sent while the button is in cancel mode.
                if (btBtGetDevicesList.Text == "Cancel  Query  Device")
                {

                    MessageBox.Show("Please Stop Quering Bluetooth devices","Warning");
                    Cancel_Query_Bluetooth_devices();
                }

                // While g_iBtPairTout100ms is non-zero the command is not sent. The same guard
                // blocks the device query and both right-click menus.
                if (g_iBtPairTout100ms != 0)
                {
                    MessageBox.Show("Please wait for remote response", "Warning");
                }
                else
                {
                    int iResult = CmdProcess(g_iSerialCurrentNum, 10, lpStr_Table_Tx, lpStr_Table_Compare, null, null, null);

                    // The Bluetooth status is refreshed after the send whatever iResult holds.
                    BluetoothActiveStatus(false);

                }
            }
            catch (System.IndexOutOfRangeException ex) { }


        }

        /// <summary>
        /// Starts or cancels the device query through BtDeviceList, unless g_iBtPairTout100ms is
        /// non-zero.
        /// </summary>
        private void btBtGetDevicesList_Click(object sender, EventArgs e)
        {
            if (g_iBtPairTout100ms != 0)
            {

                MessageBox.Show("Please wait for remote response", "Warning");

            }
            else
            {
                BtDeviceList();
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On a right click over a row of listViewBtDeviceWaitDelete, it opens contextMenuStrip3
        /// and saves the row text in s_listItemBtDeviceDelete. The delete, HFP and SPP menu items
        /// read that text. The menu does not block, so the field is set before any item can be
        /// chosen.
        /// </summary>
        private void ListView_BtDeviceDelete_Click(object sender, MouseEventArgs e)
        {
            ListViewItem clickItem = null;

            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (g_iBtPairTout100ms != 0)
                    {
                        MessageBox.Show("Please wait for remote response", "Warning");

                    }
                    else
                    {
                        // GetItemAt returns null over empty space, and then no menu opens and the
                        // saved text keeps its old value.
                        clickItem = listViewBtDeviceWaitDelete.GetItemAt(e.X, e.Y);

                        if (clickItem != null)
                        {
                            Point p = e.Location;
                            contextMenuStrip3.Show(listViewBtDeviceWaitDelete, p);
                            s_listItemBtDeviceDelete = clickItem.Text;  

                        }
                    }
                }
            }
            catch (System.IndexOutOfRangeException ex) { }


        }

        /// <summary>
        /// On a right click over a row of listViewBtDeviceWaitPair, it opens contextMenuStrip2 and
        /// passes the row's text to BtMacSendRearrange. That text is the "field0 : field1" string
        /// built in BtDeviceList.
        /// </summary>
        private void ListView_BtDevicePair_Click(object sender, MouseEventArgs e)
        {
            ListViewItem clickItem = null;

            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (g_iBtPairTout100ms != 0)
                    {
                        MessageBox.Show("Please wait for remote response", "Warning");

                    }
                    else
                    {
                        clickItem = listViewBtDeviceWaitPair.GetItemAt(e.X, e.Y);

                        if (clickItem != null)
                        {
                            Point p = e.Location;
                            contextMenuStrip2.Show(listViewBtDeviceWaitPair, p);
                            BtMacSendRearrange(clickItem.Text);

                        }
                    }


                }
            }
            catch (System.IndexOutOfRangeException ex) { }

        }

        /// <summary>
        /// Builds the pair command from s_listItemBtDevicePair as it stands when the item is
        /// clicked, with a fixed trailing argument 5. Any running inquiry is cancelled first, then
        /// the command is sent with 0 as the second argument, and the result is not read.
        /// </summary>
        private void ContextMenuItem_BtDevicePair_Click(object sender, EventArgs e)
        {
            #region >> RUN EBTPAR

            string[] lpStr_Table_Tx = new string[1];
            lpStr_Table_Tx[0] =
                s_AT + 
                s_EBTPAIR + 
                s_Equals + 
                s_listItemBtDevicePair + 
                s_Comma +
                "5" + 
                s_CarriageReturn;

            string[] lpStr_Table_Compare = new string[1];
            lpStr_Table_Compare[0] = s_Terminate3;


            #endregion


            #region >> RUN CMD PROCESS

            try
            {

                Cancel_Query_Bluetooth_devices();

                int iResult = CmdProcess(g_iSerialCurrentNum, 0, lpStr_Table_Tx, lpStr_Table_Compare, null, null, null);
            }
            catch (System.IndexOutOfRangeException ex) { }
            #endregion


        }

        /// <summary>
        /// BtMacCompare receives the saved row text inside a TextBox and returns a row index of
        /// listViewBtDeviceWaitDelete. When it returns -1 the list is left unchanged.
        /// </summary>
        private void ContextMenuItem_BtDeviceDelete_Click(object sender, EventArgs e)
        {
            #region>>temp save BtMacNum
            TextBox tbExchange = null;
            tbExchange = new TextBox();
            
            
            tbExchange.Text = s_listItemBtDeviceDelete;
            int iResult=BtMacCompare(tbExchange);
            #endregion
            #region>>delete from waitDevicesPair
            
            if (-1 != iResult)
            {
                listViewBtDeviceWaitDelete.Items.RemoveAt(iResult);
            }
            #endregion

        }



        /// <summary>
        /// Passes the saved row text to BtMacSendRearrange, then builds a connect command from
        /// s_listItemBtDevicePair with fixed fields 1, 4383 and 1. On success the matching row gets
        /// "4383" as a new subitem, and each further success appends another one.
        /// </summary>
        private void ContextMenuItem_BtConnectHfp_Click(object sender, EventArgs e)
        {
            

            #region>> HFP

            #region >> Run ebtconn hfp
            
            TextBox tbExchange = null;
            tbExchange = new TextBox();

            BtMacSendRearrange(s_listItemBtDeviceDelete);

            string[] lpStr_Table_Tx = new string[1];
            lpStr_Table_Tx[0] =
                s_AT + 
                s_EBTCONN + 
                s_Equals + 
                "1" + 
                s_Comma +
                s_listItemBtDevicePair + 
                s_Comma+
                "4383" + 
                s_Comma+
                "1"  +
                s_CarriageReturn;

            string[] lpStr_Table_Compare = new string[1];
            lpStr_Table_Compare[0] = s_Terminate3;
            
            

            int iResult = CmdProcess(g_iSerialCurrentNum, 0, lpStr_Table_Tx, lpStr_Table_Compare, null, null, null);
            if (iResult == lpStr_Table_Tx.Length)
            {
                tbExchange.Text = s_listItemBtDeviceDelete;
                iResult=BtMacCompare(tbExchange);

                if (-1 != iResult)
                {
                    listViewBtDeviceWaitDelete.Items[iResult].SubItems.Add("4383");
                }
            }
            #endregion

            #endregion
        }

        /// <summary>
        /// Follows the same steps as the HFP handler, but uses 4353, a trailing 0 and 50 as the
        /// second argument.
        /// </summary>
        private void ContextMenuItem_BtConnectSpp_Click(object sender, EventArgs e)
        {
            #region>> SPP

            #region >> Run ebtconn spp
            
            TextBox tbExchange = null;
            tbExchange = new TextBox();

            BtMacSendRearrange(s_listItemBtDeviceDelete);

            string[] lpStr_Table_Tx = new string[1];
            lpStr_Table_Tx[0] =
                s_AT + 
                s_EBTCONN + 
                s_Equals + 
                "1" + 
                s_Comma +
                s_listItemBtDevicePair + 
                s_Comma+
                "4353" + 
                s_Comma+
                "0"  +
                s_CarriageReturn;

            string[] lpStr_Table_Compare = new string[1];
            lpStr_Table_Compare[0] = s_Terminate3;
            
            

            int iResult = CmdProcess(g_iSerialCurrentNum, 50, lpStr_Table_Tx, lpStr_Table_Compare, null, null, null);
            if (iResult == lpStr_Table_Tx.Length)
            {
                tbExchange.Text = s_listItemBtDeviceDelete;
                iResult=BtMacCompare(tbExchange);

                if (-1 != iResult)
                {
                    listViewBtDeviceWaitDelete.Items[iResult].SubItems.Add("4353");
                }
            }
            #endregion

            #endregion
        }

        /// <summary>
        /// Hides every tab control and switches every page off, then shows only the page group for
        /// the node under the cursor. The node is found from Control.MousePosition converted to
        /// tree coordinates, not from the event arguments.
        /// </summary>
        private void SerialTreeView_MouseClick(object sender, MouseEventArgs e)
        {
            int i=0;

            TreeNode NewSelected = null;

            try
            {
                Point ClickPoint = Control.MousePosition;
                Point OrigPoint = SerialTreeView.PointToClient(ClickPoint);
                NewSelected = SerialTreeView.GetNodeAt(OrigPoint);
                if (NewSelected != null)
                {
                    this.tcSerialInformation.Visible = false;
                    this.tcSerialSetting.Visible = false;
                    this.tcDeviceInfo.Visible = false;
                    this.tcBluetooth.Visible = false;
                    this.tcGPRS.Visible = false;
                    this.tcGSM.Visible = false;
                    this.tcGPS.Visible = false;
                    

                    //按照serial总数目个数遍历,关闭所有TabPage显示
                    for (i = 0; i < g_iSerialTotalNum; i++)
                    {
                        Switch_TpSerialSetting(i, 0, -1, false);
                    }


                    //关闭所有amodule子节点的页面显示
                    Switch_TpModule(0, -1, false);
                    Switch_gbGprs(0, -1, false);
                    Switch_TpGSM(0, -1, false);
                    Switch_TpGSM_OpList(0, -1, false);
                    Switch_TpCallDial(0, -1, false);
                    Switch_TpCallDialWait(0, -1, false);
                    Switch_TpMessage(0, -1, false);
                    Switch_TpAnswer(0, -1, false);
                    Switch_TpGpsPosition(0, -1, false);
                    Switch_TpGpsSatellites(0, -1, false, false);
                    Switch_TpGprsSntp(0, -1, false);
                    Switch_TpBtManage(0, -1, false);


                    // The top serial node shows only the serial information pages and skips the
                    // per-node loop.
                    if (NewSelected.Name == treeNodeSerialTop.Name)
                    {
                        //开启所有串口终端显示信息的页面
                        this.tcSerialInformation.Visible = true;

                    }
                    else
                    {
                        
                        // The module, GPRS, GSM, GPS and Bluetooth branches sit inside the serial
                        // loop and run on every pass that does not match a serial node. With three
                        // ports, a module click runs Switch_TpModule and GpsActiveStatus three
                        // times. With g_iSerialTotalNum of 0, a non-top node shows nothing.
                        for (i = 0; i < g_iSerialTotalNum; i++)
                        {
                            #region >> SERIALS
                            // Selecting a serial node sets g_iSerialCurrentNum, the port index
                            // that every CmdProcess call in this file uses.
                            if (treeArraySerialNode[i] != null && treeArraySerialNode[i].Name==NewSelected.Name)
                            {       
                                
                                //显示选中的串口配置页面
                                this.tcSerialSetting.Visible = true;

                                //串口配置界面按钮响应需要获取当前处于选中状态的树节点的下表 
                                g_iSerialCurrentNum = i;

                                //  
                                //配置界面隐藏打开按钮，显示关闭按钮
                                //  
                                Switch_TpSerialSetting(i, 1, -1, false);   
                            }
                            #endregion
                            #region >> MODULE
                            else if (treeModuleNode != null && treeModuleNode.Name==NewSelected.Name)
                            {
                                //显示GoTabPage下面的Module页
                                this.tcDeviceInfo.SelectedIndex = 0;
                                // The first tab is selected before the control is shown, so a
                                // module click always opens on page 0.
                                this.tcDeviceInfo.Visible = true;
                                Switch_TpModule(1, -1, false);
                                GpsActiveStatus();
                            }
                            #endregion
                            #region >> GPRS
                            else if (treeGPRSNode != null && treeGPRSNode.Name==NewSelected.Name)
                            {
                                Switch_TpGprsSntp(1, -1, false);

                                //显示GprsSntpPage
                                this.tcGPRS.Visible = true;
                            }
                            #endregion
                            #region >> GSM
                            else if (treeGSMNode != null && treeGSMNode.Name==NewSelected.Name)
                            {
                                //GSM节点Dial页面的显示
                                Switch_TpCallDial(1, -1, false);

                                //GSM节点Answer页面的显示
                                Switch_TpCallDialWait(1, -1, false);

                                //GSM节点Message页面
                                Switch_TpMessage(1, -1, false);

                                //嵌套在BtManage中的Answer
                                Switch_TpAnswer(0, -1, false);

                                //显示TpGSm中的GSM节点所涉及的所有GUI，Dial，DialWait，Message要显示初始化页面
                                this.tcGSM.Visible = true;
                            }
                            #endregion
                            #region >> GPS
                            else if (treeGPSNode != null && treeGPSNode.Name==NewSelected.Name)
                            {
                                //显示TpGPS页面中的GPS大类GUI，禁能所有
                                Switch_TpGpsPosition(1, -1, false);
                                Switch_TpGpsSatellites(1, -1, false, false);

                                this.tcGPS.Visible = true;
                            }
                            #endregion
                            #region >> BT
                            else if (treeBTNode != null && treeBTNode.Name==NewSelected.Name)
                            {
                                // The Bluetooth status is refreshed before the page is switched on
                                // and shown.
                                BluetoothActiveStatus(false);

                                //necessary部分禁能关闭BT按键，使能搜索按键,显示TpBT中的BT节点所涉及的所有GUI
                                Switch_TpBtManage(1, -1, false);

                                this.tcBluetooth.Visible = true;
                            }
                            #endregion
                        }
                        //adding right click responser
                        if (e.Button == MouseButtons.Right && NewSelected.Name == treeArraySerialNode[g_iSerialCurrentNum].Text)
                        {

                                // This is reached on a right click whose node Name equals the Text
                                // of the current serial node. The search item is enabled only when
                                // the open button's Name is "Close" and disabled when it is
                                // "Open". Any other Name leaves it as it was.
                                if (btArrayOpen[g_iSerialCurrentNum].Name == "Open")
                                {
                                    ContextMenuItem_SearchModule.Enabled = false;
                                }
                                else if (btArrayOpen[g_iSerialCurrentNum].Name == "Close")
                                {
                                    ContextMenuItem_SearchModule.Enabled = true;

                                }

                            

                        }

                    }
                }
            }
            catch (System.IndexOutOfRangeException ex) { }

        }

        /// <summary>
        /// Switches every page on, except the nested answer page, which is switched off. It then
        /// acts on whichever tab header contains the click point.
        /// </summary>
        private void tcDeviceInfo_MouseClick(object sender, MouseEventArgs e)
        {


        try
            {
                Rectangle GsmOperatorRectangle = new Rectangle();
                

                Switch_TpModule(1, -1, false);
                Switch_gbGprs(1, -1, false);
                Switch_TpGSM(1, -1, false);
                Switch_TpGSM_OpList(1, -1, false);
                Switch_TpCallDial(1, -1, false);
                Switch_TpCallDialWait(1, -1, false);
                Switch_TpMessage(1, -1, false);
                Switch_TpAnswer(0, -1, false);
                Switch_TpGpsPosition(1, -1, false);
                Switch_TpGpsSatellites(1, -1, false,false);
                Switch_TpGprsSntp(1, -1, false);
                Switch_TpBtManage(1, -1, false);


                // Only the first seven characters of the module node text are compared. A module
                // whose text starts with that fixed prefix never refreshes GSM data from a tab
                // click.
                if (string.Compare(treeModuleNode.Text, 0, "GB-1916", 0, 7) != 0)
                {
                    //判断点击GSM选项
                    GsmOperatorRectangle = tcDeviceInfo.GetTabRect(tpGSM.TabIndex);
                    // GetTabRect is given the page's TabIndex, so the right header is found only
                    // while that value equals the page's position in the tab control.
                    if (GsmOperatorRectangle.Contains(e.Location))
                    {
                        //Operator List Detect
                        GsmOperatorRegister();
                        Switch_gbGprs(1, -1, false);
                        Switch_TpGSM(1, -1, false);
                        // These three pages are switched on again because GsmOperatorRegister
                        // calls Switch_TpGSM with other arguments at its start.
                        Switch_TpGSM_OpList(1, -1, false);
                    }


                }
                //判断点击Module选项
                GsmOperatorRectangle = tcDeviceInfo.GetTabRect(tpModule.TabIndex);
                // A click on the module header searches for the module on the current port, then
                // refreshes the GPS status.
                if (GsmOperatorRectangle.Contains(e.Location))
                {
                    SearchModule(g_iSerialCurrentNum,0);

                    GpsActiveStatus();
                }


            }
            catch (System.IndexOutOfRangeException ex) { }

        }
        /// <summary>
        /// One handler serves every dial key and appends the clicked button's caption to the number
        /// box. The cast to Button sits outside the try, so a sender of any other type throws
        /// InvalidCastException here.
        /// </summary>
        private void btCallNumber_Click(object sender, EventArgs e)
        {
            Button btCaller = null;

            btCaller = (Button)sender;

		    try
		    {
		        tbCallNumber.Text = tbCallNumber.Text+ btCaller.Text ;
		    }
		    catch (System.IndexOutOfRangeException ex) { }
        
		}

        #endregion
    }

}
