/*
 * Creates at runtime the controls of two tab pages, tpMessage and tpGpsPosition, stores each one
 * in a Form1 field and adds it either to the page or to a group box on that page. Init_TpMessage
 * builds a send group that holds a number box, a send button and a content box, and places a
 * read-only recent-contact box and two labels directly on the page. Init_TpGpsPosition fills the
 * GPS page with read-only black text boxes in four rows, a hidden map link, and a small group
 * holding a reset-mode list, an Apply button and a reset-time box. Both methods need tpMessage and
 * tpGpsPosition to exist before they run, since every control is added to those pages' Controls
 * collections. Because the controls are kept in fields rather than locals, the attached click
 * handlers and any other Form1 method can read or write them after these methods return.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MT2503;


namespace MT2503
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds the message page. Positions of controls inside gbMsgSend are measured from the
        /// group, which sits at (217, -9) on tpMessage. So tbMsgNumber at (7, 30) lands at (224,
        /// 21) on the page, and tbMsgContent at (14, 110) lands at (231, 101). The negative y moves
        /// the group's top border 9 pixels above the visible page.
        /// </summary>
        private void Init_TpMessage()
        {
            // Each string is used unchanged as a control's Name, and nothing here appends a number
            // after the trailing underscore.
            string
            FORMAT_strGroupSendMessage = "gbArrayMsgSend_",
            FORMAT_strBtSendMessage   =  "btArrayMsgSend_",
            FORMAT_strTbMessageNumber  = "tbArrayMsgNumber_",
            FORMAT_strTbMessageContent  = "tbArrayMsgContent_",
            FORMAT_strTbMsgRecentContact  = "tbArrayMsgRecentContact_",
            FORMAT_strLabMsgRecentContact = "labArrayMsgRecentContact_",
            FORMAT_strLabMessageContent = "labArrayMessageContent_";
          
            // An IndexOutOfRangeException raised anywhere in the block stops construction at that
            // point and is discarded. Controls already added stay on the page, and fields not yet
            // reached keep whatever value they had. Any other exception type passes up to the
            // caller.
            try
            {
                // Reads the resources stored for the Form1 type; it is used here only to fetch the
                // send button's image.
                ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
                gbMsgSend = new GroupBox();
                // Layout of the group is suspended while its bounds are set. It is then resumed
                // with false, which lifts the suspension without forcing an immediate layout; the
                // children are added only after that.
                gbMsgSend.SuspendLayout();
                // 
                // gbMsgSend
                // 
                gbMsgSend.Location = new Point(217, -9);
                gbMsgSend.Name = FORMAT_strGroupSendMessage;
                // At 230 by 343 from y -9, the group's bottom edge falls at y 334 on the page.
                gbMsgSend.Size = new Size(230, 343);
                gbMsgSend.TabIndex = 18;
                gbMsgSend.TabStop = false;
                gbMsgSend.ResumeLayout(false);
                // The group is added to the page before its children, so each later Controls.Add
                // places a child inside a group that already has a parent.
                this.tpMessage.Controls.Add(gbMsgSend);
                // 
                // tbMsgNumber
                // 
                tbMsgNumber = new TextBox();
                tbMsgNumber.BackColor = Color.PaleTurquoise;
                tbMsgNumber.Font = new Font("Calibri", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
                tbMsgNumber.Location = new Point(7, 30);
                // Multiline keeps the 37-pixel height given in Size, where a single-line box would
                // size its height from the 14.25 point font.
                tbMsgNumber.Multiline = true;
                tbMsgNumber.Name = FORMAT_strTbMessageNumber;
                tbMsgNumber.Size = new Size(168, 37);
                tbMsgNumber.TabIndex = 18;
                // The number box and send button share the group's top row. The box spans x 7 to
                // 175 and the button starts at 181, leaving a 6-pixel gap.
                gbMsgSend.Controls.Add(tbMsgNumber);
                // 
                // btMsgSend
                // 
                btMsgSend = new Button();
                btMsgSend.Location = new Point(181, 29);
                btMsgSend.Name = FORMAT_strBtSendMessage;
                btMsgSend.Size = new Size(38, 39);
                btMsgSend.TabIndex = 17;
                btMsgSend.UseVisualStyleBackColor = true;
                // Clicking the button runs btMsgSend_Click on the form.
                btMsgSend.Click += btMsgSend_Click;
                // GetObject returns the object stored under that key, cast to Image. A key missing
                // from the resources yields null, and the button then shows no image.
                btMsgSend.Image = ((Image)(resources.GetObject("pictureBox3.Image")));
                gbMsgSend.Controls.Add(btMsgSend);
                // 
                // tbMsgContent
                // 
                tbMsgContent = new TextBox();
                tbMsgContent.BackColor = Color.PaleTurquoise;
                tbMsgContent.BorderStyle = BorderStyle.None;
                tbMsgContent.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
                tbMsgContent.Location = new Point(14, 110);
                tbMsgContent.Multiline = true;
                tbMsgContent.Name = FORMAT_strTbMessageContent;
                // A 201 by 201 box starting at (14, 110) inside the group ends at (215, 311),
                // within the group's 230 by 343 bounds.
                tbMsgContent.Size = new Size(201, 201);
                tbMsgContent.TabIndex = 0;
                gbMsgSend.Controls.Add(tbMsgContent);
                // 
                // tbMsgRecentContact
                // 
                tbMsgRecentContact = new TextBox();
                tbMsgRecentContact.BackColor = Color.PaleTurquoise;
                tbMsgRecentContact.BorderStyle = BorderStyle.None;
                tbMsgRecentContact.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
                // Unlike the content box, this box goes on the page itself, not inside gbMsgSend.
                // At (10, 99) and 201 wide it spans x 10 to 211, just left of the group, which
                // starts at x 217.
                tbMsgRecentContact.Location = new Point(10, 99);
                tbMsgRecentContact.Multiline = true;
                tbMsgRecentContact.Name = FORMAT_strTbMsgRecentContact;
                // ReadOnly lets the box show text set from code while the user cannot type into
                // it.
                tbMsgRecentContact.ReadOnly = true;
                tbMsgRecentContact.Size = new Size(201, 201);
                tbMsgRecentContact.TabIndex = 0;
                

                this.tpMessage.Controls.Add(tbMsgRecentContact);
                // 
                // labMsgRecentContact
                // 
                labMsgRecentContact = new Label();
                // AutoSize resizes the label to fit its text, so the Size set below serves only as
                // a starting value.
                labMsgRecentContact.AutoSize = true;
                labMsgRecentContact.Font = new Font("Calibri", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                // This label at y 76 sits above the recent-contact box at y 99. labMessageContent
                // at x 238 sits above the content box, whose page position is (231, 101).
                labMsgRecentContact.Location = new Point(14, 76);
                labMsgRecentContact.Name = FORMAT_strLabMsgRecentContact;
                labMsgRecentContact.Size = new Size(90, 15);
                labMsgRecentContact.TabIndex = 0;
                labMsgRecentContact.Text = "Recent Contact";
                this.tpMessage.Controls.Add(labMsgRecentContact);
                // 
                // labMessageContent
                // 
                labMessageContent = new Label();
                labMessageContent.AutoSize = true;
                labMessageContent.Font = new Font("Calibri", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                labMessageContent.Location = new Point(238, 76);
                labMessageContent.Name = FORMAT_strLabMessageContent;
                labMessageContent.Size = new Size(102, 15);
                labMessageContent.TabIndex = 1;
                labMessageContent.Text = "Message Content";
                this.tpMessage.Controls.Add(labMessageContent);

            }
            catch (IndexOutOfRangeException e)
            { 
            }
        }

        /// <summary>
        /// Builds the GPS position page as a grid of boxes the user cannot edit. Row one is at y 7
        /// and 90 high (status, coordinate). Row two is at y 98 and 69 high (altitude, speed,
        /// satellites, fix mode). Row three is at y 168 and 54 high (UTC and local date and time).
        /// Row four is at y 222 and 49 high (PDOP, HDOP, VDOP), with the reset group at its right.
        /// Rows follow on with no gap: for example, 98 + 69 = 167 and the next row starts at 168,
        /// while row three ends at 168 + 54 = 222, where row four starts.
        /// </summary>
        private void Init_TpGpsPosition()
        {
            // As on the message page, each string is used as it stands as a Name, including those
            // for the group, the list and the button.
            String 
            FORMAT_strTbGpsStatus = "tbArrayGpsStatus_",
            FORMAT_strTbGpsCoordinate = "tbArrayGpsCoordinate_",
            FORMAT_strTbGpsAltitude = "tbArrayGpsAltitude_",
            FORMAT_strTbGpsSpeed = "tbArrayGpsSpeed_",
            FORMAT_strTbGpsSatellites = "tbArrayGpsSatellites_",
            FORMAT_strTbGpsUtcDate = "tbArrayGpsUtcDate_",
            FORMAT_strTbGpsUtcTime = "tbArrayGpsUtcTime_",
            FORMAT_strTbGpsLocalDate = "tbArrayGpsLocalDate_",
            FORMAT_strTbGpsLocalTime = "tbArrayGpsLocalTime_",
            FORMAT_strTbGpsPdop = "tbArrayGpsPdop_",
            FORMAT_strTbGpsHdop = "tbArrayGpsHdop_",
            FORMAT_strTbGpsVdop = "tbArrayGpsVdop_",
            FORMAT_strLinkGpsShowMap = "linkArrayGpsShowMap_",
            FORMAT_strLableGpsResetMode = "labArrayGpsResetMode_",
            FORMAT_strCbGpsResetMode = "cbArrayGpsResetMode_",
            FORMAT_strBtGpsResetMode = "btArrayGpsResetMode_",
            FORMAT_strGroupGpsResetMode = "gbArrayGpsResetMode_";
            // As in Init_TpMessage, only an IndexOutOfRangeException is caught and dropped,
            // leaving any controls added before it in place.
            try
            {
                // The map link is created and added to the page before the coordinate box, whose
                // area (x 124 to 433, y 7 to 97) contains the link's position at (358, 76). A
                // control added earlier sits higher in the z-order, so the link is drawn over the
                // coordinate box when it is shown.
                linkGpsShowMap = new LinkLabel();
                linkGpsShowMap.AutoSize = true;
                linkGpsShowMap.BackColor = Color.Black;
                linkGpsShowMap.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                linkGpsShowMap.ForeColor = Color.FromArgb(0, 0, 192);
                linkGpsShowMap.LinkColor = Color.Cyan;
                linkGpsShowMap.Location = new Point(358, 76);
                linkGpsShowMap.Name = FORMAT_strLinkGpsShowMap;
                linkGpsShowMap.Size = new Size(73, 18);
                linkGpsShowMap.TabIndex = 3;
                linkGpsShowMap.TabStop = true;
                linkGpsShowMap.Text = "Show Map";
                // The link starts hidden and appears only when code sets Visible to true.
                linkGpsShowMap.Visible = false;
                // Clicking the link text raises LinkClicked, which is handled by
                // linkArrayGpsShowMap_LinkClicked.
                linkGpsShowMap.LinkClicked += new LinkLabelLinkClickedEventHandler(linkArrayGpsShowMap_LinkClicked);

                this.tpGpsPosition.Controls.Add(linkGpsShowMap);

                // 
                // tbGpsStatus
                // 
                tbGpsStatus = new TextBox();
                tbGpsStatus.BackColor = Color.Black;
                // Uses 20.25 point bold white text on black; Multiline keeps the 90-pixel height
                // from Size instead of one line of that font.
                tbGpsStatus.Font = new Font("Calibri", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                tbGpsStatus.ForeColor = Color.White;
                tbGpsStatus.Location = new Point(14, 7);
                tbGpsStatus.Multiline = true;
                tbGpsStatus.Name = FORMAT_strTbGpsStatus;
                tbGpsStatus.ReadOnly = true;
                tbGpsStatus.Size = new Size(108, 90);
                tbGpsStatus.TabIndex = 1;
                tbGpsStatus.TextAlign = HorizontalAlignment.Center;
                this.tpGpsPosition.Controls.Add(tbGpsStatus);
                // 
                // tbGpsCoordinate
                // 
                tbGpsCoordinate = new TextBox();
                tbGpsCoordinate.BackColor = Color.Black;
                tbGpsCoordinate.Font = new Font("Calibri", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                tbGpsCoordinate.ForeColor = Color.White;
                tbGpsCoordinate.Location = new Point(124, 7);
                tbGpsCoordinate.Multiline = true;
                tbGpsCoordinate.Name = FORMAT_strTbGpsCoordinate;
                tbGpsCoordinate.ReadOnly = true;
                tbGpsCoordinate.Size = new Size(309, 90);
                tbGpsCoordinate.TabIndex = 3;
                // Status is centered, while the coordinate box is right-aligned, so coordinate
                // text sits against its right edge at x 433.
                tbGpsCoordinate.TextAlign = HorizontalAlignment.Right;
                this.tpGpsPosition.Controls.Add(tbGpsCoordinate);
                // 
                // tbGpsAltitude
                // 
                tbGpsAltitude = new TextBox();
                tbGpsAltitude.BackColor = Color.Black;
                tbGpsAltitude.Font = new Font("Calibri", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                tbGpsAltitude.ForeColor = Color.White;
                tbGpsAltitude.Location = new Point(13, 98);
                tbGpsAltitude.Multiline = true;
                tbGpsAltitude.Name = FORMAT_strTbGpsAltitude;
                tbGpsAltitude.ReadOnly = true;
                tbGpsAltitude.Size = new Size(108, 69);
                tbGpsAltitude.TabIndex = 14;
                tbGpsAltitude.TextAlign = HorizontalAlignment.Center;
                this.tpGpsPosition.Controls.Add(tbGpsAltitude);
                // 
                // tbGpsSpeed
                // 
                tbGpsSpeed = new TextBox();
                tbGpsSpeed.BackColor = Color.Black;
                tbGpsSpeed.Font = new Font("Calibri", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                tbGpsSpeed.ForeColor = Color.White;
                tbGpsSpeed.Location = new Point(124, 98);
                tbGpsSpeed.Multiline = true;
                tbGpsSpeed.Name = FORMAT_strTbGpsSpeed;
                tbGpsSpeed.ReadOnly = true;
                tbGpsSpeed.Size = new Size(98, 69);
                tbGpsSpeed.TabIndex = 16;
                tbGpsSpeed.TextAlign = HorizontalAlignment.Center;
                this.tpGpsPosition.Controls.Add(tbGpsSpeed);
                // 
                // tbGpsSatellites
                // 
                tbGpsSatellites = new TextBox();
                tbGpsSatellites.BackColor = Color.Black;
                tbGpsSatellites.Font = new Font("Calibri", 12.75F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                tbGpsSatellites.ForeColor = Color.White;
                // Satellites gets no TextAlign, so unlike its neighbours it keeps the TextBox
                // default of left alignment.
                tbGpsSatellites.Location = new Point(225, 98);
                tbGpsSatellites.Multiline = true;
                tbGpsSatellites.Name = FORMAT_strTbGpsSatellites;
                tbGpsSatellites.ReadOnly = true;
                tbGpsSatellites.Size = new Size(107, 69);
                tbGpsSatellites.TabIndex = 18;
                this.tpGpsPosition.Controls.Add(tbGpsSatellites);
                // 
                // tbGpsFixMode
                // 
                tbGpsFixMode = new TextBox();
                tbGpsFixMode.BackColor = Color.Black;
                tbGpsFixMode.Font = new Font("Calibri", 12.75F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                tbGpsFixMode.ForeColor = Color.White;
                // Fix mode starts at x 335 and is 97 wide, ending at 432, within one pixel of the
                // coordinate box's right edge above it.
                tbGpsFixMode.Location = new Point(335, 98);
                tbGpsFixMode.Multiline = true;
                tbGpsFixMode.Name = FORMAT_strTbGpsSatellites;
                tbGpsFixMode.ReadOnly = true;
                tbGpsFixMode.Size = new Size(97, 69);
                tbGpsFixMode.TabIndex = 18;
                tbGpsFixMode.TextAlign = HorizontalAlignment.Center;
                this.tpGpsPosition.Controls.Add(tbGpsFixMode);
                // 
                // tbGpsUtcDate
                // 
                tbGpsUtcDate = new TextBox();
                tbGpsUtcDate.BackColor = Color.Black;
                tbGpsUtcDate.Font = new Font("Calibri", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                tbGpsUtcDate.ForeColor = Color.White;
                // Row three holds UTC date and time, then local date and time. Each box starts
                // near the x of the box above it: 13, 124, 224 and 336.
                tbGpsUtcDate.Location = new Point(13, 168);
                tbGpsUtcDate.Multiline = true;
                tbGpsUtcDate.Name = FORMAT_strTbGpsUtcDate;
                tbGpsUtcDate.ReadOnly = true;
                tbGpsUtcDate.Size = new Size(108, 54);
                tbGpsUtcDate.TabIndex = 6;
                tbGpsUtcDate.TextAlign = HorizontalAlignment.Center;
                this.tpGpsPosition.Controls.Add(tbGpsUtcDate);
                // 
                // tbGpsUtcTime
                // 
                tbGpsUtcTime = new TextBox();
                tbGpsUtcTime.BackColor = Color.Black;
                tbGpsUtcTime.Font = new Font("Calibri", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                tbGpsUtcTime.ForeColor = Color.White;
                tbGpsUtcTime.Location = new Point(124, 168);
                tbGpsUtcTime.Multiline = true;
                tbGpsUtcTime.Name = FORMAT_strTbGpsUtcTime;
                tbGpsUtcTime.ReadOnly = true;
                tbGpsUtcTime.Size = new Size(98, 54);
                tbGpsUtcTime.TabIndex = 8;
                tbGpsUtcTime.TextAlign = HorizontalAlignment.Center;
                this.tpGpsPosition.Controls.Add(tbGpsUtcTime);
                // 
                // tbGpsLocalDate
                // 
                tbGpsLocalDate = new TextBox();
                tbGpsLocalDate.BackColor = Color.Black;
                tbGpsLocalDate.Font = new Font("Calibri", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                tbGpsLocalDate.ForeColor = Color.White;
                tbGpsLocalDate.Location = new Point(224, 168);
                tbGpsLocalDate.Multiline = true;
                tbGpsLocalDate.Name = FORMAT_strTbGpsLocalDate;
                tbGpsLocalDate.ReadOnly = true;
                tbGpsLocalDate.Size = new Size(108, 54);
                tbGpsLocalDate.TabIndex = 10;
                tbGpsLocalDate.TextAlign = HorizontalAlignment.Center;
                this.tpGpsPosition.Controls.Add(tbGpsLocalDate);
                // 
                // tbGpsLocalTime
                // 
                tbGpsLocalTime = new TextBox();
                tbGpsLocalTime.BackColor = Color.Black;
                tbGpsLocalTime.Font = new Font("Calibri", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                tbGpsLocalTime.ForeColor = Color.White;
                tbGpsLocalTime.Location = new Point(336, 168);
                tbGpsLocalTime.Multiline = true;
                tbGpsLocalTime.Name = FORMAT_strTbGpsLocalTime;
                tbGpsLocalTime.ReadOnly = true;
                tbGpsLocalTime.Size = new Size(96, 54);
                tbGpsLocalTime.TabIndex = 12;
                tbGpsLocalTime.TextAlign = HorizontalAlignment.Center;
                this.tpGpsPosition.Controls.Add(tbGpsLocalTime);
                // 
                // tbGpsPdop
                // 
                tbGpsPdop = new TextBox();
                tbGpsPdop.BackColor = Color.Black;
                // PDOP, HDOP and VDOP use 12.25 point text, smaller than the 14.25 point of the
                // rows above, in boxes 49 pixels high.
                tbGpsPdop.Font = new Font("Calibri", 12.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                tbGpsPdop.ForeColor = Color.White;
                tbGpsPdop.Location = new Point(13, 222);
                tbGpsPdop.Multiline = true;
                tbGpsPdop.Name = FORMAT_strTbGpsPdop;
                tbGpsPdop.ReadOnly = true;
                tbGpsPdop.Size = new Size(108, 49);
                tbGpsPdop.TabIndex = 12;
                tbGpsPdop.TextAlign = HorizontalAlignment.Center;
                this.tpGpsPosition.Controls.Add(tbGpsPdop);
                // 
                // tbGpsHdop
                // 
                tbGpsHdop = new TextBox();
                tbGpsHdop.BackColor = Color.Black;
                tbGpsHdop.Font = new Font("Calibri", 12.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                tbGpsHdop.ForeColor = Color.White;
                tbGpsHdop.Location = new Point(124, 222);
                tbGpsHdop.Multiline = true;
                tbGpsHdop.Name = FORMAT_strTbGpsHdop;
                tbGpsHdop.ReadOnly = true;
                tbGpsHdop.Size = new Size(98, 49);
                tbGpsHdop.TabIndex = 12;
                tbGpsHdop.TextAlign = HorizontalAlignment.Center;
                this.tpGpsPosition.Controls.Add(tbGpsHdop);
                // 
                // tbGpsVdop
                // 
                tbGpsVdop = new TextBox();
                tbGpsVdop.BackColor = Color.Black;
                tbGpsVdop.Font = new Font("Calibri", 12.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                tbGpsVdop.ForeColor = Color.White;
                tbGpsVdop.Location = new Point(224, 222);
                tbGpsVdop.Multiline = true;
                tbGpsVdop.Name = FORMAT_strTbGpsHdop;
                tbGpsVdop.ReadOnly = true;
                tbGpsVdop.Size = new Size(108, 49);
                tbGpsVdop.TabIndex = 12;
                tbGpsVdop.TextAlign = HorizontalAlignment.Center;
                this.tpGpsPosition.Controls.Add(tbGpsVdop);

                //gbGpsResetMode
                gbGpsResetMode = new GroupBox();
                // The reset group follows the same pattern as gbMsgSend: layout is suspended while
                // its bounds are set, resumed without forcing layout, and only then are its
                // children added.
                gbGpsResetMode.SuspendLayout();
                // 
                // gbGpsResetMode
                // 
                gbGpsResetMode.Location = new Point(337, 217);
                gbGpsResetMode.Name = FORMAT_strGroupGpsResetMode;
                // At (337, 217) and 98 by 55, the group covers x 337 to 435 and y 217 to 272. That
                // is the slot to the right of VDOP (x 224 to 332), starting 5 pixels above the
                // row's y of 222.
                gbGpsResetMode.Size = new Size(98, 55);
                gbGpsResetMode.TabIndex = 24;
                gbGpsResetMode.TabStop = false;
                gbGpsResetMode.ResumeLayout(false);
                this.tpGpsPosition.Controls.Add(gbGpsResetMode);

                // cbGpsResetMode
                cbGpsResetMode = new ComboBox();
                cbGpsResetMode.BackColor = Color.WhiteSmoke;
                cbGpsResetMode.FormattingEnabled = true;
                // The list holds two entries: index 0 is Hot Start and index 1 is Cold Start.
                cbGpsResetMode.Items.AddRange(new object[] { "Hot Start", "Cold Start" });
                // At (3, 10) inside the group, the list sits at (340, 227) on the page.
                cbGpsResetMode.Location = new Point(3, 10);
                cbGpsResetMode.Name = FORMAT_strCbGpsResetMode;
                cbGpsResetMode.Size = new Size(90, 20);
                cbGpsResetMode.TabIndex = 22;
                // Setting SelectedIndex must come after AddRange, because index 0 on an empty list
                // throws ArgumentOutOfRangeException, which the catch below does not handle.
                // Placed here, it makes the list show Hot Start from the start.
                cbGpsResetMode.SelectedIndex = 0;
                cbGpsResetMode.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
                gbGpsResetMode.Controls.Add(cbGpsResetMode);

                //btGpsResetMode
                btGpsResetMode = new Button();
                btGpsResetMode.BackColor = Color.Black;
                btGpsResetMode.FlatStyle = FlatStyle.System;
                btGpsResetMode.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
                // Coordinates inside gbGpsResetMode are measured from the group, so the button's
                // page position is (340, 249).
                btGpsResetMode.Location = new Point(3, 32);
                btGpsResetMode.Name = FORMAT_strBtGpsResetMode;
                btGpsResetMode.Size = new Size(36, 20);
                btGpsResetMode.TabIndex = 0;
                btGpsResetMode.Text = "Apply";
                btGpsResetMode.UseVisualStyleBackColor = false;
                // Clicking Apply runs btGpsResetMode_Click on the form.
                btGpsResetMode.Click += new EventHandler(btGpsResetMode_Click);
                gbGpsResetMode.Controls.Add(btGpsResetMode);

                // 
                // tbGpsResetTime
                // 
                tbGpsResetTime = new TextBox();
                // The 7.25 point bold text sits in a box only 20 pixels high, the same height as
                // the Apply button beside it.
                tbGpsResetTime.Font = new Font("Calibri", 7.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                tbGpsResetTime.ForeColor = Color.White;
                // At (40, 32) inside the group, the box sits at (377, 249) on the page. That is
                // directly right of the Apply button, which spans x 3 to 39 inside the group. Its
                // 55-pixel width ends at 95, inside the group's width of 98.
                tbGpsResetTime.Location = new Point(40, 32);
                tbGpsResetTime.Multiline = true;
                tbGpsResetTime.Name = FORMAT_strTbGpsHdop;
                tbGpsResetTime.ReadOnly = true;
                tbGpsResetTime.Size = new Size(55, 20);
                tbGpsResetTime.TabIndex = 12;
                tbGpsResetTime.TextAlign = HorizontalAlignment.Center;
                // Like the list and the button, this box is a child of gbGpsResetMode, so moving
                // the group moves all three together.
                gbGpsResetMode.Controls.Add(tbGpsResetTime);
            }
            catch (IndexOutOfRangeException e)
            {

            }
        }
    }
}
