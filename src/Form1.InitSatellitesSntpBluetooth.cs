/*
 * Builds the controls of the satellite chart, SNTP and Bluetooth management tab pages at runtime,
 * and sets the visibility, enabled state and text of the serial-setting and module controls. Each
 * Init method creates new controls, stores them in fields of this partial form class, sets their
 * layout and Name, and adds them to a tab page or group box field that must already exist. Click
 * handlers declared elsewhere in the class are attached here, so list and button clicks go from
 * these controls into that code. The two Switch methods take integers compared with Enum_FunEnable
 * members, and every method here ignores IndexOutOfRangeException, which keeps any change made
 * before the throw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using Advantech.Common;


namespace MT2503
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        //==============GpsSatellites==============//
        private void Init_TpGpsSatellites()
        {
            // Builds the satellite tab from two borderless status text boxes and a chart below
            // them with one series. These strings are used only as the Name of each control or
            // series; code reaches the controls through the fields, not by these names.
            string strControlName = "seriesArrayGpsChartSatellites_",
                strControlArrayNamePreFix = "chartArrayGpsSatellites_",
                strControlTextBox_1 = "tbArraySatellitesInView_",
                strControlTextBox_2 = "tbArraySatellitesInUse_";

            // Only IndexOutOfRangeException is caught, so a null tpSatellites or any other failure
            // still reaches the caller.
            try
            {
                // Each call assigns a new TextBox to the field and adds it to the tab page, so a
                // second call leaves two boxes in the tab page's Controls with only the newer one
                // in the field.
                tbSatellitesInView = new System.Windows.Forms.TextBox();

                // The WhiteSmoke background and no border make the box blend into the WhiteSmoke
                // chart behind it, so the value looks like plain text rather than an input field.
                tbSatellitesInView.BackColor = System.Drawing.Color.WhiteSmoke;
                tbSatellitesInView.BorderStyle = System.Windows.Forms.BorderStyle.None;
                tbSatellitesInView.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // Both status boxes share x 95. This one spans y 2 to 21 and the in-use box starts
                // at y 20, so the two overlap by one pixel.
                tbSatellitesInView.Location = new System.Drawing.Point(95, 2);
                tbSatellitesInView.Name = strControlTextBox_1;
                tbSatellitesInView.Size = new System.Drawing.Size(69, 19);
                tbSatellitesInView.TabIndex = 8;
                this.tpSatellites.Controls.Add(this.tbSatellitesInView);

                tbSatellitesInUse = new System.Windows.Forms.TextBox();

                tbSatellitesInUse.BackColor = System.Drawing.Color.WhiteSmoke;
                tbSatellitesInUse.BorderStyle = System.Windows.Forms.BorderStyle.None;
                tbSatellitesInUse.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                tbSatellitesInUse.Location = new System.Drawing.Point(95, 20);
                tbSatellitesInUse.Name = strControlTextBox_2;
                tbSatellitesInUse.Size = new System.Drawing.Size(51, 19);
                tbSatellitesInUse.TabIndex = 9;
                this.tpSatellites.Controls.Add(this.tbSatellitesInUse);

                // BeginInit and EndInit bracket the chart's setup so the chart treats these
                // property changes as one initialization batch. The chart area and legend are
                // added inside the bracket, and the series after it.
                chartGpsSatellites = new System.Windows.Forms.DataVisualization.Charting.Chart();
                ((System.ComponentModel.ISupportInitialize)(chartGpsSatellites)).BeginInit();

                chartGpsSatellites.BackColor = System.Drawing.Color.WhiteSmoke;
                chartGpsSatellites.BackImageTransparentColor = System.Drawing.Color.WhiteSmoke;
                chartGpsSatellites.BackSecondaryColor = System.Drawing.Color.WhiteSmoke;
                chartGpsSatellites.BorderlineColor = System.Drawing.Color.WhiteSmoke;
                // An x of -10 starts the chart 10 pixels left of the tab page edge. Its top at y
                // 25 falls under the in-use box (y 20 to 39), but both text boxes were added to
                // Controls first, so they stay in front of the chart in z-order.
                chartGpsSatellites.Location = new System.Drawing.Point(-10, 25);
                chartGpsSatellites.Name = strControlArrayNamePreFix;
                chartGpsSatellites.Size = new System.Drawing.Size(449, 238);
                chartGpsSatellites.TabIndex = 4;
                chartGpsSatellites.Text = "chart1";
                this.tpSatellites.Controls.Add(this.chartGpsSatellites);

                // The chart area and legend are matched by the names set on them. The series below
                // refers to both by the same strings, so a rename here needs the same rename
                // there.
                System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
                System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();

                chartArea1.Name = "ChartArea1";
                chartGpsSatellites.ChartAreas.Add(chartArea1);

                // The legend is registered but hidden, so the series' Legend reference still
                // resolves while no legend box is drawn.
                legend1.Enabled = false;
                legend1.Name = "Legend1";
                chartGpsSatellites.Legends.Add(legend1);

                ((System.ComponentModel.ISupportInitialize)(chartGpsSatellites)).EndInit();

                // No ChartType is set, so the series keeps the library default, which is column.
                seriesGpsChartSatellites = new System.Windows.Forms.DataVisualization.Charting.Series();
                seriesGpsChartSatellites.ChartArea = "ChartArea1";
                seriesGpsChartSatellites.LabelBackColor = System.Drawing.Color.White;
                seriesGpsChartSatellites.Legend = "Legend1";
                seriesGpsChartSatellites.Name = strControlName;
                chartGpsSatellites.Series.Add(seriesGpsChartSatellites);
            }
            catch (System.IndexOutOfRangeException)
            {
                // The empty handler drops the exception, and the controls added before the throw
                // stay on the tab page.
                ;
            }
        }
        

        //==============GpsSatellites==============//


        //==============Sntp==============//
        private void Init_TpGprsSntp() 
        {
            // Builds the SNTP tab from a server picker, a read-only current timestamp box, a
            // time-zone picker, a group box of four labelled read-only packet fields, and a small
            // socket box. strTextBoxName_1 is used as the Name of the time-zone ComboBox.
            string strCbNameServer = "cbArraySntpServer_",
                strTextBoxName_0 = "tbArraySntpCurrentTimestamp_",
                strTextBoxName_1 = "cbArrayGprsTimeZone_",
                strTextBoxName_2 = "tbArraySntpVersion_",
                strTextBoxName_3 = "tbArrayReferenceTimestamp_",
                strTextBoxName_4 = "tbArrayReceiveTimestamp_",
                strTextBoxName_5 = "tbArrayTransmitTimestamp_",
                strLabelName_0 = "labArraySntpVersion_",
                strLabelName_1 = "labArrayReferenceTimestamp_",
                strLabelName_2 = "labArrayReceiveTimestamp_",
                strLabelName_3 = "labArrayTransmitTimestamp_",
                strGbNameSntp = "ArraySntpPacketContent_",
                strTcNameSntp = "ArraySntpSocket_";

            try
            {
                // No DropDownStyle is set, so the box stays in the default DropDown style. The
                // user can type a server that is not in Items, and that entry is then found only
                // in Text.
                cbSntpServer = new System.Windows.Forms.ComboBox();
                cbSntpServer.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                cbSntpServer.FormattingEnabled = true;
                cbSntpServer.Items.AddRange(new object[] {
            "pool.ntp.org",
            "time-nw.nist.gov",
            "tick.stdtime.gov.tw"});
                cbSntpServer.Location = new System.Drawing.Point(118, 13);
                cbSntpServer.Name = strCbNameServer;
                cbSntpServer.Size = new System.Drawing.Size(250, 26);
                cbSntpServer.TabIndex = 49;
                // SelectedIndex must come after AddRange. On an empty Items list, index 0 would
                // throw ArgumentOutOfRangeException, which the catch below does not handle.
                cbSntpServer.SelectedIndex = 0;
                this.tpSntp.Controls.Add(this.cbSntpServer);


                tbSntpCurrentTimestamp = new System.Windows.Forms.TextBox();

                tbSntpCurrentTimestamp.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                tbSntpCurrentTimestamp.Location = new System.Drawing.Point(118, 51);
                tbSntpCurrentTimestamp.Name = strTextBoxName_0;
                // ReadOnly lets the user select and copy the timestamp but not edit it. The same
                // holds for the packet fields below.
                tbSntpCurrentTimestamp.ReadOnly = true;
                tbSntpCurrentTimestamp.Size = new System.Drawing.Size(250, 26);
                tbSntpCurrentTimestamp.TabIndex = 50;
                tbSntpCurrentTimestamp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.tpSntp.Controls.Add(this.tbSntpCurrentTimestamp);

                cbGprsTimeZone = new System.Windows.Forms.ComboBox();
                cbGprsTimeZone.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                cbGprsTimeZone.FormattingEnabled = true;
                // The 26 entries run in whole-hour steps from GMT-12 to GMT+13, so an item's index
                // minus 12 equals its offset in hours. For example, index 0 is -12, index 12 is
                // +00 and index 25 is +13.
                cbGprsTimeZone.Items.AddRange(new object[] {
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
            "(GMT+13:00) Tonga"});
                cbGprsTimeZone.Location = new System.Drawing.Point(118, 89);
                cbGprsTimeZone.Name = strTextBoxName_1;
                cbGprsTimeZone.Size = new System.Drawing.Size(250, 26);
                // At 400 pixels the open list is wider than the 250-pixel box, which leaves room
                // for the long zone descriptions.
                cbGprsTimeZone.DropDownWidth = 400;
                cbGprsTimeZone.TabIndex = 64;
                // Index 20 gives 20 - 12 = +8 hours, the (GMT+08:00) entry. This default depends
                // on the list order above, so inserting an entry earlier in the list shifts it.
                cbGprsTimeZone.SelectedIndex = 20;
                this.tpSntp.Controls.Add(this.cbGprsTimeZone);


                // The child controls are added further down with Locations relative to this group
                // box. The box sits at (8, 131) on the tab page, so tbSntpVersion at (158, 35)
                // lands at about (166, 166) on the tab page.
                gbSntpPacketContent = new System.Windows.Forms.GroupBox();
                // SuspendLayout, ResumeLayout(false) and PerformLayout wrap only the group box's
                // own property changes. The children are added after ResumeLayout, outside the
                // suspended block.
                gbSntpPacketContent.SuspendLayout();

                gbSntpPacketContent.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                gbSntpPacketContent.Location = new System.Drawing.Point(8, 131);
                gbSntpPacketContent.Name = strGbNameSntp;
                gbSntpPacketContent.Size = new System.Drawing.Size(329, 159);
                gbSntpPacketContent.TabIndex = 62;
                // TabStop false keeps keyboard focus from stopping on the frame itself. Its child
                // fields still take part in the tab order.
                gbSntpPacketContent.TabStop = false;
                gbSntpPacketContent.Text = "Detail Packet Content";
                gbSntpPacketContent.ResumeLayout(false);
                gbSntpPacketContent.PerformLayout();

                this.tpSntp.Controls.Add(this.gbSntpPacketContent);

                // The four value boxes sit at x 158 with tops at y 35, 66, 97 and 127. Each is
                // paired with a label at x 15 whose top is 2 to 4 pixels lower, for example y 39
                // for this row.
                tbSntpVersion = new System.Windows.Forms.TextBox();
                tbSntpVersion.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                tbSntpVersion.Location = new System.Drawing.Point(158, 35);
                tbSntpVersion.Name = strTextBoxName_2;
                tbSntpVersion.ReadOnly = true;
                tbSntpVersion.Size = new System.Drawing.Size(163, 22);
                tbSntpVersion.TabIndex = 57;
                tbSntpVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.gbSntpPacketContent.Controls.Add(this.tbSntpVersion);

                tbReferenceTimestamp = new System.Windows.Forms.TextBox();
                tbReferenceTimestamp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                tbReferenceTimestamp.Location = new System.Drawing.Point(158, 66);
                tbReferenceTimestamp.Name = strTextBoxName_3;
                tbReferenceTimestamp.ReadOnly = true;
                tbReferenceTimestamp.Size = new System.Drawing.Size(163, 22);
                tbReferenceTimestamp.TabIndex = 58;
                tbReferenceTimestamp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.gbSntpPacketContent.Controls.Add(this.tbReferenceTimestamp);

                tbReceiveTimestamp = new System.Windows.Forms.TextBox();
                tbReceiveTimestamp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                tbReceiveTimestamp.Location = new System.Drawing.Point(158, 97);
                tbReceiveTimestamp.Name = strTextBoxName_4;
                tbReceiveTimestamp.ReadOnly = true;
                tbReceiveTimestamp.Size = new System.Drawing.Size(163, 22);
                // The TabIndex values of the labels and boxes in this group box are interleaved
                // (52 to 61), and 59 is not used, so tab order follows these numbers rather than
                // the order of creation.
                tbReceiveTimestamp.TabIndex = 60;
                tbReceiveTimestamp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.gbSntpPacketContent.Controls.Add(this.tbReceiveTimestamp);

                tbTransmitTimestamp = new System.Windows.Forms.TextBox();
                tbTransmitTimestamp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                tbTransmitTimestamp.Location = new System.Drawing.Point(158, 127);
                tbTransmitTimestamp.Name = strTextBoxName_5;
                tbTransmitTimestamp.ReadOnly = true;
                tbTransmitTimestamp.Size = new System.Drawing.Size(163, 22);
                tbTransmitTimestamp.TabIndex = 61;
                tbTransmitTimestamp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.gbSntpPacketContent.Controls.Add(this.tbTransmitTimestamp);

                labSntpVersion = new System.Windows.Forms.Label();
                // With AutoSize true, the label resizes to fit its text and font, so the 71 by 14
                // Size below is replaced when the text is measured.
                labSntpVersion.AutoSize = true;
                labSntpVersion.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                labSntpVersion.Location = new System.Drawing.Point(15, 39);
                labSntpVersion.Name = strLabelName_0;
                labSntpVersion.Size = new System.Drawing.Size(71, 14);
                labSntpVersion.TabIndex = 52;
                labSntpVersion.Text = "NTP Version";
                this.gbSntpPacketContent.Controls.Add(this.labSntpVersion);


                labReferenceTimestamp = new System.Windows.Forms.Label();
                labReferenceTimestamp.AutoSize = true;
                labReferenceTimestamp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                labReferenceTimestamp.Location = new System.Drawing.Point(15, 70);
                labReferenceTimestamp.Name = strLabelName_1;
                labReferenceTimestamp.Size = new System.Drawing.Size(126, 14);
                labReferenceTimestamp.TabIndex = 53;
                labReferenceTimestamp.Text = "Reference Timestamp";
                this.gbSntpPacketContent.Controls.Add(this.labReferenceTimestamp);


                labReceiveTimestamp = new System.Windows.Forms.Label();
                labReceiveTimestamp.AutoSize = true;
                labReceiveTimestamp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                labReceiveTimestamp.Location = new System.Drawing.Point(15, 99);
                labReceiveTimestamp.Name = strLabelName_2;
                labReceiveTimestamp.Size = new System.Drawing.Size(113, 14);
                labReceiveTimestamp.TabIndex = 55;
                labReceiveTimestamp.Text = "Receive Timestamp";
                this.gbSntpPacketContent.Controls.Add(this.labReceiveTimestamp);


                labTransmitTimestamp = new System.Windows.Forms.Label();
                labTransmitTimestamp.AutoSize = true;
                labTransmitTimestamp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                labTransmitTimestamp.Location = new System.Drawing.Point(15, 130);
                labTransmitTimestamp.Name = strLabelName_3;
                labTransmitTimestamp.Size = new System.Drawing.Size(118, 14);
                labTransmitTimestamp.TabIndex = 56;
                labTransmitTimestamp.Text = "Transmit Timestamp";
                this.gbSntpPacketContent.Controls.Add(this.labTransmitTimestamp);


                // This small 6.75-point box at x 387 sits just right of the server combo box,
                // which spans x 118 to 368 on the same tab page.
                tbSntpSocket = new System.Windows.Forms.TextBox();
                tbSntpSocket.Font = new System.Drawing.Font("Calibri", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                tbSntpSocket.Location = new System.Drawing.Point(387, 59);
                tbSntpSocket.Name = strTcNameSntp;
                tbSntpSocket.ReadOnly = true;
                tbSntpSocket.Size = new System.Drawing.Size(40, 18);
                tbSntpSocket.TabIndex = 47;
                tbSntpSocket.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                
                // It is added to the tab page itself, not to the group box, so its location is in
                // tab page coordinates.
                this.tpSntp.Controls.Add(this.tbSntpSocket);

            }
            catch (System.IndexOutOfRangeException)
            {
                ;
            }
        }
        //==============Sntp==============//



        //==============BtManage==============//
        private void Init_TpBtManage() 
        {
            // Fills three group boxes that must already exist. gbLocalInfo gets the local name box
            // and its Change button, gbPairInfo gets a two-column list of paired devices, and
            // gbBtDevicesList gets a query button and a one-column list of devices. The click
            // handlers attached here are declared elsewhere in the class and receive events only
            // from these new instances.
            string strControlName = "tbArrayBtDevLocalName_",
                strButtonName = "btArrayBtDevLocalName_",
                strButtonName_1 = "btArrayBtGetDevicesList_",
                strListViewBtPairName = "listViewArrayBtPairList_",
                strListViewBtDevicesList = "listViewArrayBtDevicesList_";

            try
            {
                 tbBtDevLocalName = new System.Windows.Forms.TextBox();
                // The x is written as 223 - 88 = 135. The 160-pixel box then ends at 295, and the
                // Change button below, at 460 - 130 = 330, starts 35 pixels to its right.
                tbBtDevLocalName.Location = new System.Drawing.Point(223 - 88, 19);
                tbBtDevLocalName.Name = strControlName;
                tbBtDevLocalName.Size = new System.Drawing.Size(160, 26);
                tbBtDevLocalName.TabIndex = 50;
                // MaxLength 24 limits what the user can type. The TextBox does not cut text
                // assigned from code to this length.
                tbBtDevLocalName.MaxLength = 24;
                
                this.gbLocalInfo.Controls.Add(this.tbBtDevLocalName);

                //========Pair Start========//
                clmBtDeviceWaitDeleteName = new System.Windows.Forms.ColumnHeader();
                // The column widths 305 and 100 add up to 405, two pixels under the list width of
                // 407 set below.
                const int ARY_CT_DELETENAME_WIDTH = 305;
                clmBtDeviceWaitDeleteName.Text = "MAC : Name : PIN";
                clmBtDeviceWaitDeleteName.Width = ARY_CT_DELETENAME_WIDTH;

                clmBtDeviceWaitDeleteProfile = new System.Windows.Forms.ColumnHeader();
                const int ARY_CT_DELETEPROFILE_WIDTH = 100;
                clmBtDeviceWaitDeleteProfile.Text = "Profile-ID";
                clmBtDeviceWaitDeleteProfile.Width = ARY_CT_DELETEPROFILE_WIDTH;

                listViewBtDeviceWaitDelete = new System.Windows.Forms.ListView();
                listViewBtDeviceWaitDelete.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] 
                { this.clmBtDeviceWaitDeleteName, this.clmBtDeviceWaitDeleteProfile });
                listViewBtDeviceWaitDelete.Location = new System.Drawing.Point(9, 16);
                listViewBtDeviceWaitDelete.Name = strListViewBtPairName;
                listViewBtDeviceWaitDelete.Size = new System.Drawing.Size(407, 78);
                listViewBtDeviceWaitDelete.TabIndex = 1;
                listViewBtDeviceWaitDelete.UseCompatibleStateImageBehavior = false;
                // Details view is needed for the column headers to show, because the other
                // ListView views ignore Columns.
                listViewBtDeviceWaitDelete.View = System.Windows.Forms.View.Details;
                // A ListView raises MouseClick when an item is clicked. With MultiSelect set to
                // false just below, the handler sees at most one selected item.
                this.listViewBtDeviceWaitDelete.MouseClick += ListView_BtDeviceDelete_Click;
                // Set ListViewer can't multiple select
                this.listViewBtDeviceWaitDelete.MultiSelect = false;
                // Clear all items
                this.listViewBtDeviceWaitDelete.Items.Clear();
                this.gbPairInfo.Controls.Add(this.listViewBtDeviceWaitDelete);
                //========Pair End========//

                btBtDevLocalName = new System.Windows.Forms.Button();
                btBtDevLocalName.Location = new System.Drawing.Point(460 - 130, 18);
                btBtDevLocalName.Name = strButtonName;
                btBtDevLocalName.Size = new System.Drawing.Size(80, 23);
                btBtDevLocalName.TabIndex = 7;
                btBtDevLocalName.Text = "Change";
                btBtDevLocalName.UseVisualStyleBackColor = true;
                // Pressing Change calls btBtSetDevLocalName_Click, and the name it can read is in
                // tbBtDevLocalName, which is limited to 24 typed characters.
                this.btBtDevLocalName.Click += new System.EventHandler(this.btBtSetDevLocalName_Click);
                
                
                this.gbLocalInfo.Controls.Add(this.btBtDevLocalName);




                btBtGetDevicesList = new System.Windows.Forms.Button();
                btBtGetDevicesList.Font = new System.Drawing.Font("Calibri", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // The button at x 209 with width 207 ends at 416, the same right edge as the
                // device list below (9 + 407) in gbBtDevicesList.
                btBtGetDevicesList.Location = new System.Drawing.Point(209, 18);
                btBtGetDevicesList.Name = strButtonName_1;
                btBtGetDevicesList.Size = new System.Drawing.Size(207, 26);
                // TabIndex 7 repeats the Change button's value. Tab order is counted per parent
                // container, and the two buttons sit in different group boxes.
                btBtGetDevicesList.TabIndex = 7;
                btBtGetDevicesList.Text = "Get  Device  List";
                btBtGetDevicesList.UseVisualStyleBackColor = true;
                this.btBtGetDevicesList.Click += new System.EventHandler(this.btBtGetDevicesList_Click);

                this.gbBtDevicesList.Controls.Add(this.btBtGetDevicesList);

                // Passing this.components to the constructor adds the ToolTip to the form's
                // component container, which disposes it together with the form.
                this.toolTipBtGetDevicesList = new System.Windows.Forms.ToolTip(this.components);
                this.toolTipBtGetDevicesList.SetToolTip(this.btBtGetDevicesList, "click to query Bluetooth devices");
                //================================================//

                //================================================//
                clmBtDeviceWaitPair = new System.Windows.Forms.ColumnHeader();
                // The single 405-pixel column spans the 407-pixel list width minus 2, matching the
                // sum of the paired list's two columns.
                const int ARY_CT_NAME_WIDTH = 405;
                clmBtDeviceWaitPair.Text = "MAC : Name";
                clmBtDeviceWaitPair.Width = ARY_CT_NAME_WIDTH;

                listViewBtDeviceWaitPair = new System.Windows.Forms.ListView();
                listViewBtDeviceWaitPair.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.clmBtDeviceWaitPair });
                // The list top at y 18 is the same as the query button's. The button was added to
                // gbBtDevicesList first, so it stays in front where the two overlap (x 209 to 416,
                // y 18 to 44).
                listViewBtDeviceWaitPair.Location = new System.Drawing.Point(9, 18);
                listViewBtDeviceWaitPair.Name = strListViewBtDevicesList;
                listViewBtDeviceWaitPair.Size = new System.Drawing.Size(407, 115);
                listViewBtDeviceWaitPair.TabIndex = 1;
                listViewBtDeviceWaitPair.UseCompatibleStateImageBehavior = false;
                listViewBtDeviceWaitPair.View = System.Windows.Forms.View.Details;
                // As with the paired list, MouseClick fires for item clicks, and with MultiSelect
                // false ListView_BtDevicePair_Click gets at most one selected device.
                this.listViewBtDeviceWaitPair.MouseClick += ListView_BtDevicePair_Click;
                this.listViewBtDeviceWaitPair.MultiSelect = false;      // Set ListViewer can't multiple select
                this.gbBtDevicesList.Controls.Add(this.listViewBtDeviceWaitPair);
            }
            catch (System.IndexOutOfRangeException)
            {
                ;
            }
        }
        //==============BtManage==============//

        //============ Switch_TpSerialSetting ================//
        //============ object_elements interface funtion ================//
        private void Switch_TpSerialSetting(int iIdx, int iVs, int iEn, bool bClr)
        {
            // Shows or hides, and enables or disables, the serial controls of one port row, chosen
            // by iIdx from parallel control collections. iVs and iEn are each compared with
            // FUN_ENABLE and FUN_DISABLE, and any other value leaves that property unchanged. When
            // bClr is true, only the user command box is emptied.
            try
            {
                // nudArrayTimeout is hidden in both branches, so showing a row never reveals it,
                // although its Enabled is still set below.
                if (iVs == (int)Enum_FunEnable.FUN_ENABLE)
                {
                    tbArrayPortNumber[iIdx].Visible = true;
                    tbArrayDatabits[iIdx].Visible = true;
                    cbArrayBaudRate[iIdx].Visible = true;
                    cbArrayParity[iIdx].Visible = true;
                    cbArrayStopbits[iIdx].Visible = true;
                    nudArrayTimeout[iIdx].Visible = false;
                    nudArrayScanInterval[iIdx].Visible = true;
                    btArrayOpen[iIdx].Visible = true;
                    tbArrayUserCmd[iIdx].Visible = true;
                    btArrayUserCmdLogFile[iIdx].Visible = true;
                    
                }
                else if (iVs == (int)Enum_FunEnable.FUN_DISABLE)
                {
                    tbArrayPortNumber[iIdx].Visible = false;
                    tbArrayDatabits[iIdx].Visible = false;
                    cbArrayBaudRate[iIdx].Visible = false;
                    cbArrayParity[iIdx].Visible = false;
                    cbArrayStopbits[iIdx].Visible = false;
                    nudArrayTimeout[iIdx].Visible = false;
                    nudArrayScanInterval[iIdx].Visible = false;
                    btArrayOpen[iIdx].Visible = false;
                    tbArrayUserCmd[iIdx].Visible = false;
                    btArrayUserCmdLogFile[iIdx].Visible = false;

                }

                // Enabling works on two groups in opposite directions. Enabling the port
                // parameters disables the user command box and its log-file button, and disabling
                // the parameters enables them. For example, iEn = FUN_DISABLE greys out the baud
                // rate while tbArrayUserCmd becomes editable. btArrayOpen's Enabled is not changed
                // in either branch.
                if (iEn == (int)Enum_FunEnable.FUN_ENABLE)
                {
                    tbArrayPortNumber[iIdx].Enabled = true;
                    tbArrayDatabits[iIdx].Enabled = true;
                    cbArrayBaudRate[iIdx].Enabled = true;
                    cbArrayParity[iIdx].Enabled = true;
                    cbArrayStopbits[iIdx].Enabled = true;
                    nudArrayTimeout[iIdx].Enabled = true;
                    nudArrayScanInterval[iIdx].Enabled = true;
                    tbArrayUserCmd[iIdx].Enabled = false;
                    btArrayUserCmdLogFile[iIdx].Enabled = false;
                }
                else if (iEn == (int)Enum_FunEnable.FUN_DISABLE)
                {
                    tbArrayPortNumber[iIdx].Enabled = false;
                    tbArrayDatabits[iIdx].Enabled = false;
                    cbArrayBaudRate[iIdx].Enabled = false;
                    cbArrayParity[iIdx].Enabled = false;
                    cbArrayStopbits[iIdx].Enabled = false;
                    nudArrayTimeout[iIdx].Enabled = false;
                    nudArrayScanInterval[iIdx].Enabled = false;
                    tbArrayUserCmd[iIdx].Enabled = true;
                    btArrayUserCmdLogFile[iIdx].Enabled = true;

                }

                // Clearing runs after the visibility and enable steps and does not depend on iVs
                // or iEn.
                if (bClr == true)// clear textbox
                {
                    tbArrayUserCmd[iIdx].Text = string.Empty;
                }
            }
            catch (System.IndexOutOfRangeException)
            {
                // If iIdx is out of range and a collection indexer throws
                // IndexOutOfRangeException, the controls already updated keep their new state and
                // the remaining lines are skipped without notice.
                ;
            }

        }

        //============ Switch_TpSerialSetting ================//


        //=========== object_elements interface funtion ============//
        private void Switch_TpModule(int iVs, int iEn, bool bClr)       
        {
            // Applies the same show, enable and clear pattern to the single module information
            // boxes and the GPS, NMEA and Bluetooth buttons, so no row index is needed.
            try
            {
                if (iVs == (int)Enum_FunEnable.FUN_ENABLE)
                {
                    // string.Compare over 7 characters from position 0 of both strings returns 0
                    // only when the node text starts with the seven-character literal, and in that
                    // case the GSM radio box replaces the IMEI box. Node text shorter than seven
                    // characters compares unequal, so the IMEI box is shown.
                    if (string.Compare(this.treeModuleNode.Text, 0, "GB-1916", 0, 7) != 0)
                    {
                        this.tbIMEI.Visible = true;
                        this.tbGsmRadio.Visible = false;
                    }
                    else
                    {
                        this.tbIMEI.Visible = false;
                        this.tbGsmRadio.Visible = true;
                    }
                    this.tbProductSerialNumber.Visible = true;
                    this.tbManufacturer.Visible = true;
                    this.tbModel.Visible = true;
                    this.tbRevision.Visible = true;
                    this.tbBtMacAddr.Visible = true;
                    this.tbGpsFwVersion.Visible = true;
                    this.btGpsOpen.Visible = true;
                    this.cbGpsTimeZone.Visible = true;
                    this.btGpsNmeaOpen.Visible = true;
                    this.btBluetoothOpen.Visible = true;
                }
                else if (iVs == (int)Enum_FunEnable.FUN_DISABLE)
                {
                    // Hiding turns off both the IMEI box and the GSM radio box, whatever the node
                    // text is.
                    this.tbIMEI.Visible = false;
                    this.tbGsmRadio.Visible = false;
                    this.tbProductSerialNumber.Visible = false;
                    this.tbManufacturer.Visible = false;
                    this.tbModel.Visible = false;
                    this.tbRevision.Visible = false;
                    this.tbBtMacAddr.Visible = false;
                    this.tbGpsFwVersion.Visible = false;
                    this.btGpsOpen.Visible = false;
                    this.cbGpsTimeZone.Visible = false;
                    this.btGpsNmeaOpen.Visible = false;
                    this.btBluetoothOpen.Visible = false;
                }

                if (iEn == (int)Enum_FunEnable.FUN_ENABLE)
                {
                    // Enabling turns on both the IMEI box and the GSM radio box, although only one
                    // of them is made visible by the branch above.
                    this.tbIMEI.Enabled = true;
                    this.tbGsmRadio.Enabled = true;
                    this.tbProductSerialNumber.Enabled = true;
                    this.tbManufacturer.Enabled = true;
                    this.tbModel.Enabled = true;
                    this.tbRevision.Enabled = true;
                    this.tbBtMacAddr.Enabled = true;
                    this.tbGpsFwVersion.Enabled = true;
                    this.btGpsOpen.Enabled = true;
                    this.cbGpsTimeZone.Enabled = true;
                    this.btGpsNmeaOpen.Enabled = true;
                    this.btBluetoothOpen.Enabled = true;
                }
                else if (iEn == (int)Enum_FunEnable.FUN_DISABLE)
                {
                    this.tbIMEI.Enabled = false;
                    this.tbGsmRadio.Enabled = false;
                    this.tbProductSerialNumber.Enabled = false;
                    this.tbManufacturer.Enabled = false;
                    this.tbModel.Enabled = false;
                    this.tbRevision.Enabled = false;
                    this.tbBtMacAddr.Enabled = false;
                    this.tbGpsFwVersion.Enabled = false;
                    this.btGpsOpen.Enabled = false;
                    this.cbGpsTimeZone.Enabled = false;
                    this.btGpsNmeaOpen.Enabled = false;
                    this.btBluetoothOpen.Enabled = false;
                }

                // Clearing empties the eight text boxes only. The time-zone combo box selection
                // and the buttons keep their state.
                if (bClr == true)
                {
                    this.tbIMEI.Text = string.Empty;
                    this.tbGsmRadio.Text = string.Empty;
                    this.tbProductSerialNumber.Text = string.Empty;
                    this.tbManufacturer.Text = string.Empty;
                    this.tbModel.Text = string.Empty;
                    this.tbRevision.Text = string.Empty;
                    this.tbBtMacAddr.Text = string.Empty;
                    this.tbGpsFwVersion.Text = string.Empty;
                }
            }
            catch (System.IndexOutOfRangeException)
            {
                ;
            }

        }
    }
}
