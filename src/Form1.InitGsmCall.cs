/*
 * Builds the child controls of three tab pages at run time, in code rather than from designer
 * output. Init_TpGSM fills the GSM page with read-only network fields, an operator list and a GPRS
 * access point row. Init_TpCall fills the Call page with a dial pad, a recent-contact box and a
 * hidden in-call panel. Init_TpAnswer puts answer and hang-up buttons on the Answer page. Every
 * control is stored in a Form1 field that the click handlers named here share, so these methods
 * must run after the parent containers (tab pages, group boxes and the components container) exist
 * and before any of those handlers can fire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using System.Drawing.Drawing2D;

namespace MT2503
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Creates the GSM page controls in three groups: four read-only text boxes in
        /// gbOperatorRegistered, the Get Operator List button with its list view and hidden wait
        /// label in gbOperatorList, and a new gbGprsAccessPoint group on tpGSM holding the access
        /// point name box, the registration toggle button and its wait label. The whole body sits
        /// in a try that catches only IndexOutOfRangeException and discards it, so such an
        /// exception ends setup at that point and leaves the later fields unassigned.
        /// </summary>
        private void Init_TpGSM()
        {
            // These strings become the Name of each control. Any lookup of these controls by name
            // must use them exactly as written, including the trailing underscore.
            string ctrlName_tbArrayOperator = "tbArrayOperator_";
            string ctrlName_tbArrayNetworkLocationAreaCode = "tbArrayNetworkLocationAreaCode_";
            string ctrlName_tbArrayNetworkCellId = "tbArrayNetworkCellId_";
            string ctrlName_tbArrayNetworkRssi = "tbArrayNetworkRssi_";
            string ctrlName_btArrayGetOperatorList = "btArrayGetOperatorList_";
            string ctrlName_listViewArrayOperatorList = "listViewArrayOperatorList_";
            string ctrlName_labArrayGetOperatorList = "labArrayGetOperatorList_";
            string ctrlName_tbArrayAccessPointName = "tbArrayAccessPointName_";
            string ctrlName_gbArrayGprsAccessPoint = "gbArrayGprsAccessPoint_";
            string ctrlName_btArrayRegisteration = "btArrayRegisteration_";
            string ctrlName_labArrayRegisteration = "labArrayRegisteration_";

            // Holds the four column headers so they can be passed to the list view in one AddRange
            // call.
            ColumnHeader[] arrayColumnHeader;
            //------------------------------------------------
            try
            {
                // 
                // tbOperator
                // 
                this.tbOperator = new System.Windows.Forms.TextBox();
                // The operator and RSSI boxes share the top row (y 18) and the area code and cell
                // ID boxes share the second row (y 45). The left column is at x 120 and is 160
                // wide, and the right column is at x 340 and is 70 wide.
                this.tbOperator.Location = new System.Drawing.Point(120, 18);
                this.tbOperator.Name = ctrlName_tbArrayOperator;
                // Read-only because these boxes only show values reported by the device and take
                // no user input.
                this.tbOperator.ReadOnly = true;
                this.tbOperator.Size = new System.Drawing.Size(160, 22);
                this.tbOperator.TabIndex = 3;
                // Goes into gbOperatorRegistered, which must already be created or this Add throws
                // a NullReferenceException; that exception is not the one caught below.
                this.gbOperatorRegistered.Controls.Add(this.tbOperator);

                // 
                // tbNetworkLocationAreaCode
                // 
                this.tbNetworkLocationAreaCode = new System.Windows.Forms.TextBox();
                this.tbNetworkLocationAreaCode.Location = new System.Drawing.Point(120, 45);
                this.tbNetworkLocationAreaCode.Name = ctrlName_tbArrayNetworkLocationAreaCode;
                this.tbNetworkLocationAreaCode.ReadOnly = true;
                this.tbNetworkLocationAreaCode.Size = new System.Drawing.Size(160, 22);
                this.tbNetworkLocationAreaCode.TabIndex = 4;
                this.gbOperatorRegistered.Controls.Add(this.tbNetworkLocationAreaCode);

                // 
                // tbNetworkCellId
                // 
                this.tbNetworkCellId = new System.Windows.Forms.TextBox();
                // x 340 leaves 60 pixels after the left column, which ends at 120 + 160 = 280,
                // presumably for a caption in that gap.
                this.tbNetworkCellId.Location = new System.Drawing.Point(340, 45);
                this.tbNetworkCellId.Name = ctrlName_tbArrayNetworkCellId;
                this.tbNetworkCellId.ReadOnly = true;
                this.tbNetworkCellId.Size = new System.Drawing.Size(70, 22);
                this.tbNetworkCellId.TabIndex = 5;
                this.gbOperatorRegistered.Controls.Add(this.tbNetworkCellId);

                // 
                // tbNetworkRssi
                // 
                this.tbNetworkRssi = new System.Windows.Forms.TextBox();
                // RSSI sits in the top right slot beside the operator name, and the cell ID sits
                // below it beside the area code.
                this.tbNetworkRssi.Location = new System.Drawing.Point(340, 18);
                this.tbNetworkRssi.Name = ctrlName_tbArrayNetworkRssi;
                this.tbNetworkRssi.ReadOnly = true;
                this.tbNetworkRssi.Size = new System.Drawing.Size(70, 22);
                this.tbNetworkRssi.TabIndex = 5;
                this.gbOperatorRegistered.Controls.Add(this.tbNetworkRssi);

                // 
                // btGetOperatorList
                // 
                this.btGetOperatorList = new System.Windows.Forms.Button();
                // The size-10.25 bold Calibri font recurs on the button, the wait labels and the
                // access point box. Each site builds its own Font instance instead of sharing one.
                this.btGetOperatorList.Font = new System.Drawing.Font("Calibri", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btGetOperatorList.Location = new System.Drawing.Point(9, 14);
                this.btGetOperatorList.Name = ctrlName_btArrayGetOperatorList;
                this.btGetOperatorList.Size = new System.Drawing.Size(417, 27);
                this.btGetOperatorList.TabIndex = 7;
                this.btGetOperatorList.Text = "Get  Operator  List";
                this.btGetOperatorList.UseVisualStyleBackColor = true;
                // Clicking runs btGetOperatorList_Click, which is expected to fill
                // listViewOperatorList and use labGetOperatorList as its busy indicator.
                this.btGetOperatorList.Click += new System.EventHandler(this.btGetOperatorList_Click);
                this.gbOperatorList.Controls.Add(this.btGetOperatorList);

                // 
                // clmOperatorListName
                // 
                this.clmOperatorListName = new System.Windows.Forms.ColumnHeader();
                // Column widths 119 + 69 + 76 + 153 add up to 417, the list view width, so in
                // Details view all four columns fit without horizontal scrolling unless a vertical
                // scrollbar appears.
                this.clmOperatorListName.Text = "Name";
                this.clmOperatorListName.Width = 119;
                // 
                // clmOperatorListID
                // 
                this.clmOperatorListID = new System.Windows.Forms.ColumnHeader();
                this.clmOperatorListID.Text = "ID";
                this.clmOperatorListID.Width = 69;
                // 
                // clmOperatorListStatus
                // 
                this.clmOperatorListStatus = new System.Windows.Forms.ColumnHeader();
                this.clmOperatorListStatus.Text = "Status";
                this.clmOperatorListStatus.Width = 76;
                // 
                // clmOperatorListAct
                // 
                this.clmOperatorListAct = new System.Windows.Forms.ColumnHeader();
                this.clmOperatorListAct.Text = "Act";
                this.clmOperatorListAct.Width = 153;

                // listViewOperatorList 
                this.listViewOperatorList = new System.Windows.Forms.ListView();
                // The array order sets the column order left to right: Name, ID, Status, Act. Any
                // code that adds sub-items to the rows must follow this order.
                arrayColumnHeader = new ColumnHeader[4] { this.clmOperatorListName, this.clmOperatorListID, 
                                                    this.clmOperatorListStatus, this.clmOperatorListAct }; 
                this.listViewOperatorList.Columns.AddRange(arrayColumnHeader);
                // y 41 puts the list just under the button, which spans y 14 to 41, so the two
                // meet edge to edge.
                this.listViewOperatorList.Location = new System.Drawing.Point(9, 41);
                this.listViewOperatorList.Name = ctrlName_listViewArrayOperatorList;
                this.listViewOperatorList.Size = new System.Drawing.Size(417, 117);
                this.listViewOperatorList.TabIndex = 1;
                this.listViewOperatorList.UseCompatibleStateImageBehavior = false;
                // Details view is needed for the column headers to show. In other views the
                // columns are ignored.
                this.listViewOperatorList.View = System.Windows.Forms.View.Details;
                this.gbOperatorList.Controls.Add(this.listViewOperatorList);

                // 
                // labGetOperatorList
                // 
                this.labGetOperatorList = new System.Windows.Forms.Label();
                // With AutoSize on, the Size set below is replaced by the size measured from the
                // text and font.
                this.labGetOperatorList.AutoSize = true;
                this.labGetOperatorList.Font = new System.Drawing.Font("Calibri", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.labGetOperatorList.ForeColor = System.Drawing.Color.Red;
                // Same location as btGetOperatorList, so when the label is shown it occupies the
                // button's spot. It starts hidden and carries the wait message.
                this.labGetOperatorList.Location = new System.Drawing.Point(9, 14);
                this.labGetOperatorList.Name = ctrlName_labArrayGetOperatorList;
                this.labGetOperatorList.Size = new System.Drawing.Size(215, 18);
                this.labGetOperatorList.TabIndex = 0;
                this.labGetOperatorList.Text = "Please wait ...";
                // Starts hidden. Whatever shows it while the list loads must also hide it again
                // afterwards.
                this.labGetOperatorList.Visible = false;
                this.gbOperatorList.Controls.Add(this.labGetOperatorList);

                // 
                // gbGprsAccessPoint
                // 
                this.gbGprsAccessPoint = new System.Windows.Forms.GroupBox();
                // Suspends layout while the group's own properties are set, so the group is not
                // laid out again after each assignment.
                this.gbGprsAccessPoint.SuspendLayout();

                // The group joins tpGSM before it is positioned. Its placement at (7, 90) takes
                // effect once layout resumes below.
                this.tpGSM.Controls.Add(this.gbGprsAccessPoint);

                this.gbGprsAccessPoint.BackColor = System.Drawing.Color.WhiteSmoke;
                this.gbGprsAccessPoint.Controls.Add(this.labAccessPointName);
                this.gbGprsAccessPoint.Location = new System.Drawing.Point(7, 90);
                this.gbGprsAccessPoint.Name = ctrlName_gbArrayGprsAccessPoint;
                this.gbGprsAccessPoint.Size = new System.Drawing.Size(432, 43);
                this.gbGprsAccessPoint.TabIndex = 3;
                this.gbGprsAccessPoint.TabStop = false;
                this.gbGprsAccessPoint.Text = "GPRS";

                // ResumeLayout(false) re-enables layout without running the pending pass, and
                // PerformLayout then runs one pass right away. The access point box, button and
                // label are added after this pair, outside the suspended block.
                this.gbGprsAccessPoint.ResumeLayout(false);
                this.gbGprsAccessPoint.PerformLayout();

                // 
                // tbAccessPointName
                // 
                this.tbAccessPointName = new System.Windows.Forms.TextBox();
                this.tbAccessPointName.Location = new System.Drawing.Point(122, 12);
                this.tbAccessPointName.Name = ctrlName_tbArrayAccessPointName;
                this.tbAccessPointName.Size = new System.Drawing.Size(137, 22);
                this.tbAccessPointName.TabIndex = 0;
                this.tbAccessPointName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.tbAccessPointName.Font = new System.Drawing.Font("Calibri", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // Prefilled with INTERNET as the default access point name. The box is editable,
                // unlike the operator fields above.
                this.tbAccessPointName.Text = "INTERNET";
                this.gbGprsAccessPoint.Controls.Add(this.tbAccessPointName);

                // 
                // btRegisteration
                // 
                this.btRegisteration = new System.Windows.Forms.Button();
                // The button and labRegisteration share the point (334, 13) in the GPRS group, so
                // the wait label, when visible, appears where the toggle is.
                this.btRegisteration.Location = new System.Drawing.Point(334, 13);
                this.btRegisteration.Name = ctrlName_btArrayRegisteration;
                this.btRegisteration.Size = new System.Drawing.Size(85, 22);
                this.btRegisteration.TabIndex = 2;
                // The initial text and the gray colors show the off state. btRegisteration_Click
                // is the place where this text and these colors would change to show a connection.
                this.btRegisteration.Text = "●      OFF";
                this.btRegisteration.Font = new System.Drawing.Font("Calibri", 8.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btRegisteration.ForeColor = System.Drawing.Color.DimGray;
                this.btRegisteration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.btRegisteration.BackColor = System.Drawing.Color.LightGray;
                this.btRegisteration.UseVisualStyleBackColor = true;
                // All registration changes go through this one handler.
                this.btRegisteration.Click += new System.EventHandler(this.btRegisteration_Click);
                this.gbGprsAccessPoint.Controls.Add(this.btRegisteration);
                // 
                // toolTipRegisteration
                // 
                this.toolTipRegisteration = new System.Windows.Forms.ToolTip(this.components);
                // Passing this.components to the ToolTip adds it to the form's container, so it is
                // disposed together with the form.
                this.toolTipRegisteration.SetToolTip(this.btRegisteration, "click to establish GPRS connection");

                // 
                // labRegisteration
                // 
                this.labRegisteration = new System.Windows.Forms.Label();
                this.labRegisteration.AutoSize = true;
                this.labRegisteration.Font = new System.Drawing.Font("Calibri", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.labRegisteration.ForeColor = System.Drawing.Color.Red;
                // This label starts hidden like labGetOperatorList and covers the toggle button's
                // position while it is shown.
                this.labRegisteration.Location = new System.Drawing.Point(334, 13);
                this.labRegisteration.Name = ctrlName_labArrayRegisteration;
                this.labRegisteration.Size = new System.Drawing.Size(215, 18);
                this.labRegisteration.TabIndex = 0;
                this.labRegisteration.Text = "Please wait ...";
                this.labRegisteration.Visible = false;
                this.gbGprsAccessPoint.Controls.Add(this.labRegisteration);

                
            }
            catch (System.IndexOutOfRangeException exIndexOutOfRange) { ; }
        } // Init_TpGSM()
        /// <summary>
        /// Creates the Call page controls: gbCallDial holding the number box, a 3-by-4 keypad and
        /// the dial button, a read-only recent-contact box and its caption placed straight on
        /// tpCall, and a hidden gbCallDialWait panel with the remote picture, remote text and
        /// hang-up button. Images come from Form1's resources. As in the other methods, only
        /// IndexOutOfRangeException is caught, and it is discarded.
        /// </summary>
        private void Init_TpCall()
        {
            // Names given to the Call page controls. Lookups by name must match them exactly,
            // trailing underscore included.
            string ctrlName_gbArrayCallDial = "gbArrayCallDial_";
            string ctrlName_tbArrayCallNumber = "tbArrayCallNumber_";
            string ctrlName_btArrayCall1 = "btArrayCall1_";
            string ctrlName_btArrayCall2 = "btArrayCall2_";
            string ctrlName_btArrayCall3 = "btArrayCall3_";
            string ctrlName_btArrayCall4 = "btArrayCall4_";
            string ctrlName_btArrayCall5 = "btArrayCall5_";
            string ctrlName_btArrayCall6 = "btArrayCall6_";
            string ctrlName_btArrayCall7 = "btArrayCall7_";
            string ctrlName_btArrayCall8 = "btArrayCall8_";
            string ctrlName_btArrayCall9 = "btArrayCall9_";
            string ctrlName_btArrayCall0 = "btArrayCall0_";
            string ctrlName_btArrayCallStar = "btArrayCallStar_";
            string ctrlName_btArrayCallSharp = "btArrayCallSharp_";
            string ctrlName_btArrayCallDial = "btArrayCallDial_";
            string ctrlName_tbArrayCallRecentContact = "tbArrayCallRecentContact_";
            string ctrlName_pbArrayCallRemote = "pbArrayCallRemote_";
            string ctrlName_btArrayCallHandUp = "btArrayCallHandUp_";
            string ctrlName_tbArrayCallRemote = "tbArrayCallRemote_";
            string ctrlName_labArrayCallRecentContact = "labArrayCallRecentContact_";
            string ctrlName_gbArrayCallDialWait = "gbArrayCallDialWait_";

            //------------------------------------------------
            try
            {
                // Reads the images embedded in Form1's resource file. GetObject returns null for
                // an unknown key, and casting null to Image leaves the button without an image.
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));

                // gbCallDial
                this.gbCallDial = new System.Windows.Forms.GroupBox();
                
                this.gbCallDial.SuspendLayout();
                // y -9 raises the group so that its caption strip sits above the page's top edge.
                // The group is 230 by 343, the same size as gbCallDialWait.
                this.gbCallDial.Location = new System.Drawing.Point(217, -9);
                this.gbCallDial.Name = ctrlName_gbArrayCallDial;
                this.gbCallDial.Size = new System.Drawing.Size(230, 343);
                this.gbCallDial.TabIndex = 18;
                this.gbCallDial.TabStop = false;
                this.gbCallDial.ResumeLayout(false);
                // The dial group is added to tpCall before gbCallDialWait. Both take the same
                // area, and the wait group stays hidden until something shows it.
                this.tpCall.Controls.Add(this.gbCallDial);

                // ------------------
                // tbCallNumber
                // 
                this.tbCallNumber = new System.Windows.Forms.TextBox();
                this.tbCallNumber.BackColor = System.Drawing.Color.PaleTurquoise;
                this.tbCallNumber.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.tbCallNumber.Location = new System.Drawing.Point(7, 30);
                this.tbCallNumber.Name = ctrlName_tbArrayCallNumber;
                this.tbCallNumber.Size = new System.Drawing.Size(168, 37);
                this.tbCallNumber.TabIndex = 18;
                // The number box is editable, so numbers can be typed directly as well as entered
                // on the keypad.
                this.gbCallDial.Controls.Add(this.tbCallNumber);

                // btCall1
                //
                this.btCall1 = new System.Windows.Forms.Button();
                this.btCall1.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // The keypad is a grid with columns at x 27, 86 and 145 and rows at y 88, 144, 199
                // and 253. Each key is 60 by 57, so neighbouring keys overlap by a pixel or so.
                // For example, key 1 spans x 27 to 87, and key 2 starts at 86.
                this.btCall1.Location = new System.Drawing.Point(27, 88);
                this.btCall1.Name = ctrlName_btArrayCall1;
                this.btCall1.Size = new System.Drawing.Size(60, 57);
                this.btCall1.TabIndex = 2;
                this.btCall1.Text = "1";
                this.btCall1.UseVisualStyleBackColor = true;
                // All twelve keys (0 to 9, * and #) share btCallNumber_Click, so the handler can
                // only tell them apart through its sender argument, such as the button's Text or
                // Name.
                this.btCall1.Click += new System.EventHandler(this.btCallNumber_Click);
                this.gbCallDial.Controls.Add(this.btCall1);

                // btCall2
                //
                this.btCall2 = new System.Windows.Forms.Button();
                this.btCall2.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btCall2.Location = new System.Drawing.Point(86, 88);
                this.btCall2.Name = ctrlName_btArrayCall2;
                this.btCall2.Size = new System.Drawing.Size(60, 57);
                this.btCall2.TabIndex = 2;
                this.btCall2.Text = "2";
                this.btCall2.UseVisualStyleBackColor = true;
                this.btCall2.Click += new System.EventHandler(this.btCallNumber_Click);
                this.gbCallDial.Controls.Add(this.btCall2);

                // btCall3
                //
                this.btCall3 = new System.Windows.Forms.Button();
                this.btCall3.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btCall3.Location = new System.Drawing.Point(145, 88);
                this.btCall3.Name = ctrlName_btArrayCall3;
                this.btCall3.Size = new System.Drawing.Size(60, 57);
                this.btCall3.TabIndex = 4;
                this.btCall3.Text = "3";
                this.btCall3.UseVisualStyleBackColor = true;
                this.btCall3.Click += new System.EventHandler(this.btCallNumber_Click);
                this.gbCallDial.Controls.Add(this.btCall3);

                // btCall4
                //
                this.btCall4 = new System.Windows.Forms.Button();
                this.btCall4.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btCall4.Location = new System.Drawing.Point(27, 144);
                this.btCall4.Name = ctrlName_btArrayCall4;
                this.btCall4.Size = new System.Drawing.Size(60, 57);
                this.btCall4.TabIndex = 8;
                this.btCall4.Text = "4";
                this.btCall4.UseVisualStyleBackColor = true;
                this.btCall4.Click += new System.EventHandler(this.btCallNumber_Click);
                this.gbCallDial.Controls.Add(this.btCall4);

                // btCall5
                //
                this.btCall5 = new System.Windows.Forms.Button();
                this.btCall5.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btCall5.Location = new System.Drawing.Point(86, 144);
                this.btCall5.Name = ctrlName_btArrayCall5;
                this.btCall5.Size = new System.Drawing.Size(60, 57);
                this.btCall5.TabIndex = 9;
                this.btCall5.Text = "5";
                this.btCall5.UseVisualStyleBackColor = true;
                this.btCall5.Click += new System.EventHandler(this.btCallNumber_Click);
                this.gbCallDial.Controls.Add(this.btCall5);

                // btCall6
                //
                this.btCall6 = new System.Windows.Forms.Button();
                this.btCall6.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btCall6.Location = new System.Drawing.Point(145, 144);
                this.btCall6.Name = ctrlName_btArrayCall6;
                this.btCall6.Size = new System.Drawing.Size(60, 57);
                this.btCall6.TabIndex = 10;
                this.btCall6.Text = "6";
                this.btCall6.UseVisualStyleBackColor = true;
                this.btCall6.Click += new System.EventHandler(this.btCallNumber_Click);
                this.gbCallDial.Controls.Add(this.btCall6);

                // btCall7
                //
                this.btCall7 = new System.Windows.Forms.Button();
                this.btCall7.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btCall7.Location = new System.Drawing.Point(27, 199);
                this.btCall7.Name = ctrlName_btArrayCall7;
                this.btCall7.Size = new System.Drawing.Size(60, 57);
                this.btCall7.TabIndex = 11;
                this.btCall7.Text = "7";
                this.btCall7.UseVisualStyleBackColor = true;
                this.btCall7.Click += new System.EventHandler(this.btCallNumber_Click);
                this.gbCallDial.Controls.Add(this.btCall7);

                // btCall8
                //
                this.btCall8 = new System.Windows.Forms.Button();
                this.btCall8.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btCall8.Location = new System.Drawing.Point(86, 199);
                this.btCall8.Name = ctrlName_btArrayCall8;
                this.btCall8.Size = new System.Drawing.Size(60, 57);
                this.btCall8.TabIndex = 12;
                this.btCall8.Text = "8";
                this.btCall8.UseVisualStyleBackColor = true;
                this.btCall8.Click += new System.EventHandler(this.btCallNumber_Click);
                this.gbCallDial.Controls.Add(this.btCall8);

                // btCall9
                //
                this.btCall9 = new System.Windows.Forms.Button();
                this.btCall9.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btCall9.Location = new System.Drawing.Point(145, 199);
                this.btCall9.Name = ctrlName_btArrayCall9;
                this.btCall9.Size = new System.Drawing.Size(60, 57);
                this.btCall9.TabIndex = 13;
                this.btCall9.Text = "9";
                this.btCall9.UseVisualStyleBackColor = true;
                this.btCall9.Click += new System.EventHandler(this.btCallNumber_Click);
                this.gbCallDial.Controls.Add(this.btCall9);

                // btCall0
                //
                this.btCall0 = new System.Windows.Forms.Button();
                this.btCall0.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // Zero takes the middle of the bottom row, with star on the left and sharp on the
                // right, as on a phone keypad.
                this.btCall0.Location = new System.Drawing.Point(86, 253);
                this.btCall0.Name = ctrlName_btArrayCall0;
                this.btCall0.Size = new System.Drawing.Size(60, 57);
                this.btCall0.TabIndex = 6;
                this.btCall0.Text = "0";
                this.btCall0.UseVisualStyleBackColor = true;
                this.btCall0.Click += new System.EventHandler(this.btCallNumber_Click);
                this.gbCallDial.Controls.Add(this.btCall0);

                // btCallStar
                //
                this.btCallStar = new System.Windows.Forms.Button();
                this.btCallStar.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btCallStar.Location = new System.Drawing.Point(27, 253);
                this.btCallStar.Name = ctrlName_btArrayCallStar;
                this.btCallStar.Size = new System.Drawing.Size(60, 57);
                this.btCallStar.TabIndex = 5;
                this.btCallStar.Text = "*";
                this.btCallStar.UseVisualStyleBackColor = true;
                this.btCallStar.Click += new System.EventHandler(this.btCallNumber_Click);
                this.gbCallDial.Controls.Add(this.btCallStar);

                // btCallSharp
                //
                this.btCallSharp = new System.Windows.Forms.Button();
                this.btCallSharp.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btCallSharp.Location = new System.Drawing.Point(145, 253);
                this.btCallSharp.Name = ctrlName_btArrayCallSharp;
                this.btCallSharp.Size = new System.Drawing.Size(60, 57);
                this.btCallSharp.TabIndex = 7;
                this.btCallSharp.Text = "#";
                this.btCallSharp.UseVisualStyleBackColor = true;
                this.btCallSharp.Click += new System.EventHandler(this.btCallNumber_Click);
                this.gbCallDial.Controls.Add(this.btCallSharp);

                // btCallDial
                this.btCallDial = new System.Windows.Forms.Button();
                // The 38 by 38 dial button sits right of the number box (x 7 to 175) at x 181,
                // level with it. It shows an image instead of text.
                this.btCallDial.Location = new System.Drawing.Point(181, 29);
                this.btCallDial.Name = ctrlName_btArrayCallDial;
                this.btCallDial.Size = new System.Drawing.Size(38, 38);
                this.btCallDial.TabIndex = 17;
                this.btCallDial.UseVisualStyleBackColor = true;
                // btCallDial_Click starts the call, presumably from the text in tbCallNumber.
                this.btCallDial.Click += new System.EventHandler(this.btCallDial_Click);
                // The dial button's image is read from the resource key listed here. The key names
                // a different control but serves only as a lookup string.
                this.btCallDial.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
                this.gbCallDial.Controls.Add(this.btCallDial);

                // tbCallRecentContact
                this.tbCallRecentContact = new System.Windows.Forms.TextBox();
                this.tbCallRecentContact.BackColor = System.Drawing.Color.PaleTurquoise;
                this.tbCallRecentContact.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.tbCallRecentContact.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // Placed on tpCall itself, left of the dial group (which starts at x 217), and 201
                // by 201 in size. It is read-only and multiline, used for display only.
                this.tbCallRecentContact.Location = new System.Drawing.Point(10, 99);
                this.tbCallRecentContact.Multiline = true;
                this.tbCallRecentContact.Name = ctrlName_tbArrayCallRecentContact;
                this.tbCallRecentContact.ReadOnly = true;
                this.tbCallRecentContact.Size = new System.Drawing.Size(201, 201);
                this.tbCallRecentContact.TabIndex = 0;
                // This box is added to tpCall, not to gbCallDial, so showing or hiding the dial
                // group does not affect it.
                this.tpCall.Controls.Add(this.tbCallRecentContact);

                // gbCallDialWait
                this.gbCallDialWait = new System.Windows.Forms.GroupBox();

                // Layout is suspended only while the wait group's own properties are set. Its
                // children are added after ResumeLayout.
                this.gbCallDialWait.SuspendLayout();

                this.gbCallDialWait.Controls.Add(this.pbCallRemote);
                this.gbCallDialWait.Location = new System.Drawing.Point(218, 0);
                this.gbCallDialWait.Name = ctrlName_gbArrayCallDialWait;
                this.gbCallDialWait.Size = new System.Drawing.Size(230, 343);
                this.gbCallDialWait.TabIndex = 19;
                this.gbCallDialWait.TabStop = false;
                // Starts hidden. Showing it while a call is in progress, and hiding gbCallDial, is
                // left to the call handlers.
                this.gbCallDialWait.Visible = false;
                this.gbCallDialWait.ResumeLayout(false);
                this.tpCall.Controls.Add(this.gbCallDialWait);

                // pbCallRemote
                // 
                this.pbCallRemote = new System.Windows.Forms.PictureBox();
                // The picture sits near the top centre of the wait group: x 75 to 175 in a 230
                // wide group.
                this.pbCallRemote.Location = new System.Drawing.Point(75, 30);
                this.pbCallRemote.Name = ctrlName_pbArrayCallRemote;
                this.pbCallRemote.Size = new System.Drawing.Size(100, 96);
                this.pbCallRemote.TabIndex = 3;
                this.pbCallRemote.TabStop = false;
                // The remote party image comes from resources in the same way as the dial button
                // image.
                this.pbCallRemote.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
                this.gbCallDialWait.Controls.Add(this.pbCallRemote);

                // btCallHandUp
                this.btCallHandUp = new System.Windows.Forms.Button();
                this.btCallHandUp.Location = new System.Drawing.Point(150, 250);
                this.btCallHandUp.Name = ctrlName_btArrayCallHandUp;
                this.btCallHandUp.Size = new System.Drawing.Size(56, 38);
                this.btCallHandUp.TabIndex = 0;
                this.btCallHandUp.UseVisualStyleBackColor = true;
                // This button is attached to btCallHangUp_Click, the same handler as
                // btAnswerHandUp on the Answer page, so both hang-up buttons behave the same way.
                this.btCallHandUp.Click += new System.EventHandler(this.btCallHangUp_Click);
                this.btCallHandUp.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
                this.gbCallDialWait.Controls.Add(this.btCallHandUp);

                // 
                // tbCallRemote
                // 
                this.tbCallRemote = new System.Windows.Forms.TextBox();
                // With no border and the system control color as background, the read-only box
                // looks like a label while its text can still be selected. It shows the remote
                // party details under the picture.
                this.tbCallRemote.BackColor = System.Drawing.SystemColors.Control;
                this.tbCallRemote.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.tbCallRemote.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.tbCallRemote.Location = new System.Drawing.Point(46, 129);
                this.tbCallRemote.Multiline = true;
                this.tbCallRemote.Name = ctrlName_tbArrayCallRemote;
                this.tbCallRemote.ReadOnly = true;
                this.tbCallRemote.Size = new System.Drawing.Size(141, 61);
                this.tbCallRemote.TabIndex = 2;
                this.tbCallRemote.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.gbCallDialWait.Controls.Add(this.tbCallRemote);

                // 
                // labCallRecentContact
                // 
                this.labCallRecentContact = new System.Windows.Forms.Label();
                this.labCallRecentContact.AutoSize = true;
                this.labCallRecentContact.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // The caption sits just above tbCallRecentContact (y 99) on tpCall.
                this.labCallRecentContact.Location = new System.Drawing.Point(14, 76);
                this.labCallRecentContact.Name = ctrlName_labArrayCallRecentContact;
                this.labCallRecentContact.Size = new System.Drawing.Size(90, 15);
                this.labCallRecentContact.TabIndex = 0;
                this.labCallRecentContact.Text = "Recent Contact";
                this.tpCall.Controls.Add(this.labCallRecentContact);

            }
            catch (System.IndexOutOfRangeException exIndexOutOfRange) { ; }
        } // Init_TpCall()
        /// <summary>
        /// Creates the two large image buttons on the Answer page: answer on the left and hang up
        /// on the right. The hang-up button reuses the Call page's hang-up handler. Images come
        /// from Form1's resources, and only IndexOutOfRangeException is caught and discarded.
        /// </summary>
        private void Init_TpAnswer()
        {
            System.ComponentModel.ComponentResourceManager resources;
            string ctrlName_btArrayAnswer = "btArrayAnswer_";
            string ctrlName_btArrayAnswerHandUp = "btArrayAnswerHandUp_";
            //------------------------------------------------
            try
            {
                // Loads a separate resource manager for Form1, the same type used in Init_TpCall.
                // Each method builds its own instance.
                resources = new System.ComponentModel.ComponentResourceManager(typeof(MT2503.Form1));
                // 
                // btAnswer
                // 
                this.btAnswer = new System.Windows.Forms.Button();
                // The two 130 by 150 buttons sit side by side at y 48 with a 40 pixel gap: the
                // answer button spans x 77 to 207 and the hang-up button starts at x 247.
                this.btAnswer.Location = new System.Drawing.Point(77, 48);
                this.btAnswer.Name = ctrlName_btArrayAnswer;
                this.btAnswer.Size = new System.Drawing.Size(130, 150);
                this.btAnswer.TabIndex = 17;
                this.btAnswer.UseVisualStyleBackColor = true;
                // btAnswer_Click handles taking the incoming call.
                this.btAnswer.Click += new System.EventHandler(this.btAnswer_Click);
                this.btAnswer.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
                this.tpAnswer.Controls.Add(this.btAnswer);

                // btAnswerHandUp
                // 
                this.btAnswerHandUp = new System.Windows.Forms.Button();
                this.btAnswerHandUp.Location = new System.Drawing.Point(247, 48);
                this.btAnswerHandUp.Name = ctrlName_btArrayAnswerHandUp;
                this.btAnswerHandUp.Size = new System.Drawing.Size(130, 150);
                this.btAnswerHandUp.TabIndex = 0;
                this.btAnswerHandUp.UseVisualStyleBackColor = true;
                // This shares btCallHangUp_Click with btCallHandUp, so a change to that handler
                // affects both the Call page and the Answer page.
                this.btAnswerHandUp.Click += new System.EventHandler(this.btCallHangUp_Click);
                // Image keys are plain resource lookup strings. A key missing from the resource
                // file leaves this button with no image.
                this.btAnswerHandUp.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
                this.tpAnswer.Controls.Add(this.btAnswerHandUp);
            }
            catch (System.IndexOutOfRangeException exIndexOutOfRange) { ; }
        } // Init_TpAnswer()
    } // class Form1
} // namespace MT2503
