/*
 * Handles the Bluetooth and GPS side of the form. Text received from the module is cut into
 * comma-separated fields, and each Bluetooth notification type updates the pairing lists and may
 * answer the module with an AT command sent through CmdProcess. BluetoothTrim extracts the fields
 * into scratch text boxes, Trim_Invalid cuts a trailing line ending off the last one, and parseBT
 * dispatches on the prefix it was given. BluetoothOnOff and BluetoothActiveStatus drive power and
 * the tree node, and both use the exact caption of btBluetoothOpen as the on/off state, so any
 * caption change must be made in both. parseGNRMC decodes an RMC field array through raw pointers
 * into a time-zone-shifted local date and time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;          //debug  
using Advantech.Common;

namespace MT2503
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Parses one Bluetooth notification from sInput, picked out by the prefix
        /// s_IndexOfByteFirst (a notification name plus colon). It returns the number of comma
        /// fields found. It returns 0 if the prefix is absent, if the slice is invalid, or if more
        /// than ten fields arrive, because the tenth-plus field throws inside BluetoothTrim before
        /// iByte is assigned. Each branch below compares the prefix exactly, so a prefix not listed
        /// still returns its field count but changes nothing.
        /// </summary>
        private int parseBT(string sInput, string s_IndexOfByteFirst)
        {
            TextBox[] tbArrayField;
            int iField = 0;
            byte[] array = null;
            tbArrayField = null;
            int iByte;
            UTF8Encoding utf8 = null;
            int i_DataValue;
            int i_AddrCompare;
            string[] sArrayEBTPAIRCNF1 = null, sArrayEBTPAIRCNF2 = null;
            string[] sArrayConnConfirm_Reject1 = null, sArrayConnConfirm_Reject2 = null;
            string[] sArrayConnConfirm_Accept1 = null, sArrayConnConfirm_Accept2 = null;
            string[] sArrayEBTCONN1 = null, sArrayEBTCONN2 = null;

            iByte = 0;
            array = new byte[1024];
            tbArrayField = new TextBox[10];

            utf8 = new UTF8Encoding();

            try
            {
                // Ten throwaway TextBox objects serve as string slots. BluetoothTrim writes field
                // n into slot n without a bounds check of its own, and slot 9 is also reused below
                // as scratch for a rearranged address or a saved row text.
                iField = 0;
                while (iField < 10)
                {
                    tbArrayField[iField] = new TextBox();
                    iField++;
                }
                if (sInput.IndexOf(s_IndexOfByteFirst) != -1)
                {
                    // The slice runs from the end of the first prefix to the last CR LF in the
                    // input. When several notification lines arrive together, the later lines
                    // therefore end up inside the fields, which the inquiry branch relies on.
                    iByte = BluetoothTrim(sInput, s_IndexOfByteFirst, s_CarriageReturn + s_LineFeed, tbArrayField);
                    if (iByte > 0)
                    {
                        // If further lines follow the notification, the last field holds its
                        // value, a CR LF and more text. Trim_Invalid keeps only the part before
                        // the first CR LF, so 'b\r\nxyz' becomes 'b'.
                        Trim_Invalid(tbArrayField[iByte - 1], s_CarriageReturn + s_LineFeed);
                        // Inquiry lines are listed as 'field0 : field1'. When two lines arrive in
                        // one input, the second line's prefix sits inside field 1. For example,
                        // 'P:A1,N1\r\nP:A2,N2\r\n' gives fields A1, 'N1\r\nP:A2' and N2. The
                        // second line's first value is then taken as the 12 characters after that
                        // inner prefix, and field 1 is cut back to what precedes it.
                        if (s_IndexOfByteFirst == s_EBTINQ + s_Colon)
                        {
                            BtMacRecvRearrange(tbArrayField[0], tbArrayField[0]);
                            i_DataValue = tbArrayField[1].Text.IndexOf(s_IndexOfByteFirst);
                            if (i_DataValue != -1)
                            {
                                System.Array.Clear(array, 0, array.Length);
                                array = utf8.GetBytes(tbArrayField[1].Text);
                                // GetString reads exactly 12 bytes after the inner prefix. If
                                // fewer remain, it throws ArgumentOutOfRangeException, which the
                                // outer catch swallows, so neither line is listed but the field
                                // count is still returned.
                                tbArrayField[3].Text = utf8.GetString(array, i_DataValue + s_IndexOfByteFirst.Length, 12);
                                tbArrayField[1].Text = utf8.GetString(array, 0, i_DataValue);

                                BtMacRecvRearrange(tbArrayField[3], tbArrayField[3]);

                                // The second line is listed first, as 'field3 : field2'.
                                listViewBtDeviceWaitPair.Items.Add(tbArrayField[3].Text + " : " + tbArrayField[2].Text);
                            }
                            // This runs whether or not a second line was found, and lists the
                            // first line's values.
                            listViewBtDeviceWaitPair.Items.Add(tbArrayField[0].Text + " : " + tbArrayField[1].Text);
                        }
                        // This notification only restores the query button's caption and tooltip;
                        // its fields are not read.
                        if (s_IndexOfByteFirst == s_EBTIND + s_Colon)
                        {
                            btBtGetDevicesList.Text = "Get  Device  List";
                            toolTipBtGetDevicesList.SetToolTip(btBtGetDevicesList, "click to query Bluetooth devices");
                        }
                        // For a pair result, field 2 is rearranged and matched against
                        // listViewBtDeviceWaitDelete, and field 0 decides the action.
                        // g_iBtPairTout100ms is cleared on every such line; it is the counterpart
                        // of the 300 set when a pairing request is accepted.
                        if (s_IndexOfByteFirst == s_EBTPAIRRES + s_Colon)
                        {
                            BtMacRecvRearrange(tbArrayField[2], tbArrayField[2]);
                            g_iBtPairTout100ms = 0;
                            /* pair remote device */
                            if ("0" == tbArrayField[0].Text)
                            {
                                // Result '0' drops the device from listViewBtDeviceWaitDelete if
                                // BtMacCompare finds it. BtMacCompare returns the row index, or -1
                                // when the device is absent.
                                i_AddrCompare = BtMacCompare(tbArrayField[2]);
                                if (-1 != i_AddrCompare)
                                {
                                    listViewBtDeviceWaitDelete.Items.RemoveAt(i_AddrCompare);
                                }
                            }
                            else
                            {
                                // For any other result, a device not yet listed is added and the
                                // module is answered with EBTPAIRCNF=1. A device already listed is
                                // left alone, and no answer is sent for it.
                                if (-1 == BtMacCompare(tbArrayField[2]))
                                {
                                    /* pair remote device, so Access Request */
                                    listViewBtDeviceWaitDelete.Items.Add(tbArrayField[2].Text);

                                    // This call passes null for the last three CmdProcess
                                    // arguments. In contrast, BluetoothActiveStatus passes a reply
                                    // prefix, a reply terminator and a target TextBox in those
                                    // positions.
                                    sArrayEBTPAIRCNF1 = new string[1];
                                    sArrayEBTPAIRCNF1[0] = s_AT + s_EBTPAIRCNF + s_Equals + "1" + s_CarriageReturn;
                                    sArrayEBTPAIRCNF2 = new string[1];
                                    sArrayEBTPAIRCNF2[0] = s_Terminate3;
                                    i_DataValue = CmdProcess(g_iSerialCurrentNum, 0,
                                        sArrayEBTPAIRCNF1, sArrayEBTPAIRCNF2,
                                        null,
                                        null,
                                        null);
                                }
                            }
                        }
                        if (s_IndexOfByteFirst == s_EBTPAIR + s_Colon)
                        {
                            // MessageBox.Show is modal, so parsing of this line waits until the
                            // user answers. Either answer quotes field 3 into the EBTPAIRCNF
                            // reply.
                            if (DialogResult.Yes == MessageBox.Show("Do you want to accept connection ?", "Question", MessageBoxButtons.YesNo))
                            {
                                //remove the device from the pair list
                                BtMacRecvRearrange(tbArrayField[0], tbArrayField[0]);
                                // Any existing row for the same rearranged address is removed
                                // first, so the device appears only once after being re-added as
                                // 'field0 : field1 : field3'.
                                i_AddrCompare = BtMacCompare(tbArrayField[0]);
                                if (-1 != i_AddrCompare)
                                {
                                    listViewBtDeviceWaitDelete.Items.RemoveAt(i_AddrCompare);
                                }
                                //insert the new device into the pair list
                                listViewBtDeviceWaitDelete.Items.Add(tbArrayField[0].Text + " : " + tbArrayField[1].Text + " : " + tbArrayField[3].Text);
                                sArrayConnConfirm_Accept1 = new string[1];
                                // The accept reply sends flag 1 followed by field 3 in quotes. The
                                // reject branch builds the same string with flag 0.
                                sArrayConnConfirm_Accept1[0] = s_AT + s_EBTPAIRCNF + s_Equals + "1" + s_Comma + s_Quotes + tbArrayField[3].Text + s_Quotes + s_CarriageReturn;
                                sArrayConnConfirm_Accept2 = new string[1];
                                sArrayConnConfirm_Accept2[0] = s_Terminate3;
                                i_DataValue = CmdProcess(g_iSerialCurrentNum, 0,
                                    sArrayConnConfirm_Accept1, sArrayConnConfirm_Accept2,
                                    null,
                                    null,
                                    null);
                                // This is set only after the accept has been sent. It is cleared
                                // again when a pair-result line arrives.
                                g_iBtPairTout100ms = 300;
                            }
                            else
                            {
                                // On reject, field 0 is not rearranged and the lists are
                                // untouched; only the refusal goes to the module.
                                sArrayConnConfirm_Reject1 = new string[1];
                                sArrayConnConfirm_Reject1[0] = s_AT + s_EBTPAIRCNF + s_Equals + "0" + s_Comma + s_Quotes + tbArrayField[3].Text + s_Quotes + s_CarriageReturn;
                                sArrayConnConfirm_Reject2 = new string[1];
                                sArrayConnConfirm_Reject2[0] = s_Terminate3;
                                i_DataValue = CmdProcess(g_iSerialCurrentNum, 0,
                                    sArrayConnConfirm_Reject1, sArrayConnConfirm_Reject2,
                                    null,
                                    null,
                                    null);
                            }
                        }
                        if (s_IndexOfByteFirst == s_EBTPRFAU + s_Colon)
                        {
                            // Field 1 is rearranged into slot 9 for the lookup, so field 1 keeps
                            // its received form, which is the form that goes into the EBTCONN
                            // command. Nothing is appended or sent when no row matches.
                            BtMacRecvRearrange(tbArrayField[1], tbArrayField[9]);
                            i_AddrCompare = BtMacCompare(tbArrayField[9]);
                            if (-1 != i_AddrCompare)
                            {
                                // Field 0 becomes an extra subitem of the matched row.
                                listViewBtDeviceWaitDelete.Items[i_AddrCompare].SubItems.Add(tbArrayField[0].Text);

                                sArrayEBTCONN1 = new string[1];
                                // Unlike the EBTPAIRCNF replies, field 1 is inserted here without
                                // quotes, between the fixed values 1, 4353 and 1.
                                sArrayEBTCONN1[0] = s_AT + s_EBTCONN + s_Equals + "1" + s_Comma + tbArrayField[1].Text + s_Comma + "4353" + s_Comma + "1" + s_CarriageReturn;
                                sArrayEBTCONN2 = new string[1];
                                sArrayEBTCONN2[0] = s_Terminate3;
                                i_DataValue = CmdProcess(g_iSerialCurrentNum, 0,
                                        sArrayEBTCONN1, sArrayEBTCONN2,
                                        null,
                                        null,
                                        null);
                            }
                        }
                        if (s_IndexOfByteFirst == s_EBTDISC + s_Colon)
                        {
                            // On disconnect, the matched row is removed and re-added from its Text
                            // alone. Items.Add(string) creates a new item, so subitems such as the
                            // one added in the EBTPRFAU branch are dropped, and the row moves to
                            // the end of the list.
                            BtMacRecvRearrange(tbArrayField[1], tbArrayField[1]);
                            i_AddrCompare = BtMacCompare(tbArrayField[1]);
                            if (-1 != i_AddrCompare)
                            {
                                tbArrayField[9].Text = listViewBtDeviceWaitDelete.Items[i_AddrCompare].Text;
                                listViewBtDeviceWaitDelete.Items.RemoveAt(i_AddrCompare);
                                listViewBtDeviceWaitDelete.Items.Add(tbArrayField[9].Text);
                            }
                        }
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            // iByte is the field count from BluetoothTrim. It is 0 when the prefix was missing or
            // when an exception escaped BluetoothTrim.
            return iByte;
        }

        /// <summary>
        /// Copies the comma-separated fields between the end of the first s_IndexOfByteFirst and
        /// the last s_IndexOfByteLast into tb_ArrayRecv, in order, and returns how many were
        /// written. For example, 'P:a,b,c\r\n' with prefix 'P:' and terminator CR LF yields a, b
        /// and c and returns 3. tb_ArrayRecv must have a slot per field: an extra field throws
        /// IndexOutOfRangeException, which is not caught here and reaches the caller.
        /// </summary>
        private int BluetoothTrim(string sRecv, string s_IndexOfByteFirst, string s_IndexOfByteLast, TextBox[] tb_ArrayRecv)
        {
            byte[] array = null;
            int iIndexOfByteFirst;
            int iIndexOfByteLast;
            string[] sResultBt;
            IEnumerator iterator;
            UTF8Encoding utf8 = null;
            string sSplitString = null;
            sResultBt = null;
            iterator = null;
            int iIndex_array = 0;
            string s_Hold = null;
            array = new byte[1024];      
            utf8 = new UTF8Encoding();
            try
            {
                System.Array.Clear(array, 0, array.Length);
                array = utf8.GetBytes(sRecv);
                iIndexOfByteFirst = sRecv.IndexOf(s_IndexOfByteFirst);
                // If the prefix is absent, or no terminator appears anywhere, nothing is written
                // and 0 is returned.
                if (iIndexOfByteFirst != -1)
                {
                    // LastIndexOf is used, so the slice runs to the final terminator in the input,
                    // not to the one ending the first line.
                    iIndexOfByteLast = sRecv.LastIndexOf(s_IndexOfByteLast);
                    if (iIndexOfByteLast != -1)
                    {
                        // When the last terminator lies before the end of the prefix, the count is
                        // negative. GetString then throws ArgumentOutOfRangeException, which is
                        // handled below with nothing written.
                        sSplitString = utf8.GetString(array, iIndexOfByteFirst + s_IndexOfByteFirst.Length, iIndexOfByteLast - (iIndexOfByteFirst + s_IndexOfByteFirst.Length));
                        sResultBt = null;
                        // Split keeps empty pieces, so 'a,,b' gives three fields with an empty
                        // middle one. A slice with no comma gives a single field.
                        sResultBt = sSplitString.Split(',');
                        try
                        {
                            iIndex_array = 0;
                            iterator = sResultBt.GetEnumerator();
                            // Pieces are copied by position. iIndex_array ends equal to the number
                            // of pieces written.
                            while (iterator.MoveNext())
                            {
                                s_Hold = (string)iterator.Current;
                                tb_ArrayRecv[iIndex_array].Text = sResultBt[iIndex_array];
                                iIndex_array += 1;
                            }
                        }
                        catch (NullReferenceException)
                        {
                        }
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // A bad slice re-enables timerSerial, and the method returns 0 because no field
                // was copied yet.
                timerSerial.Enabled = true;
            }
            return iIndex_array;
        }

        /// <summary>
        /// Cuts tbTrim.Text at the first occurrence of s_IndexOfByteTrim, dropping the marker and
        /// everything after it. With CR LF as the marker, 'b\r\nxyz' becomes 'b'. Text without the
        /// marker is left unchanged.
        /// </summary>
        private void Trim_Invalid(TextBox tbTrim, string s_IndexOfByteTrim)
        {
            byte[] array = null;
            UTF8Encoding utf8 = null;
            array = new byte[256];
            utf8 = new UTF8Encoding();
            int iData = tbTrim.Text.IndexOf(s_IndexOfByteTrim);
            if (iData != -1)
            {
                System.Array.Clear(array, 0, array.Length);
                array = utf8.GetBytes(tbTrim.Text);                 
                tbTrim.Text = string.Empty;                   
                tbTrim.Text = utf8.GetString(array, 0, iData);              
            }
        }
        //update bluetooth treenode status
        private void BluetoothActiveStatus(bool bProcessNode)
        {
            TextBox[] TextBoxArray;
            string[] sArrayCMD1 = null, sArrayCMD2 = null;
            string[] sArrayCMD3 = null, sArrayCMD4 = null;
            TextBoxArray = null;

            try
            {
                // The module is asked for its Bluetooth name, and the reply text after the EBTNAME
                // prefix is written into tbBtDevLocalName. Success of this query is taken as the
                // power state: CmdProcess returning the command count, 1, means Bluetooth is on.
                sArrayCMD1 = new string[1];
                sArrayCMD1[0] = s_AT + s_EBTNAME + "?" + s_CarriageReturn;
                sArrayCMD2 = new string[1];
                sArrayCMD2[0] = s_Terminate1;
                sArrayCMD3 = new string[1];
                sArrayCMD3[0] = s_EBTNAME + s_Colon;
                sArrayCMD4 = new string[1];
                sArrayCMD4[0] = s_Terminate1;
                TextBoxArray = new TextBox[1];
                TextBoxArray[0] = tbBtDevLocalName;
                int iStatus = CmdProcess(g_iSerialCurrentNum, 10,
                    sArrayCMD1, sArrayCMD2,
                    sArrayCMD3,
                    sArrayCMD4,
                    TextBoxArray);
                // With bProcessNode false, only the name is refreshed, and the tree node and
                // button keep their current look.
                if (bProcessNode)
                {
                    if (iStatus == sArrayCMD1.Length)
                    {
                        /* BT has been switched On */
                        if (treeBTNode != null)
                        {
                            // The old node is removed before a fresh 'BT' node is added, so
                            // repeated calls do not leave two BT nodes under treeModuleNode.
                            treeModuleNode.Nodes.Remove(treeBTNode);
                        }
                        treeBTNode = new TreeNode();
                        treeBTNode.Text = "BT";
                        treeBTNode.Name = "BT";
                        treeBTNode.ImageIndex = 9;             
                        treeBTNode.SelectedImageIndex = 9;    

                        // BeginUpdate and EndUpdate hold back redraws while the node is added and
                        // the module branch expanded.
                        SerialTreeView.BeginUpdate();               
                        treeModuleNode.Nodes.Add(treeBTNode);                 
                        treeModuleNode.Expand();                     
                        SerialTreeView.EndUpdate();

                        // These exact captions are the state that BluetoothOnOff tests, and they
                        // must match its string comparisons character for character, spaces and
                        // dot included.
                        btBluetoothOpen.Text = "ON      ●";
                        btBluetoothOpen.ForeColor = Color.Black;
                        btBluetoothOpen.TextAlign = ContentAlignment.MiddleRight;
                        btBluetoothOpen.BackColor = Color.Lime;
                        toolTipBluetoothOpen.SetToolTip(btBluetoothOpen, "click to destroy Bluetooth connection");
                        // Any running device query is cancelled once Bluetooth is found to be on.
                        Cancel_Query_Bluetooth_devices();
                    }
                    else
                    {
                        /* BT has been switched OFF */
                        if (treeBTNode != null)
                        {
                            // Any result other than 1, including a failed or unanswered name
                            // query, shows Bluetooth as off.
                            treeModuleNode.Nodes.Remove(treeBTNode);
                        }
                        btBluetoothOpen.Text = "●     OFF";
                        btBluetoothOpen.ForeColor = Color.DimGray;
                        btBluetoothOpen.TextAlign = ContentAlignment.MiddleLeft;
                        btBluetoothOpen.BackColor = Color.LightGray;
                        toolTipBluetoothOpen.SetToolTip(btBluetoothOpen, "click to establish Bluetooth connection");
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
        }
        //operate  bluetooth
        private void BluetoothOnOff()          
        {
            string[] CMDs;
            CMDs = null;
            int iStatus;
            TextBox[] TextBoxArray;
            TextBoxArray = null;
            string[] sArrayCMD4;
            string[] sArrayCMD5;
            sArrayCMD4 = null;
            sArrayCMD5 = null;
            string[] sArrayCMD6;
            string[] sArrayCMD7;
            sArrayCMD6 = null;
            sArrayCMD7 = null;
            string[] sArrayCMD1 = null, sArrayCMD2 = null, sArrayCMD3 = null;

            try
            {
                CMDs = new string[1];

                sArrayCMD1 = new string[1];
                sArrayCMD1[0] = s_Terminate3;
                // The current caption decides the direction. The OFF caption sends EBTPWR=1, and
                // the ON caption first cancels any device query and then sends EBTPWR=0.
                if (btBluetoothOpen.Text == "●     OFF")
                {
                    CMDs[0] = s_AT + s_EBTPWR + s_Equals + "1" + s_CarriageReturn;
                }
                else if (btBluetoothOpen.Text == "ON      ●")
                {
                    Cancel_Query_Bluetooth_devices();
                    CMDs[0] = s_AT + s_EBTPWR + s_Equals + "0" + s_CarriageReturn;
                }
                iStatus = CmdProcess(g_iSerialCurrentNum, 30,
                    CMDs, sArrayCMD1,
                    null,
                    null,
                    null);
                // Success means CmdProcess returned 1, the number of commands. The caption has not
                // changed since the command was chosen, so the matching branch below applies the
                // new state, and a failed command leaves the UI as it was.
                if (iStatus == CMDs.Length)
                {
                    if (btBluetoothOpen.Text == "●     OFF")
                    {
                        /* switched On */
                        if (treeBTNode != null)
                        {
                            // This is the same node rebuild as in BluetoothActiveStatus: remove
                            // the old node, then add a fresh 'BT' node with image 9.
                            treeModuleNode.Nodes.Remove(treeBTNode);
                        }
                        treeBTNode = new TreeNode();
                        treeBTNode.Text = "BT";
                        treeBTNode.Name = "BT";
                        treeBTNode.ImageIndex = 9;                 
                        treeBTNode.SelectedImageIndex = 9;        
                        SerialTreeView.BeginUpdate();                   
                        treeModuleNode.Nodes.Add(treeBTNode);             
                        treeModuleNode.Expand();                          
                        SerialTreeView.EndUpdate();
                        // The caption changes here, before the two follow-up commands, so the
                        // button shows ON even if they fail.
                        btBluetoothOpen.Text = "ON      ●";
                        btBluetoothOpen.ForeColor = Color.Black;
                        btBluetoothOpen.TextAlign = ContentAlignment.MiddleRight;
                        btBluetoothOpen.BackColor = Color.Lime;
                        toolTipBluetoothOpen.SetToolTip(btBluetoothOpen, "click to destroy Bluetooth connection");

                        sArrayCMD2 = new string[1];
                        // After power-on, EBTVISB=1,0 is sent, followed by a read of the local
                        // address.
                        sArrayCMD2[0] = s_AT + s_EBTVISB + s_Equals + "1" + s_Comma + "0" + s_CarriageReturn;
                        sArrayCMD3 = new string[1];
                        sArrayCMD3[0] = s_Terminate3;
                        iStatus = CmdProcess(g_iSerialCurrentNum, 10,
                            sArrayCMD2, sArrayCMD3,
                            null,
                            null,
                            null);
                        sArrayCMD4 = new string[1];
                        // The address query uses literal command and reply-prefix strings rather
                        // than s_ constants, and the reply lands in tbBtMacAddr.
                        sArrayCMD4[0] = "AT+EBTADDR?" + s_CarriageReturn;
                        sArrayCMD5 = new string[1];
                        sArrayCMD5[0] = s_Terminate3;
                        sArrayCMD6 = new string[1];
                        sArrayCMD6[0] = "+EBTADDR" + s_Colon;
                        sArrayCMD7 = new string[1];
                        sArrayCMD7[0] = s_Terminate3;
                        TextBoxArray = new TextBox[1];
                        TextBoxArray[0] = tbBtMacAddr;

                        iStatus = CmdProcess(g_iSerialCurrentNum, 10,
                            sArrayCMD4, sArrayCMD5,
                            sArrayCMD6,
                            sArrayCMD7,
                            TextBoxArray);
                        // Only a successful read, status 1, is passed through BtMacRecvRearrange,
                        // with the same TextBox as both arguments.
                        if (iStatus == sArrayCMD4.Length)
                        {
                            BtMacRecvRearrange(TextBoxArray[0], TextBoxArray[0]);
                        }
                    }
                    else if (btBluetoothOpen.Text == "ON      ●")
                    {
                        /*switched off*/
                        Switch_TpBtManage(-1, -1, true);
                        // Switch_TpBtManage(-1, -1, true) is called before the BT node is removed.
                        // treeBTNode keeps its reference, and the next power-on removes it again
                        // before replacing it.
                        if (treeBTNode != null)
                        {
                            treeModuleNode.Nodes.Remove(treeBTNode);
                        }
                        // The OFF caption is restored, and the next click reads it as the state to
                        // switch on from.
                        btBluetoothOpen.Text = "●     OFF";
                        btBluetoothOpen.ForeColor = Color.DimGray;
                        btBluetoothOpen.TextAlign = ContentAlignment.MiddleLeft;
                        btBluetoothOpen.BackColor = Color.LightGray;
                        toolTipBluetoothOpen.SetToolTip(btBluetoothOpen, "click to establish Bluetooth connection");
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
            };
        }

        private void btGpsOpen_Click(object sender, EventArgs e)
        {
            GpsOnOff();
        }

        private void btBluetoothOpen_Click(object sender, EventArgs e)
        {
            // Each click toggles from the current caption, so repeated clicks alternate power on
            // and off as long as each command succeeds.
            BluetoothOnOff();
        }

        /*gps nmea display*/
        private void btGpsNmeaOpen_Click(object sender, EventArgs e)
        {
            // The button's Name, not its caption, holds the NMEA display state, and it flips
            // between the _ON and _OFF values on each click. The image is swapped from the form's
            // resource set, and the tooltip names the next action. A Name other than those two
            // leaves everything unchanged.
            System.ComponentModel.ComponentResourceManager resources = null;
            resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            if (btGpsNmeaOpen.Name == "btGpsNmeaOpen_ON")
            {
                btGpsNmeaOpen.Name = "btGpsNmeaOpen_OFF";
                btGpsNmeaOpen.Image = (System.Drawing.Image)(resources.GetObject("pictureBox12.Image"));
                toolTipGpsNmeaOpen.SetToolTip(btGpsNmeaOpen, "click to display NMEA sentences");
            }
            else if (btGpsNmeaOpen.Name == "btGpsNmeaOpen_OFF")
            {
                btGpsNmeaOpen.Name = "btGpsNmeaOpen_ON";
                btGpsNmeaOpen.Image = (System.Drawing.Image)(resources.GetObject("pictureBox11.Image"));
                toolTipGpsNmeaOpen.SetToolTip(btGpsNmeaOpen, "click to hide NMEA sentences");
            }
        }
        /*array gps*/
        private void linkArrayGpsShowMap_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens Google Maps through Process.Start with s_linkArrayGpsShowMap as the query
                // text. If the shell cannot start a handler, the Win32Exception is caught and the
                // user is told.
                System.Diagnostics.Process.Start("https://maps.google.com/?q=" + s_linkArrayGpsShowMap);
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (System.ComponentModel.Win32Exception)
            {
                MessageBox.Show("Unable to open link that was clicked.");
            }
        }

        /// <summary>
        /// Decodes one RMC fix whose fields start at the time field, in the NMEA RMC order: time,
        /// status, latitude, N/S, longitude, E/W, speed in knots, true course and date. The results
        /// go into the GNSS_RMC at pGNRMC, while the MT2503_CFG at pMT2503 supplies the time zone
        /// and receives the status flags. Only iSegmet fields are visited, and nothing past index 8
        /// is read. Both pointers are dereferenced without checks, so they must reference live
        /// structs of those types for the whole call.
        /// </summary>
        private unsafe void parseGNRMC(string[] sArrayInput, int iSegmet, void* pGNRMC, void* pMT2503)
        {
            GNSS_RMC* pGpsRMC = (GNSS_RMC*)pGNRMC;
            float fDataValueTemp;
            int iDataValueTemp;
            int iLoop;
            MT2503_CFG* pMT25 = (MT2503_CFG*)pMT2503;

            try
            {
                // Convert.ToChar requires the status field to be a single character. Only 'A'
                // leads to decoding; any other value changes nothing but RMC_valid.
                pGpsRMC->RMC_valid = System.Convert.ToChar(sArrayInput[1]);
                if (pGpsRMC->RMC_valid == 'A')
                {
                    // A valid fix sets GPS_Tick and resets MT2503_DIFF_DAY to 0.
                    pMT25->GPS_Tick = true;
                    pMT25->MT2503_DIFF_DAY = 0;
                    // The loop runs in index order, which matters because the date case reads the
                    // hour decoded in case 0. With iSegmet below 9, the date and local hour are
                    // not updated. With iSegmet beyond the array length, IndexOutOfRangeException
                    // ends decoding, and earlier fields stay written.
                    for (iLoop = 0; iLoop < iSegmet; iLoop++)
                    {
                        switch (iLoop)
                        {
                            case 0:
                                // The hhmmss.ss time is read as a double and truncated. For
                                // example, '123519.00' gives 123519: hour 12, minute 35, second
                                // 19. Fractional seconds are dropped.
                                iDataValueTemp = (int)System.Convert.ToDouble(sArrayInput[iLoop]);
                                pMT25->GPS_RawTime = iDataValueTemp;
                                pGpsRMC->RMC_hh_BaseZone = (iDataValueTemp % 1000000) / 10000;
                                pGpsRMC->RMC_min_BaseZone = (iDataValueTemp % 10000) / 100;
                                pGpsRMC->RMC_sec_BaseZone = iDataValueTemp % 100;
                                // Local minutes and seconds copy the UTC ones because the zone
                                // shift below is in whole hours only.
                                pGpsRMC->RMC_sec_LocalZone = pGpsRMC->RMC_sec_BaseZone;
                                pGpsRMC->RMC_min_LocalZone = pGpsRMC->RMC_min_BaseZone;
                                break;
                            case 1:
                                break;
                            case 2:
                                // The ddmm.mmmm latitude is split into parts. '4807.038' gives
                                // degrees 48, whole minutes 7, and seconds as the minute fraction
                                // times 60, about 2.28. RMC_latitude_CAL becomes 48 + 7.038/60,
                                // about 48.1173 decimal degrees. The N/S hemisphere is stored
                                // separately from field 3 and is not applied to these values.
                                fDataValueTemp = (float)System.Convert.ToDouble(sArrayInput[iLoop]);
                                pGpsRMC->RMC_latitude = fDataValueTemp;
                                pGpsRMC->RMC_latitude_dd = (int)((fDataValueTemp) / 100);
                                pGpsRMC->RMC_latitude_mm = (int)(fDataValueTemp % 100f);
                                pGpsRMC->RMC_latitude_ss = (fDataValueTemp % 1f) * 60;
                                pGpsRMC->RMC_latitude_CAL = ((int)(fDataValueTemp / 100)) + (fDataValueTemp % 100f) / 60;
                                break;
                            case 3:
                                pGpsRMC->RMC_latitude_ns = System.Convert.ToChar(sArrayInput[iLoop]);
                                break;
                            case 4:
                                // The dddmm.mmmm longitude uses the same split. For example,
                                // '01131.000' gives 11 degrees, 31 minutes, 0 seconds and a CAL
                                // value of about 11.5167; E/W is kept separately.
                                fDataValueTemp = (float)System.Convert.ToDouble(sArrayInput[iLoop]);
                                pGpsRMC->RMC_longitude = fDataValueTemp;
                                pGpsRMC->RMC_longitude_dd = (int)((fDataValueTemp) / 100);
                                pGpsRMC->RMC_longitude_mm = (int)(fDataValueTemp % 100f);
                                pGpsRMC->RMC_longitude_ss = (fDataValueTemp % 1f) * 60;
                                pGpsRMC->RMC_longitude_CAL = ((int)(fDataValueTemp / 100)) + (fDataValueTemp % 100f) / 60;
                                break;
                            case 5:
                                pGpsRMC->RMC_longitude_ew = System.Convert.ToChar(sArrayInput[iLoop]);
                                break;
                            case 6:
                                // Speed stays in knots; no unit conversion happens here.
                                pGpsRMC->RMC_speed_knots = (float)System.Convert.ToDouble(sArrayInput[iLoop]);
                                break;
                            case 7:
                                pGpsRMC->RMC_heading_true = (float)System.Convert.ToDouble(sArrayInput[iLoop]);
                                break;
                            case 8:
                                // The ddmmyy date is read as an integer. '230394' gives day 23,
                                // month 3 and year 94 + 2000 = 2094. Leading zeros vanish in
                                // parsing, but the modulo split still works, so '010124' (10124)
                                // gives 1 January 2024. The year is always 2000 plus the last two
                                // digits.
                                iDataValueTemp = System.Convert.ToInt32(sArrayInput[iLoop]);
                                pGpsRMC->RMC_yy_BaseZone = (iDataValueTemp % 100) + 2000;
                                pGpsRMC->RMC_mm_BaseZone = (iDataValueTemp % 10000) / 100;
                                pGpsRMC->RMC_dd_BaseZone = (iDataValueTemp % 1000000) / 10000;
                                pGpsRMC->RMC_yy_LocalZone = pGpsRMC->RMC_yy_BaseZone;
                                pGpsRMC->RMC_mm_LocalZone = pGpsRMC->RMC_mm_BaseZone;
                                pGpsRMC->RMC_dd_LocalZone = pGpsRMC->RMC_dd_BaseZone;
                                // MT2503_UTC_TIME_ZONE is applied as (value - 12) hours, so 12
                                // means no shift, 20 means +8 and 7 means -5. This first
                                // assignment is overwritten in both branches below.
                                pGpsRMC->RMC_hh_DiffZone = pGpsRMC->RMC_hh_BaseZone + pMT25->MT2503_UTC_TIME_ZONE;

                                // hh + zone < 12 means the local hour hh + zone - 12 is negative,
                                // so 24 is added and the local day steps back by one. For example,
                                // zone 7 at 03 UTC gives 10 < 12, then hour 3 + 24 - 5 = 22 on the
                                // previous day.
                                if ((pGpsRMC->RMC_hh_BaseZone + pMT25->MT2503_UTC_TIME_ZONE) < 12)
                                {
                                    pGpsRMC->RMC_hh_DiffZone = pGpsRMC->RMC_hh_BaseZone + 24 + (pMT25->MT2503_UTC_TIME_ZONE - 12);
                                    pGpsRMC->RMC_dd_LocalZone -= 1;
                                    // The switch index is month - 1, so 0 is January. When the day
                                    // reaches 0, it becomes the last day of the previous month,
                                    // and January wraps to 31 December of the previous year. A day
                                    // that is still 1 or more is left alone.
                                    switch (pGpsRMC->RMC_mm_LocalZone - 1)
                                    {
                                        case 0:
                                            if (pGpsRMC->RMC_dd_LocalZone == 0)
                                            {
                                                pGpsRMC->RMC_dd_LocalZone = 31;
                                                pGpsRMC->RMC_mm_LocalZone = 12;
                                                pGpsRMC->RMC_yy_LocalZone -= 1;
                                            }
                                            break;
                                        case 1:
                                            if (pGpsRMC->RMC_dd_LocalZone == 0)
                                            {
                                                pGpsRMC->RMC_dd_LocalZone = 31;
                                                pGpsRMC->RMC_mm_LocalZone -= 1;
                                            }
                                            break;
                                        case 2:          //leap Year
                                            // March steps back to 29 or 28 February. yy % 4 alone
                                            // matches the Gregorian leap rule for 2000 to 2099,
                                            // the only years this code produces.
                                            if (pGpsRMC->RMC_yy_LocalZone % 4 == 0)
                                            {
                                                if (pGpsRMC->RMC_dd_LocalZone == 0)
                                                {
                                                    pGpsRMC->RMC_dd_LocalZone = 29;
                                                    pGpsRMC->RMC_mm_LocalZone -= 1;
                                                }
                                            }
                                            else
                                            {
                                                if (pGpsRMC->RMC_dd_LocalZone == 0)
                                                {
                                                    pGpsRMC->RMC_dd_LocalZone = 28;
                                                    pGpsRMC->RMC_mm_LocalZone -= 1;
                                                }
                                            }
                                            break;
                                        case 3:
                                            if (pGpsRMC->RMC_dd_LocalZone == 0)
                                            {
                                                pGpsRMC->RMC_dd_LocalZone = 31;
                                                pGpsRMC->RMC_mm_LocalZone -= 1;
                                            }
                                            break;
                                        case 4:
                                            if (pGpsRMC->RMC_dd_LocalZone == 0)
                                            {
                                                pGpsRMC->RMC_dd_LocalZone = 30;
                                                pGpsRMC->RMC_mm_LocalZone -= 1;
                                            }
                                            break;
                                        case 5:          
                                            if (pGpsRMC->RMC_dd_LocalZone == 0)
                                            {
                                                pGpsRMC->RMC_dd_LocalZone = 31;
                                                pGpsRMC->RMC_mm_LocalZone -= 1;
                                            }
                                            break;
                                        case 6:
                                            if (pGpsRMC->RMC_dd_LocalZone == 0)
                                            {
                                                pGpsRMC->RMC_dd_LocalZone = 30;
                                                pGpsRMC->RMC_mm_LocalZone -= 1;
                                            }
                                            break;
                                        case 7:
                                            if (pGpsRMC->RMC_dd_LocalZone == 0)
                                            {
                                                pGpsRMC->RMC_dd_LocalZone = 31;
                                                pGpsRMC->RMC_mm_LocalZone -= 1;
                                            }
                                            break;
                                        case 8:
                                            if (pGpsRMC->RMC_dd_LocalZone == 0)
                                            {
                                                pGpsRMC->RMC_dd_LocalZone = 31;
                                                pGpsRMC->RMC_mm_LocalZone -= 1;
                                            }
                                            break;
                                        case 9:
                                            if (pGpsRMC->RMC_dd_LocalZone == 0)
                                            {
                                                pGpsRMC->RMC_dd_LocalZone = 30;
                                                pGpsRMC->RMC_mm_LocalZone -= 1;
                                            }
                                            break;
                                        case 10:
                                            if (pGpsRMC->RMC_dd_LocalZone == 0)
                                            {
                                                pGpsRMC->RMC_dd_LocalZone = 31;
                                                pGpsRMC->RMC_mm_LocalZone -= 1;
                                            }
                                            break;
                                        case 11:
                                            if (pGpsRMC->RMC_dd_LocalZone == 0)
                                            {
                                                pGpsRMC->RMC_dd_LocalZone = 30;
                                                pGpsRMC->RMC_mm_LocalZone -= 1;
                                            }
                                            break;
                                    }
                                }
                                else
                                {
                                    // Otherwise the local hour is hh + zone - 12, which can reach
                                    // 24 or more. For example, zone 20 at 20 UTC gives 28, which
                                    // becomes 4 on the next day.
                                    pGpsRMC->RMC_hh_DiffZone = pGpsRMC->RMC_hh_BaseZone + (pMT25->MT2503_UTC_TIME_ZONE - 12);
                                    if (pGpsRMC->RMC_hh_DiffZone > 23)
                                    {
                                        pGpsRMC->RMC_hh_DiffZone -= 24;
                                        pGpsRMC->RMC_dd_LocalZone += 1;
                                        // In the forward rollover, a day past the month's length
                                        // becomes day 1 of the next month. February uses 29 or 28
                                        // by the same yy % 4 test.
                                        switch (pGpsRMC->RMC_mm_LocalZone - 1)
                                        {
                                            case 0:
                                                if (pGpsRMC->RMC_dd_LocalZone > 31)
                                                {
                                                    pGpsRMC->RMC_dd_LocalZone = 1;
                                                    pGpsRMC->RMC_mm_LocalZone += 1;
                                                }
                                                break;
                                            case 1:          //leap Year
                                                if (pGpsRMC->RMC_yy_LocalZone % 4 == 0)
                                                {
                                                    if (pGpsRMC->RMC_dd_LocalZone > 29)
                                                    {
                                                        pGpsRMC->RMC_dd_LocalZone = 1;
                                                        pGpsRMC->RMC_mm_LocalZone += 1;
                                                    }
                                                }
                                                else
                                                {
                                                    if (pGpsRMC->RMC_dd_LocalZone > 28)
                                                    {
                                                        pGpsRMC->RMC_dd_LocalZone = 1;
                                                        pGpsRMC->RMC_mm_LocalZone += 1;
                                                    }
                                                }
                                                break;
                                            case 2:
                                                if (pGpsRMC->RMC_dd_LocalZone > 31)
                                                {
                                                    pGpsRMC->RMC_dd_LocalZone = 1;
                                                    pGpsRMC->RMC_mm_LocalZone += 1;
                                                }
                                                break;
                                            case 3:
                                                if (pGpsRMC->RMC_dd_LocalZone > 30)
                                                {
                                                    pGpsRMC->RMC_dd_LocalZone = 1;
                                                    pGpsRMC->RMC_mm_LocalZone += 1;
                                                }
                                                break;
                                            case 4:
                                                if (pGpsRMC->RMC_dd_LocalZone > 31)
                                                {
                                                    pGpsRMC->RMC_dd_LocalZone = 1;
                                                    pGpsRMC->RMC_mm_LocalZone += 1;
                                                }
                                                break;
                                            case 5:
                                                if (pGpsRMC->RMC_dd_LocalZone > 30)
                                                {
                                                    pGpsRMC->RMC_dd_LocalZone = 1;
                                                    pGpsRMC->RMC_mm_LocalZone += 1;
                                                }
                                                break;
                                            case 6:
                                                if (pGpsRMC->RMC_dd_LocalZone > 31)
                                                {
                                                    pGpsRMC->RMC_dd_LocalZone = 1;
                                                    pGpsRMC->RMC_mm_LocalZone += 1;
                                                }
                                                break;
                                            case 7:
                                                if (pGpsRMC->RMC_dd_LocalZone > 31)
                                                {
                                                    pGpsRMC->RMC_dd_LocalZone = 1;
                                                    pGpsRMC->RMC_mm_LocalZone += 1;
                                                }
                                                break;
                                            case 8:
                                                if (pGpsRMC->RMC_dd_LocalZone > 30)
                                                {
                                                    pGpsRMC->RMC_dd_LocalZone = 1;
                                                    pGpsRMC->RMC_mm_LocalZone += 1;
                                                }
                                                break;
                                            case 9:
                                                if (pGpsRMC->RMC_dd_LocalZone > 31)
                                                {
                                                    pGpsRMC->RMC_dd_LocalZone = 1;
                                                    pGpsRMC->RMC_mm_LocalZone += 1;
                                                }
                                                break;
                                            case 10:
                                                if (pGpsRMC->RMC_dd_LocalZone > 30)
                                                {
                                                    pGpsRMC->RMC_dd_LocalZone = 1;
                                                    pGpsRMC->RMC_mm_LocalZone += 1;
                                                }
                                                break;
                                            case 11:
                                                // Only December wraps the year, moving 32 December
                                                // to 1 January of the next year.
                                                if (pGpsRMC->RMC_dd_LocalZone > 31)
                                                {
                                                    pGpsRMC->RMC_dd_LocalZone = 1;
                                                    pGpsRMC->RMC_mm_LocalZone = 1;
                                                    pGpsRMC->RMC_yy_LocalZone += 1;
                                                }
                                                break;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
            return;
        }
    }
}
