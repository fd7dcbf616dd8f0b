/*
 * Builds the serial side of Form1 and applies the chosen port settings to a ComPort object.
 * Init_SerialTreeNode lists the system's serial ports under a "Serial" root in SerialTreeView and
 * creates one ComPort per port. Its returned count sizes the per-port control arrays that
 * Init_TpSerialSetting builds, and that method also reads each tree node's text, so it must run
 * second. Entry i of objectCOM, treeArraySerialNode and every control array belongs to the same
 * port. SetComState and SetComTimeout read the controls at g_iSerialCurrentNum and apply them to
 * objectCOM at that index. Init_TpModule builds the single identification, GPS and Bluetooth
 * controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using System.Runtime.InteropServices;
using Advantech.Common;
using Microsoft.Win32;

namespace MT2503
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Converts the baud rate, parity and stop-bit combo boxes of the port at
        /// g_iSerialCurrentNum into the ComPort enums and applies them in one call. It returns
        /// whatever SetComPortState returns. g_iSerialCurrentNum must index both the control arrays
        /// and objectCOM, so both Init methods must have run with a matching port count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetComState()
        {
            Baudrate Temp_PortSettingBaudrate;
            Parity Temp_PortSettingParity;
            Stopbits Temp_PortSettingStopbits;
            int Temp_PortSettingParityIndex;
            int Temp_PortSettingStopbitsIndex;
            // Data bits are never read from the UI and are always Eight; the read-only "8" text
            // box built in Init_TpSerialSetting only displays this fixed value.
            Databits Temp_PortSettingDatabits = Databits.Eight;


            #region "BaudRate Mapping"
            // The case numbers follow the item order added to cbArrayBaudRate in
            // Init_TpSerialSetting. For example, selecting "9600" gives SelectedIndex 2, which
            // maps to Baudrate9600.
            switch (cbArrayBaudRate[g_iSerialCurrentNum].SelectedIndex)
            {
                case 0:
                    Temp_PortSettingBaudrate = Baudrate.Baudrate2400;
                    break;
                case 1:
                    Temp_PortSettingBaudrate = Baudrate.Baudrate4800;
                    break;
                case 2:
                    Temp_PortSettingBaudrate = Baudrate.Baudrate9600;
                    break;
                case 3:
                    Temp_PortSettingBaudrate = Baudrate.Baudrate19200;
                    break;
                case 4:
                    Temp_PortSettingBaudrate = Baudrate.Baudrate38400;
                    break;
                case 5:
                    Temp_PortSettingBaudrate = Baudrate.Baudrate57600;
                    break;
                case 6:
                    Temp_PortSettingBaudrate = Baudrate.Baudrate115200;
                    break;

                // Any index outside 0 to 6, such as -1 when nothing is selected, falls back to
                // 115200. This matches the default selection of index 6 in the baud rate list.
                default:
                    Temp_PortSettingBaudrate = Baudrate.Baudrate115200;
                    break;
            }
            #endregion

            #region "DataBits Mapping"
            //DataBits
            #endregion

            #region "Parity Mapping"
            Temp_PortSettingParityIndex = cbArrayParity[g_iSerialCurrentNum].SelectedIndex;
            // Indices 0, 1 and 2 follow the "None", "Odd", "Even" item order of the parity list.
            // Any other index, including -1, falls back to no parity.
            switch (Temp_PortSettingParityIndex)
            {
                case 0:
                    Temp_PortSettingParity = Parity.ParityNone;

                    break;
                case 1:
                    Temp_PortSettingParity = Parity.ParityOdd;
                    break;
                case 2:
                    Temp_PortSettingParity = Parity.ParityEven;
                    break;
                default:
                    Temp_PortSettingParity = Parity.ParityNone;
                    break;
            }


            #endregion

            #region "Stopbits Mapping"
            Temp_PortSettingStopbitsIndex = cbArrayStopbits[g_iSerialCurrentNum].SelectedIndex;
            // Index 0 is "1" and index 1 is "2" in the stop-bit list. Any other index, including
            // -1, falls back to one stop bit.
            switch (Temp_PortSettingStopbitsIndex)
            {                
                case 0:
                    Temp_PortSettingStopbits = Stopbits.StopbitsOne;
                    break;
                case 1:
                    Temp_PortSettingStopbits = Stopbits.StopbitsTwo;
                    break;
                // The stop-bit list built in Init_TpSerialSetting holds only two items, so
                // selecting from it yields only indices 0 and 1.
                case 2:
                    Temp_PortSettingStopbits = Stopbits.StopbitsOnePointFive;
                    break;
                default:
                    Temp_PortSettingStopbits = Stopbits.StopbitsOne;
                    break;
            }

            #endregion


            // All four settings are passed together, so changing one combo box only takes effect
            // after this whole method runs again.
            return objectCOM[g_iSerialCurrentNum].SetComPortState(Temp_PortSettingBaudrate,
                                                                  Temp_PortSettingDatabits,
                                                                  Temp_PortSettingParity,
                                                                  Temp_PortSettingStopbits);
        }

        /// <summary>
        /// Reads the timeout and scan-interval controls of the current port as integers and passes
        /// them to SetComPortTimeout. Convert.ToInt32 parses the control's Text. A NumericUpDown
        /// with no decimal places shows whole numbers such as "100", which parse directly; text
        /// that is not an integer makes it throw FormatException.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetComTimeout()
        {

            int Temp_PortTimeoutScanInterval;
            int Temp_PortTimeoutWriteTotal;
            int Temp_PortTimeoutReadTotal;
            //Set SerialPort Timeout
            #region "Timeout Mapping"
            Temp_PortTimeoutReadTotal = Convert.ToInt32(nudArrayTimeout[g_iSerialCurrentNum].Text);
            // The write total takes the same value as the read total, so one control sets both.
            // That control is built hidden with a default of 100, so both totals start at 100 ms.
            Temp_PortTimeoutWriteTotal = Convert.ToInt32(nudArrayTimeout[g_iSerialCurrentNum].Text);
            // The scan interval comes from the visible control, which defaults to 500 and is
            // limited to the range 50 to 10000 in steps of 10.
            Temp_PortTimeoutScanInterval = Convert.ToInt32(nudArrayScanInterval[g_iSerialCurrentNum].Text);

            #endregion

            // Argument order is scan interval, read total, 0, write total, 0; the two zero
            // arguments are fixed and are not tied to any control.
            return objectCOM[g_iSerialCurrentNum].SetComPortTimeout(Temp_PortTimeoutScanInterval,
                                                                    Temp_PortTimeoutReadTotal,
                                                                    0,
                                                                    Temp_PortTimeoutWriteTotal,
                                                                    0);
        }

        /// <summary>
        /// Adds a "Serial" root to SerialTreeView and one child node per serial port reported by
        /// the system, and creates a ComPort for each port. It returns the number of ports found;
        /// this count sizes objectCOM and treeArraySerialNode and is meant to be passed to
        /// Init_TpSerialSetting.
        /// </summary>
        private int Init_SerialTreeNode()
        {
            #region "Serial Arguments Definition"
            int i;
            int iTotalCOMPortNum = 0;
            var encoding = new System.Text.UTF8Encoding();
            byte[] bytePortName;
            bytePortName = null;
            string[] strCOMList; /* Avaliable Port List */
            string strCOMNumber;
            TreeNode[] treeNodes = null;
            #endregion
            
            strCOMList = null;
            strCOMNumber = null;
            encoding = new System.Text.UTF8Encoding();
            bytePortName = new byte[256];

            #region "Set TreeViewList UI"
            iTotalCOMPortNum = 0;
            // The constructor already sets the text and both image indices to 0; the lines that
            // follow set them again and add the Name "Serial".
            treeNodeSerialTop = new TreeNode("Serial", 0, 0);
            treeNodeSerialTop.ImageIndex = 0;
            treeNodeSerialTop.Name = "Serial";
            treeNodeSerialTop.SelectedImageIndex = 0;
            treeNodeSerialTop.Text = "Serial";

            treeNodes = new TreeNode[1];
            treeNodes[0] = treeNodeSerialTop;
            // The root is added before ports are enumerated, so the tree shows "Serial" even when
            // no port exists.
            this.SerialTreeView.Nodes.AddRange(treeNodes);
            #endregion

           

            // GetPortNames returns one string per port, such as "COM1", taken from the system; the
            // order is whatever the system reports.
            strCOMList = System.IO.Ports.SerialPort.GetPortNames();

            try
            {
                iTotalCOMPortNum = 0;
                // The count comes from walking the array until reading past its end throws
                // IndexOutOfRangeException, which the empty catch absorbs. For ["COM1","COM3"],
                // indices 0 and 1 are read, index 2 throws, and the count stays 2. An empty array
                // throws on index 0, so the count stays 0.
                while(strCOMList[iTotalCOMPortNum] != null)
                {
                    iTotalCOMPortNum = iTotalCOMPortNum + 1;
                }
            }

            catch(IndexOutOfRangeException)
            {                
            }

            // With zero ports, objectCOM and treeArraySerialNode are left unassigned by this
            // method, and 0 is returned.
            if (0 != iTotalCOMPortNum)
            {
                // Both arrays are sized to the port count and filled in the same loop, so index i
                // in each refers to strCOMList[i].
                objectCOM = new ComPort[iTotalCOMPortNum];
                treeArraySerialNode = new TreeNode[iTotalCOMPortNum];

                for(i=0;i<iTotalCOMPortNum;i++)
                {
                    strCOMNumber = string.Empty;
                    System.Array.Clear(bytePortName, 0, bytePortName.Length);
                    bytePortName = encoding.GetBytes(strCOMList[i]);
                    // Takes the trailing digits of the port name as the port number, so "COM12"
                    // gives "12" and "/dev/ttyUSB1" gives "1". A name that ends in no digit
                    // makes Convert.ToInt32 throw here, and nothing in this method catches that.
                    strCOMNumber = System.Text.RegularExpressions.Regex.Match(strCOMList[i], "[0-9]+$").Value;

                    #region "Instance For Port"
                    // Each ComPort is created from the numeric part of the port name alone. Two
                    // names that end in the same digits would therefore get ComPort objects with
                    // the same number.
                    objectCOM[i] = new ComPort(Convert.ToInt32(strCOMNumber));
                    #endregion

                    #region "Tree and TabPage UI Initial"    
                    
                    treeArraySerialNode[i] = new TreeNode();
                    treeArraySerialNode[i].Text = strCOMList[i];
                    treeArraySerialNode[i].Name = strCOMList[i];
                    treeArraySerialNode[i].ImageIndex = 1;
                    treeArraySerialNode[i].SelectedImageIndex = 1;
                    // Every port node shares the same context menu, contextMenuStrip1.
                    treeArraySerialNode[i].ContextMenuStrip = contextMenuStrip1;

                    // BeginUpdate and EndUpdate wrap each insertion, so the tree redraws once per
                    // added node instead of during each change.
                    SerialTreeView.BeginUpdate();

                    treeNodeSerialTop.Nodes.Add(treeArraySerialNode[i]);
                    // Expand is called on every pass; after the first call it has no further
                    // visible effect.
                    treeNodeSerialTop.Expand();
                    this.SerialTreeView.EndUpdate();
                    #endregion
                }
            }

            // Equals strCOMList.Length, as the counting loop above shows.
            return iTotalCOMPortNum;
        }

        /// <summary>
        /// Allocates one set of settings controls per port, iTotalNum sets in all, and adds them to
        /// gbComPort and gbUserCmd. The index of each set matches objectCOM and
        /// treeArraySerialNode. Every set gets the same Location, so all sets occupy the same spot
        /// in their group box.
        /// </summary>
        private void Init_TpSerialSetting(int iTotalNum)
        {
            #region "TpSerialSetting Initial Local Variables"
            int i;
            string strPortNumber = "tbArrayPortNumber_";
            string strDatabits = "tbArrayDatabits_";          
            string strBaudRate = "cbArrayBaudRate_";
            string strParity = "cbArrayParity_";
            string strStopbits = "cbArrayStopbits_";            
            string strTimeout = "nudArrayTimeout_";
            string strScanInterval = "nudArrayScanInterval_";
            string strUserCmd = "tbArrayUserCmd_";
            string arg_strOpen = "btArrayOpen_";
            string strLog = "btArrayUserCmdLogFile_";
            System.ComponentModel.ComponentResourceManager resourceManagerSerialPort;
            #endregion

            

            // Any NullReferenceException or IndexOutOfRangeException raised in the loop is
            // swallowed. It stops the loop part-way and leaves the remaining array slots null. An
            // example is iTotalNum being larger than treeArraySerialNode.
            try
            {
                // With zero ports, none of the control arrays are allocated, and the fields keep
                // whatever value they had before.
                if (iTotalNum != 0)
                {
                    tbArrayPortNumber = new TextBox[iTotalNum];
                    tbArrayDatabits = new TextBox[iTotalNum];
                    cbArrayBaudRate = new ComboBox[iTotalNum];
                    cbArrayParity = new ComboBox[iTotalNum];
                    cbArrayStopbits = new ComboBox[iTotalNum];
                    nudArrayTimeout = new NumericUpDown[iTotalNum];
                    nudArrayScanInterval = new NumericUpDown[iTotalNum];
                    btArrayOpen = new Button[iTotalNum];
                    toolTipArrayOpen = new ToolTip[iTotalNum];
                    btArrayUserCmdLogFile = new Button[iTotalNum];
                    toolTipArrayUserCmdLogFile = new ToolTip[iTotalNum];
                    tbArrayUserCmd = new TextBox[iTotalNum];                    
                    DialogArraySaveUserCmdFile = new SaveFileDialog[iTotalNum];

                    // The resource manager reads images from Form1's embedded resources for the
                    // open and log buttons.
                    resourceManagerSerialPort = new System.ComponentModel.ComponentResourceManager(typeof(Form1));

                    #region "Tabpage UI Initial"      
   
                    // Every control's Name ends with the port index, so the baud rate box of the
                    // third port is named "cbArrayBaudRate_2". The open and log buttons are the
                    // exceptions.
                    for (i = 0; i < iTotalNum; i++)
                    {
                        #region "tbPortNumber_X"

                        tbArrayPortNumber[i] = new TextBox();
                        // The same position is used for every i, so the text boxes of all ports
                        // lie on top of one another.
                        tbArrayPortNumber[i].Location = new System.Drawing.Point(122, 18);
                        // Reads the tree node built by Init_SerialTreeNode at the same index. If
                        // that method has not run, this throws NullReferenceException, which is
                        // swallowed, and no controls are built.
                        tbArrayPortNumber[i].Text = treeArraySerialNode[i].Text;

                        tbArrayPortNumber[i].Name = strPortNumber + i.ToString();
                        tbArrayPortNumber[i].ReadOnly = true;
                        tbArrayPortNumber[i].Size = new System.Drawing.Size(64, 10);
                        tbArrayPortNumber[i].TabIndex = 3;

                        gbComPort.Controls.Add(this.tbArrayPortNumber[i]);

                        #endregion


                        #region "tbArrayDatabits_X"

                        tbArrayDatabits[i] = new TextBox();
                        tbArrayDatabits[i].Location = new System.Drawing.Point(122, 70);
                        tbArrayDatabits[i].Name = strDatabits + i.ToString();
                        tbArrayDatabits[i].ReadOnly = true;
                        tbArrayDatabits[i].Size = new System.Drawing.Size(64, 14);
                        tbArrayDatabits[i].TabIndex = 1;
                        // Read-only and always "8", matching the fixed Databits.Eight in
                        // SetComState.
                        tbArrayDatabits[i].Text = "8";

                        gbComPort.Controls.Add(this.tbArrayDatabits[i]);

                        #endregion
                                                                     

                        #region "cbArrayBaudRate_X"

                        cbArrayBaudRate[i] = new ComboBox();

                        // The item order must stay in step with the case numbers in SetComState.
                        // Inserting or reordering an entry here changes which baud rate each index
                        // selects.
                        cbArrayBaudRate[i].Items.AddRange(new object[] { "2400",
                                                                       "4800",
                                                                       "9600",
                                                                       "19200",
                                                                       "38400",
                                                                       "57600",
                                                                       "115200"
                                                                       });
                        // Index 6 is "115200", which is also SetComState's fallback value.
                        cbArrayBaudRate[i].SelectedIndex = 6;
                        cbArrayBaudRate[i].Name = strBaudRate + i.ToString();
                        cbArrayBaudRate[i].FormattingEnabled = true;
                        cbArrayBaudRate[i].Location = new System.Drawing.Point(122, 44);
                        cbArrayBaudRate[i].Size = new System.Drawing.Size(64, 14);
                        cbArrayBaudRate[i].TabIndex = 1;

                        gbComPort.Controls.Add(this.cbArrayBaudRate[i]);

                        #endregion

                        #region "cbArrayParity_X"

                        cbArrayParity[i] = new ComboBox();
                        // The order None, Odd, Even must match the parity cases in SetComState.
                        cbArrayParity[i].Items.AddRange(new object[] { "None",
                                                            "Odd",
                                                            "Even"
                                                            });

                        cbArrayParity[i].Name = strParity + i.ToString();
                        cbArrayParity[i].SelectedIndex = 0;
                        cbArrayParity[i].FormattingEnabled = true;
                        cbArrayParity[i].Location = new System.Drawing.Point(122, 96);
                        cbArrayParity[i].Size = new System.Drawing.Size(64, 14);
                        cbArrayParity[i].TabIndex = 1;

                        gbComPort.Controls.Add(this.cbArrayParity[i]);

                        #endregion

                        #region "cbArrayStopbits_X"

                        cbArrayStopbits[i] = new ComboBox();
                        // Only "1" and "2" are offered, so SetComState's one-and-a-half case is
                        // never selected from this list.
                        cbArrayStopbits[i].Items.AddRange(new object[] {"1",
                                                            "2"
                                                            });

                        cbArrayStopbits[i].Name = strStopbits + i.ToString();
                        cbArrayStopbits[i].SelectedIndex = 0;
                        cbArrayStopbits[i].FormattingEnabled = true;
                        cbArrayStopbits[i].Location = new System.Drawing.Point(122, 122);
                        cbArrayStopbits[i].Size = new System.Drawing.Size(64, 14);
                        cbArrayStopbits[i].TabIndex = 1;

                        gbComPort.Controls.Add(this.cbArrayStopbits[i]);                        

                        #endregion                       

                        #region "nudArrayTimeout_X"

                        nudArrayTimeout[i] = new NumericUpDown();

                        nudArrayTimeout[i].Name = strTimeout + i.ToString();

                        // The decimal(int[]) constructor takes the low, middle and high 32 bits of
                        // a 96-bit integer, then a flags word for sign and scale. {10, 0, 0, 0} is
                        // therefore the whole number 10.
                        nudArrayTimeout[i].Increment = new decimal(new int[] {
                                                        10,
                                                        0,
                                                        0,
                                                        0});

                        // The upper bound is 10000; NumericUpDown keeps Value within Minimum and
                        // Maximum.
                        nudArrayTimeout[i].Maximum = new decimal(new int[] {10000,
                                                        0,
                                                        0,
                                                        0});

                        // The lower bound is 50, so the timeout passed to SetComTimeout is at
                        // least 50 when its text matches the control value.
                        nudArrayTimeout[i].Minimum = new decimal(new int[] {
                                                         50,
                                                         0,
                                                         0,
                                                         0});

                        // The default is 100, and it is set after Minimum and Maximum so it lies
                        // inside the 50 to 10000 range.
                        nudArrayTimeout[i].Value = new decimal(new int[] {
                                                        100,
                                                        0,
                                                        0,
                                                        0});

                        nudArrayTimeout[i].Location = new System.Drawing.Point(122, 174);
                        nudArrayTimeout[i].Size = new System.Drawing.Size(64, 14);
                        nudArrayTimeout[i].TabIndex = 1;
                        // The timeout control is hidden, so the user cannot change it;
                        // SetComTimeout still reads its Text for both totals.
                        nudArrayTimeout[i].Visible = false;

                        ((System.ComponentModel.ISupportInitialize)(this.nudArrayTimeout[i])).BeginInit();

                        ((System.ComponentModel.ISupportInitialize)(this.nudArrayTimeout[i])).EndInit();

                        gbComPort.Controls.Add(this.nudArrayTimeout[i]);

                        #endregion

                        #region "nudArrayScanInterval_X"

                        // Built the same way as the timeout control, with a default of 500 and
                        // left visible. It sits one row above the timeout control's position.
                        nudArrayScanInterval[i] = new NumericUpDown();

                        nudArrayScanInterval[i].Name = strScanInterval + i.ToString();

                        nudArrayScanInterval[i].Increment = new decimal(new int[] {
                                                        10,
                                                        0,
                                                        0,
                                                        0});

                        nudArrayScanInterval[i].Maximum = new decimal(new int[] {10000,
                                                        0,
                                                        0,
                                                        0});

                        nudArrayScanInterval[i].Minimum = new decimal(new int[] {
                                                         50,
                                                         0,
                                                         0,
                                                         0});

                        nudArrayScanInterval[i].Value = new decimal(new int[] {
                                                        500,
                                                        0,
                                                        0,
                                                        0});

                        nudArrayScanInterval[i].Location = new System.Drawing.Point(122, 148);
                        nudArrayScanInterval[i].Size = new System.Drawing.Size(63, 14);
                        nudArrayScanInterval[i].TabIndex = 1;
                        nudArrayScanInterval[i].Visible = true;
                        ((System.ComponentModel.ISupportInitialize)(this.nudArrayScanInterval[i])).BeginInit();
                        ((System.ComponentModel.ISupportInitialize)(this.nudArrayScanInterval[i])).EndInit();

                        gbComPort.Controls.Add(this.nudArrayScanInterval[i]);

                        #endregion

                        #region "btOpen_X"

                        btArrayOpen[i] = new Button();

                        btArrayOpen[i].Location = new System.Drawing.Point(373, 154);
                        // Unlike the other controls, every open button gets the same Name, "Open",
                        // with no port index.
                        btArrayOpen[i].Name = "Open";
                        btArrayOpen[i].Size = new System.Drawing.Size(41, 41);
                        btArrayOpen[i].TabIndex = 1;
                        btArrayOpen[i].Text = "";
                        // The image comes from Form1's resources under the key
                        // "pictureBox7.Image"; GetObject returns null if that key is absent.
                        btArrayOpen[i].Image = ((System.Drawing.Image)(resourceManagerSerialPort.GetObject("pictureBox7.Image")));

                        btArrayOpen[i].UseVisualStyleBackColor = true;
                        // All open buttons share btOpen_Click, so that handler must work out which
                        // port was clicked.
                        btArrayOpen[i].Click += new System.EventHandler(this.btOpen_Click);

                        gbComPort.Controls.Add(this.btArrayOpen[i]);

                        // The tooltip is created with the form's components container, so it is
                        // disposed along with that container.
                        toolTipArrayOpen[i] = new ToolTip(this.components);
                        toolTipArrayOpen[i].SetToolTip(this.btArrayOpen[i], "click to establish COM connection");
                        #endregion

                        #region "btUserCmdLogFile_X"

                        //btLog
                        btArrayUserCmdLogFile[i] = new Button();                        
                        btArrayUserCmdLogFile[i].Location = new System.Drawing.Point(373, 9);
                        // Every log button gets the same Name, which ends in "_OFF", and carries
                        // no port index.
                        btArrayUserCmdLogFile[i].Name = "btArrayUserCmdLogFile_OFF";
                        btArrayUserCmdLogFile[i].Size = new System.Drawing.Size(44, 44);
                        btArrayUserCmdLogFile[i].TabIndex = 9;
                        btArrayUserCmdLogFile[i].Text = "";
                        btArrayUserCmdLogFile[i].UseVisualStyleBackColor = true;
                        // The log button starts disabled, and btLog_Click is attached to every
                        // port's button.
                        btArrayUserCmdLogFile[i].Enabled = false;
                        btArrayUserCmdLogFile[i].Click += new System.EventHandler(this.btLog_Click);
                        btArrayUserCmdLogFile[i].Image = ((System.Drawing.Image)(resourceManagerSerialPort.GetObject("pictureBox9.Image")));

                        gbUserCmd.Controls.Add(this.btArrayUserCmdLogFile[i]);

                        toolTipArrayUserCmdLogFile[i] = new ToolTip(this.components);
                        toolTipArrayUserCmdLogFile[i].SetToolTip(this.btArrayUserCmdLogFile[i], "click to start command log");

                        #endregion

                        #region "tbArrayUserCmd_X"
                        //tbSendCmd
                        tbArrayUserCmd[i] = new TextBox();
                        
                        tbArrayUserCmd[i].Location = new System.Drawing.Point(83, 22);
                        tbArrayUserCmd[i].Name = strUserCmd + i.ToString();
                        tbArrayUserCmd[i].Size = new System.Drawing.Size(283, 22);
                        tbArrayUserCmd[i].TabIndex = 2;
                        // The command box starts disabled, and every port's box shares the
                        // tbArrayUserCmd_KeyPress handler.
                        tbArrayUserCmd[i].Enabled = false;
                        tbArrayUserCmd[i].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbArrayUserCmd_KeyPress);
                        gbUserCmd.Controls.Add(this.tbArrayUserCmd[i]);
                        // Each port gets its own SaveFileDialog at the same index as its log
                        // button.
                        DialogArraySaveUserCmdFile[i] = new SaveFileDialog();

                        #endregion

                    }
                    #endregion

                    


                }
            }
            catch (NullReferenceException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
        }
        /// <summary>
        /// Creates the single identification, GPS and Bluetooth controls and adds them to
        /// gbIdentification and gbGps. Unlike the serial settings, these are plain fields with one
        /// instance each, not per-port arrays. The Name values use the array-style prefixes but
        /// have no index appended.
        /// </summary>
        private void Init_TpModule()
        {
            #region Local Variables
            string strIMEI = "tbArrayIMEI_";
            string strGsmRadio = "tbArrayGsmRadio_";
            string arg_strProductSerialNumber = "tbArrayProductSerialNumber_";
            string arg_strManufacturer = "tbArrayManufacturer_";
            string arg_strModel = "tbArrayModel_";
            string arg_strRevision = "tbArrayRevision_";
            string arg_strBtMacAddr = "tbArrayBtMacAddr_";
            string arg_strGPS = "btArrayGpsOpen_";
            string arg_strTimezone = "cbArrayGpsTimeZone_";
            string arg_strFwVersion = "tbArrayGpsFwVersion_";
            string arg_strBuildId = "tbArrayGpsBuildId_";
            string arg_strBluetooth = "btArrayBluetoothOpen_";
            System.ComponentModel.ComponentResourceManager resourceManagerModule;
            #endregion

            resourceManagerModule = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            // The catch covers only IndexOutOfRangeException, so other exceptions, such as a null
            // group box, reach the caller.
            try
            {
                this.tbIMEI = new TextBox();
                this.tbIMEI.Location = new System.Drawing.Point(218, 16);
                this.tbIMEI.Name = strIMEI;
                this.tbIMEI.ReadOnly = true;
                this.tbIMEI.Size = new System.Drawing.Size(195, 22);
                this.tbIMEI.TabIndex = 4;
                gbIdentification.Controls.Add(this.tbIMEI);


                this.tbGsmRadio = new TextBox();
                // The GSM radio box gets the same position and size as the IMEI box in the same
                // group, so the two overlap.
                this.tbGsmRadio.Location = new System.Drawing.Point(218, 16);
                this.tbGsmRadio.Name = strGsmRadio;
                this.tbGsmRadio.ReadOnly = true;
                this.tbGsmRadio.Size = new System.Drawing.Size(195, 22);
                this.tbGsmRadio.TabIndex = 4;
                gbIdentification.Controls.Add(this.tbGsmRadio);

                this.tbProductSerialNumber = new TextBox();
                this.tbProductSerialNumber.Location = new System.Drawing.Point(218, 43);
                this.tbProductSerialNumber.Name = arg_strProductSerialNumber;
                this.tbProductSerialNumber.ReadOnly = true;
                this.tbProductSerialNumber.Size = new System.Drawing.Size(195, 22);
                this.tbProductSerialNumber.TabIndex = 5;
                gbIdentification.Controls.Add(this.tbProductSerialNumber);


                this.tbManufacturer = new TextBox();
                this.tbManufacturer.Location = new System.Drawing.Point(218, 70);
                this.tbManufacturer.Name = arg_strManufacturer;
                this.tbManufacturer.ReadOnly = true;
                this.tbManufacturer.Size = new System.Drawing.Size(195, 22);
                this.tbManufacturer.TabIndex = 5;
                gbIdentification.Controls.Add(this.tbManufacturer);

                this.tbModel = new TextBox();
                this.tbModel.Location = new System.Drawing.Point(218, 97);
                this.tbModel.Name = arg_strModel;
                this.tbModel.ReadOnly = true;
                this.tbModel.Size = new System.Drawing.Size(195, 22);
                this.tbModel.TabIndex = 6;
                gbIdentification.Controls.Add(this.tbModel);

                this.tbRevision = new TextBox();
                this.tbRevision.Location = new System.Drawing.Point(218, 124);
                this.tbRevision.Name = arg_strRevision;
                this.tbRevision.ReadOnly = true;
                this.tbRevision.Size = new System.Drawing.Size(195, 22);
                this.tbRevision.TabIndex = 7;
                // The revision box is the only identification field with a click handler,
                // tbRevision_Click.
                this.tbRevision.Click +=new EventHandler(this.tbRevision_Click);
                gbIdentification.Controls.Add(this.tbRevision);

                this.tbBtMacAddr = new TextBox();
                this.tbBtMacAddr.Location = new System.Drawing.Point(218, 151);
                this.tbBtMacAddr.Name = arg_strBtMacAddr;
                this.tbBtMacAddr.ReadOnly = true;
                // This box is 115 wide instead of 195, so it ends at x 333. That leaves room for
                // the Bluetooth button placed at x 340 on the same row.
                this.tbBtMacAddr.Size = new System.Drawing.Size(115, 22);
                this.tbBtMacAddr.TabIndex = 7;
                gbIdentification.Controls.Add(this.tbBtMacAddr);

                this.btGpsOpen = new Button();
                this.btGpsOpen.Location = new System.Drawing.Point(304, 18);
                this.btGpsOpen.Name = arg_strGPS;
                this.btGpsOpen.Size = new System.Drawing.Size(75, 27);
                this.btGpsOpen.TabIndex = 2;
                // The button starts showing "OFF" in gray, the same look given to the Bluetooth
                // button below.
                this.btGpsOpen.Text = "●     OFF";
                this.btGpsOpen.Font = new System.Drawing.Font("Calibri", 8.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btGpsOpen.ForeColor = Color.DimGray;
                this.btGpsOpen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.btGpsOpen.BackColor = Color.LightGray;
                this.btGpsOpen.UseVisualStyleBackColor = true;
                // The button's tooltip, set further down, describes clicking it as establishing
                // the GPS connection.
                this.btGpsOpen.Click += new System.EventHandler(this.btGpsOpen_Click);
                gbGps.Controls.Add(this.btGpsOpen);

                this.tbGpsFwVersion = new TextBox();
                this.tbGpsFwVersion.Location = new System.Drawing.Point(218, 55);
                this.tbGpsFwVersion.Name = arg_strFwVersion;
                this.tbGpsFwVersion.ReadOnly = true;
                this.tbGpsFwVersion.Size = new System.Drawing.Size(195, 22);
                this.tbGpsFwVersion.TabIndex = 7;
                gbGps.Controls.Add(this.tbGpsFwVersion);

                this.toolTipGpsOpen = new System.Windows.Forms.ToolTip(this.components);
                this.toolTipGpsOpen.SetToolTip(this.btGpsOpen, "click to establish GPS connection");

                this.btGpsNmeaOpen = new Button();
                this.btGpsNmeaOpen.Location = new System.Drawing.Point(382, 9);
                // The Name ends in "_ON", while its tooltip describes a click as hiding NMEA
                // sentences.
                this.btGpsNmeaOpen.Name = "btGpsNmeaOpen_ON";
                this.btGpsNmeaOpen.Size = new System.Drawing.Size(43, 43);
                this.btGpsNmeaOpen.TabIndex = 2;
                this.btGpsNmeaOpen.Text = "";
                this.btGpsNmeaOpen.UseVisualStyleBackColor = true;
                this.btGpsNmeaOpen.Click += new System.EventHandler(this.btGpsNmeaOpen_Click);
                btGpsNmeaOpen.Image = ((System.Drawing.Image)(resourceManagerModule.GetObject("pictureBox11.Image")));
                gbGps.Controls.Add(this.btGpsNmeaOpen);

                this.toolTipGpsNmeaOpen = new System.Windows.Forms.ToolTip(this.components);
                this.toolTipGpsNmeaOpen.SetToolTip(this.btGpsNmeaOpen, "click to hide NMEA sentences"); 

                this.cbGpsTimeZone = new ComboBox();
                this.cbGpsTimeZone.Font = new System.Drawing.Font("Calibri", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.cbGpsTimeZone.FormattingEnabled = true;                
                // The 26 entries run in one-hour steps from GMT-12:00 to GMT+13:00, so entry i
                // reads as GMT offset i - 12 hours. Entry 12, for example, is GMT+00:00.
                this.cbGpsTimeZone.Items.AddRange(new object[] {
                                                                "(GMT-12:00) International Date Line West",
                                                                "(GMT-11:00) Midway Island, Samoa",
                                                                "(GMT-10:00) Hawaii",
                                                                "(GMT-09:00) Alaska",
                                                                "(GMT-08:00) Pacific",
                                                                "(GMT-07:00) U.S. Mountain, Mexico, Mountain",
                                                                "(GMT-06:00) Central America, Mexico, Canada Central",
                                                                "(GMT-05:00) S.A. Pacific, U.S. Eastern",
                                                                "(GMT-04:00) Pacific S.A., S.A. Western, Atlantic",
                                                                "(GMT-03:00) Greenland, S.A. Eastern, E. South America",
                                                                "(GMT-02:00) Mid-Atlantic",
                                                                "(GMT-01:00) Cape Verde, Azores",
                                                                "(GMT+00:00) GMT Standard Time",
                                                                "(GMT+01:00) W. Central Africa, W. Europe, Romance, Central European, Central Europe",
                                                                "(GMT+02:00) Egypt, E. Europe, South Africa, Israel, GTB, FLE",
                                                                "(GMT+03:00) Arabic, E. Africa, Arab, Russian",
                                                                "(GMT+04:00) Caucasus, Arabian",
                                                                "(GMT+05:00) West Asia, Ekaterinburg",
                                                                "(GMT+06:00) N. Central Asia, Sri Lanka, Central Asia",
                                                                "(GMT+07:00) S.E. Asia",
                                                                "(GMT+08:00) Taipei, Singapore, China, W. Australia",
                                                                "(GMT+09:00) Yakutsk, Tokyo, Korea",
                                                                "(GMT+10:00) West Pacific, Vladivostok, Tasmania, E. Australia, A.U.S. Eastern",
                                                                "(GMT+11:00) Central Pacific",
                                                                "(GMT+12:00) New Zealand, Fiji Islands",
                                                                "(GMT+13:00) Tonga"
                                                            });

                this.cbGpsTimeZone.Location = new System.Drawing.Point(86, 20);
                this.cbGpsTimeZone.Name = arg_strTimezone;
                this.cbGpsTimeZone.Size = new System.Drawing.Size(210, 26);

                // The drop-down is 400 wide, which is wider than the 210-wide box, so the long
                // entries are not cut off when the list opens.
                this.cbGpsTimeZone.DropDownWidth = 400;

                this.cbGpsTimeZone.TabIndex = 64;

                // Index 20 is "(GMT+08:00) Taipei, Singapore, China, W. Australia", following the
                // i - 12 rule: 20 - 12 = 8.
                this.cbGpsTimeZone.SelectedIndex = 20;
                gbGps.Controls.Add(this.cbGpsTimeZone);

                this.btBluetoothOpen = new Button();
                this.btBluetoothOpen.Location = new System.Drawing.Point(340, 149);
                this.btBluetoothOpen.Name = arg_strBluetooth;
                this.btBluetoothOpen.Size = new System.Drawing.Size(75, 27);
                this.btBluetoothOpen.TabIndex = 2;
                // Styled the same as the GPS button: gray "OFF" text, a bold Calibri font and
                // left-aligned text.
                this.btBluetoothOpen.Text = "●     OFF";
                this.btBluetoothOpen.Font = new System.Drawing.Font("Calibri", 8.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btBluetoothOpen.ForeColor = Color.DimGray;
                this.btBluetoothOpen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.btBluetoothOpen.BackColor = Color.LightGray;
                this.btBluetoothOpen.UseVisualStyleBackColor = true;
                this.btBluetoothOpen.Click += new System.EventHandler(this.btBluetoothOpen_Click);
                gbIdentification.Controls.Add(this.btBluetoothOpen);

                this.toolTipBluetoothOpen = new System.Windows.Forms.ToolTip(this.components);
                this.toolTipBluetoothOpen.SetToolTip(this.btBluetoothOpen, "click to establish Bluetooth connection");                
            }
            catch (IndexOutOfRangeException)
            {
            }
        }
    }
}
