using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Advantech.Common;
using Microsoft.Win32;

namespace MT2503
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds the layout; every info tab control shares one location so only the visible one
        /// shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenuItem_SearchModule = new System.Windows.Forms.ToolStripMenuItem();
            this.labms2 = new System.Windows.Forms.Label();
            this.labms1 = new System.Windows.Forms.Label();
            this.labScanInterval = new System.Windows.Forms.Label();
            this.labTimeout = new System.Windows.Forms.Label();
            this.labStopBits = new System.Windows.Forms.Label();
            this.labParity = new System.Windows.Forms.Label();
            this.labDataBits = new System.Windows.Forms.Label();
            this.labBaudRate = new System.Windows.Forms.Label();
            this.labPortNumber = new System.Windows.Forms.Label();
            this.tcDeviceInfo = new System.Windows.Forms.TabControl();
            this.tpModule = new System.Windows.Forms.TabPage();
            this.gbGps = new System.Windows.Forms.GroupBox();
            this.labGpsRevision = new System.Windows.Forms.Label();
            this.labGpsPositioning = new System.Windows.Forms.Label();
            this.gbIdentification = new System.Windows.Forms.GroupBox();
            this.labBtMacAddr = new System.Windows.Forms.Label();
            this.labSerialNumber = new System.Windows.Forms.Label();
            this.labImeiDetail = new System.Windows.Forms.Label();
            this.labRevision = new System.Windows.Forms.Label();
            this.labModel = new System.Windows.Forms.Label();
            this.labManufacturer = new System.Windows.Forms.Label();
            this.labIMEI = new System.Windows.Forms.Label();
            this.labGsmRadio = new System.Windows.Forms.Label();
            this.tpGSM = new System.Windows.Forms.TabPage();
            this.gbOperatorList = new System.Windows.Forms.GroupBox();
            this.gbOperatorRegistered = new System.Windows.Forms.GroupBox();
            this.labNetworkRssi = new System.Windows.Forms.Label();
            this.labNetworkCellId = new System.Windows.Forms.Label();
            this.labNetworkLocationAreaCode = new System.Windows.Forms.Label();
            this.labOperatorName = new System.Windows.Forms.Label();
            this.labAccessPointName = new System.Windows.Forms.Label();
            this.labUserCmd = new System.Windows.Forms.Label();
            this.SerialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.SerialTreeView = new System.Windows.Forms.TreeView();
            this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
            this.addCOMPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerTop = new System.Windows.Forms.SplitContainer();
            this.tbCmdLog = new System.Windows.Forms.TextBox();
            this.tcGPS = new System.Windows.Forms.TabControl();
            this.tpGpsPosition = new System.Windows.Forms.TabPage();
            this.labVDOP = new System.Windows.Forms.Label();
            this.labHDOP = new System.Windows.Forms.Label();
            this.labPDOP = new System.Windows.Forms.Label();
            this.labFixMode = new System.Windows.Forms.Label();
            this.labInUse = new System.Windows.Forms.Label();
            this.labInView = new System.Windows.Forms.Label();
            this.labSatellites = new System.Windows.Forms.Label();
            this.labSpeed = new System.Windows.Forms.Label();
            this.labAltitude = new System.Windows.Forms.Label();
            this.labGpsLocalTime = new System.Windows.Forms.Label();
            this.labGpsLocalDate = new System.Windows.Forms.Label();
            this.labGpsUtcTime = new System.Windows.Forms.Label();
            this.labGpsUtcDate = new System.Windows.Forms.Label();
            this.labGpsLat = new System.Windows.Forms.Label();
            this.labGpsLon = new System.Windows.Forms.Label();
            this.labGpsStatus = new System.Windows.Forms.Label();
            this.tpSatellites = new System.Windows.Forms.TabPage();
            this.gbLabelColor = new System.Windows.Forms.GroupBox();
            this.labLabelRed = new System.Windows.Forms.Label();
            this.labLabelDarkOrange = new System.Windows.Forms.Label();
            this.labLabelBlue = new System.Windows.Forms.Label();
            this.labLabelColor = new System.Windows.Forms.Label();
            this.labLabelGLONASS = new System.Windows.Forms.Label();
            this.labLabelGPS = new System.Windows.Forms.Label();
            this.labLabelBEIDOU = new System.Windows.Forms.Label();
            this.gbBarColor = new System.Windows.Forms.GroupBox();
            this.labLime = new System.Windows.Forms.Label();
            this.labDodgerBlue = new System.Windows.Forms.Label();
            this.labBarOnlyTracked = new System.Windows.Forms.Label();
            this.labBarColor = new System.Windows.Forms.Label();
            this.labBarInUsed = new System.Windows.Forms.Label();
            this.labSatellitesCNo = new System.Windows.Forms.Label();
            this.labSatellitesInUse = new System.Windows.Forms.Label();
            this.labSatellitesInView = new System.Windows.Forms.Label();
            this.tcGSM = new System.Windows.Forms.TabControl();
            this.tpCall = new System.Windows.Forms.TabPage();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tpMessage = new System.Windows.Forms.TabPage();
            this.tpAnswer = new System.Windows.Forms.TabPage();
            this.tcSerialSetting = new System.Windows.Forms.TabControl();
            this.tpSerialSetting = new System.Windows.Forms.TabPage();
            this.gbUserCmd = new System.Windows.Forms.GroupBox();
            this.gbComPort = new System.Windows.Forms.GroupBox();
            this.tcSerialInformation = new System.Windows.Forms.TabControl();
            this.tpSerialInformation = new System.Windows.Forms.TabPage();
            this.labMT2503 = new System.Windows.Forms.Label();
            this.labSupportModule = new System.Windows.Forms.Label();
            this.tcGPRS = new System.Windows.Forms.TabControl();
            this.tpSntp = new System.Windows.Forms.TabPage();
            this.labTimeZone = new System.Windows.Forms.Label();
            this.labCurrentTime = new System.Windows.Forms.Label();
            this.labSntpServer = new System.Windows.Forms.Label();
            this.labSocket = new System.Windows.Forms.Label();
            this.btTimeSync = new System.Windows.Forms.Button();
            this.tcBluetooth = new System.Windows.Forms.TabControl();
            this.tpManagement = new System.Windows.Forms.TabPage();
            this.gbLocalInfo = new System.Windows.Forms.GroupBox();
            this.labBtDevLocalName = new System.Windows.Forms.Label();
            this.gbPairInfo = new System.Windows.Forms.GroupBox();
            this.gbBtDevicesList = new System.Windows.Forms.GroupBox();
            this.tpUserCommand = new System.Windows.Forms.TabPage();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.MenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemHelp_About = new System.Windows.Forms.ToolStripMenuItem();
            this.timerSerial = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenuItem_PairDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenuItem_ConnectBtHfp = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_ConnectBtSpp = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItem_DeleteDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.labGGB1916B = new System.Windows.Forms.Label();
            this.labGGB1916C = new System.Windows.Forms.Label();
            this.labGB1916 = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            this.tcDeviceInfo.SuspendLayout();
            this.tpModule.SuspendLayout();
            this.gbGps.SuspendLayout();
            this.gbIdentification.SuspendLayout();
            this.tpGSM.SuspendLayout();
            this.gbOperatorRegistered.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerTop)).BeginInit();
            this.splitContainerTop.Panel1.SuspendLayout();
            this.splitContainerTop.Panel2.SuspendLayout();
            this.splitContainerTop.SuspendLayout();
            this.tcGPS.SuspendLayout();
            this.tpGpsPosition.SuspendLayout();
            this.tpSatellites.SuspendLayout();
            this.gbLabelColor.SuspendLayout();
            this.gbBarColor.SuspendLayout();
            this.tcGSM.SuspendLayout();
            this.tpCall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tcSerialSetting.SuspendLayout();
            this.tpSerialSetting.SuspendLayout();
            this.gbUserCmd.SuspendLayout();
            this.gbComPort.SuspendLayout();
            this.tcSerialInformation.SuspendLayout();
            this.tpSerialInformation.SuspendLayout();
            this.tcGPRS.SuspendLayout();
            this.tpSntp.SuspendLayout();
            this.tcBluetooth.SuspendLayout();
            this.tpManagement.SuspendLayout();
            this.gbLocalInfo.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItem_SearchModule});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 26);
            // 
            // ContextMenuItem_SearchModule
            // 
            this.ContextMenuItem_SearchModule.Name = "ContextMenuItem_SearchModule";
            this.ContextMenuItem_SearchModule.Size = new System.Drawing.Size(160, 22);
            this.ContextMenuItem_SearchModule.Text = "Search Module";
            this.ContextMenuItem_SearchModule.Click += new System.EventHandler(this.ContextMenuItem_SearchModule_Click);
            // 
            // labms2
            // 
            this.labms2.AutoSize = true;
            this.labms2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labms2.Location = new System.Drawing.Point(192, 178);
            this.labms2.Name = "labms2";
            this.labms2.Size = new System.Drawing.Size(23, 14);
            this.labms2.TabIndex = 1;
            this.labms2.Text = "ms";
            this.labms2.Visible = false;
            // 
            // labms1
            // 
            this.labms1.AutoSize = true;
            this.labms1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labms1.Location = new System.Drawing.Point(192, 153);
            this.labms1.Name = "labms1";
            this.labms1.Size = new System.Drawing.Size(23, 14);
            this.labms1.TabIndex = 1;
            this.labms1.Text = "ms";
            // 
            // labScanInterval
            // 
            this.labScanInterval.AutoSize = true;
            this.labScanInterval.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labScanInterval.Location = new System.Drawing.Point(12, 152);
            this.labScanInterval.Name = "labScanInterval";
            this.labScanInterval.Size = new System.Drawing.Size(77, 14);
            this.labScanInterval.TabIndex = 1;
            this.labScanInterval.Text = "Scan interval";
            // 
            // labTimeout
            // 
            this.labTimeout.AutoSize = true;
            this.labTimeout.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labTimeout.Location = new System.Drawing.Point(12, 178);
            this.labTimeout.Name = "labTimeout";
            this.labTimeout.Size = new System.Drawing.Size(52, 14);
            this.labTimeout.TabIndex = 1;
            this.labTimeout.Text = "Timeout";
            this.labTimeout.Visible = false;
            // 
            // labStopBits
            // 
            this.labStopBits.AutoSize = true;
            this.labStopBits.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labStopBits.Location = new System.Drawing.Point(12, 126);
            this.labStopBits.Name = "labStopBits";
            this.labStopBits.Size = new System.Drawing.Size(52, 14);
            this.labStopBits.TabIndex = 1;
            this.labStopBits.Text = "Stopbits";
            // 
            // labParity
            // 
            this.labParity.AutoSize = true;
            this.labParity.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labParity.Location = new System.Drawing.Point(12, 100);
            this.labParity.Name = "labParity";
            this.labParity.Size = new System.Drawing.Size(37, 14);
            this.labParity.TabIndex = 1;
            this.labParity.Text = "Parity";
            // 
            // labDataBits
            // 
            this.labDataBits.AutoSize = true;
            this.labDataBits.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labDataBits.Location = new System.Drawing.Point(12, 74);
            this.labDataBits.Name = "labDataBits";
            this.labDataBits.Size = new System.Drawing.Size(54, 14);
            this.labDataBits.TabIndex = 1;
            this.labDataBits.Text = "Databits";
            // 
            // labBaudRate
            // 
            this.labBaudRate.AutoSize = true;
            this.labBaudRate.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labBaudRate.Location = new System.Drawing.Point(12, 48);
            this.labBaudRate.Name = "labBaudRate";
            this.labBaudRate.Size = new System.Drawing.Size(57, 14);
            this.labBaudRate.TabIndex = 2;
            this.labBaudRate.Text = "Baudrate";
            // 
            // labPortNumber
            // 
            this.labPortNumber.AutoSize = true;
            this.labPortNumber.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labPortNumber.Location = new System.Drawing.Point(12, 22);
            this.labPortNumber.Name = "labPortNumber";
            this.labPortNumber.Size = new System.Drawing.Size(73, 14);
            this.labPortNumber.TabIndex = 1;
            this.labPortNumber.Text = "Port number";
            // 
            // tcDeviceInfo
            // 
            this.tcDeviceInfo.Controls.Add(this.tpModule);
            this.tcDeviceInfo.Controls.Add(this.tpGSM);
            this.tcDeviceInfo.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcDeviceInfo.Location = new System.Drawing.Point(7, 7);
            this.tcDeviceInfo.Name = "tcDeviceInfo";
            this.tcDeviceInfo.SelectedIndex = 0;
            this.tcDeviceInfo.Size = new System.Drawing.Size(457, 338);
            this.tcDeviceInfo.TabIndex = 0;
            this.tcDeviceInfo.Visible = false;
            this.tcDeviceInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tcDeviceInfo_MouseClick);
            // 
            // tpModule
            // 
            this.tpModule.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpModule.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpModule.Controls.Add(this.gbGps);
            this.tpModule.Controls.Add(this.gbIdentification);
            this.tpModule.Location = new System.Drawing.Point(4, 23);
            this.tpModule.Name = "tpModule";
            this.tpModule.Padding = new System.Windows.Forms.Padding(3);
            this.tpModule.Size = new System.Drawing.Size(449, 311);
            this.tpModule.TabIndex = 0;
            this.tpModule.Text = "Module";
            // 
            // gbGps
            // 
            this.gbGps.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gbGps.Controls.Add(this.labGpsRevision);
            this.gbGps.Controls.Add(this.labGpsPositioning);
            this.gbGps.Location = new System.Drawing.Point(10, 191);
            this.gbGps.Name = "gbGps";
            this.gbGps.Size = new System.Drawing.Size(429, 85);
            this.gbGps.TabIndex = 3;
            this.gbGps.TabStop = false;
            this.gbGps.Text = "GPS";
            // 
            // labGpsRevision
            // 
            this.labGpsRevision.AutoSize = true;
            this.labGpsRevision.Location = new System.Drawing.Point(15, 55);
            this.labGpsRevision.Name = "labGpsRevision";
            this.labGpsRevision.Size = new System.Drawing.Size(102, 14);
            this.labGpsRevision.TabIndex = 2;
            this.labGpsRevision.Text = "Firmware Version";
            // 
            // labGpsPositioning
            // 
            this.labGpsPositioning.AutoSize = true;
            this.labGpsPositioning.Location = new System.Drawing.Point(16, 23);
            this.labGpsPositioning.Name = "labGpsPositioning";
            this.labGpsPositioning.Size = new System.Drawing.Size(68, 14);
            this.labGpsPositioning.TabIndex = 1;
            this.labGpsPositioning.Text = "Positioning";
            // 
            // gbIdentification
            // 
            this.gbIdentification.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gbIdentification.Controls.Add(this.labBtMacAddr);
            this.gbIdentification.Controls.Add(this.labSerialNumber);
            this.gbIdentification.Controls.Add(this.labRevision);
            this.gbIdentification.Controls.Add(this.labModel);
            this.gbIdentification.Controls.Add(this.labManufacturer);
            this.gbIdentification.Controls.Add(this.labIMEI);
            this.gbIdentification.Controls.Add(this.labGsmRadio);
            this.gbIdentification.Controls.Add(this.labImeiDetail);
            this.gbIdentification.Location = new System.Drawing.Point(10, 12);
            this.gbIdentification.Name = "gbIdentification";
            this.gbIdentification.Size = new System.Drawing.Size(429, 179);
            this.gbIdentification.TabIndex = 0;
            this.gbIdentification.TabStop = false;
            this.gbIdentification.Text = "Identification";
            // 
            // labBtMacAddr
            // 
            this.labBtMacAddr.AutoSize = true;
            this.labBtMacAddr.Location = new System.Drawing.Point(16, 157);
            this.labBtMacAddr.Name = "labBtMacAddr";
            this.labBtMacAddr.Size = new System.Drawing.Size(134, 14);
            this.labBtMacAddr.TabIndex = 6;
            this.labBtMacAddr.Text = "Bluetooth MAC Address";
            // 
            // labSerialNumber
            // 
            this.labSerialNumber.AutoSize = true;
            this.labSerialNumber.Location = new System.Drawing.Point(16, 49);
            this.labSerialNumber.Name = "labSerialNumber";
            this.labSerialNumber.Size = new System.Drawing.Size(85, 14);
            this.labSerialNumber.TabIndex = 5;
            this.labSerialNumber.Text = "Serial Number";
            // 
            // labImeiDetail
            // 
            this.labImeiDetail.AutoSize = true;
            this.labImeiDetail.Font = new System.Drawing.Font("Calibri", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labImeiDetail.Location = new System.Drawing.Point(43, 27);
            this.labImeiDetail.Name = "labImeiDetail";
            this.labImeiDetail.Size = new System.Drawing.Size(158, 11);
            this.labImeiDetail.TabIndex = 4;
            this.labImeiDetail.Text = "(International Mobile Equipment Identity)";
            this.labImeiDetail.Visible = true;
            // 
            // labIMEI
            // 
            this.labIMEI.AutoSize = true;
            this.labIMEI.Location = new System.Drawing.Point(16, 22);
            this.labIMEI.Name = "labIMEI";
            this.labIMEI.Size = new System.Drawing.Size(31, 14);
            this.labIMEI.TabIndex = 0;
            this.labIMEI.Text = "IMEI";
            this.labIMEI.Visible = true;
            // 
            // labGsmRadio
            // 
            this.labGsmRadio.AutoSize = true;
            this.labGsmRadio.Location = new System.Drawing.Point(16, 22);
            this.labGsmRadio.Name = "labGsmRadio";
            this.labGsmRadio.Size = new System.Drawing.Size(31, 14);
            this.labGsmRadio.TabIndex = 0;
            this.labGsmRadio.Text = "GSM Radio";
            this.labGsmRadio.Visible = false;
            // 
            // labRevision
            // 
            this.labRevision.AutoSize = true;
            this.labRevision.Location = new System.Drawing.Point(16, 130);
            this.labRevision.Name = "labRevision";
            this.labRevision.Size = new System.Drawing.Size(102, 14);
            this.labRevision.TabIndex = 3;
            this.labRevision.Text = "Firmware Version";
            // 
            // labModel
            // 
            this.labModel.AutoSize = true;
            this.labModel.Location = new System.Drawing.Point(16, 103);
            this.labModel.Name = "labModel";
            this.labModel.Size = new System.Drawing.Size(77, 14);
            this.labModel.TabIndex = 2;
            this.labModel.Text = "Model Name";
            // 
            // labManufacturer
            // 
            this.labManufacturer.AutoSize = true;
            this.labManufacturer.Location = new System.Drawing.Point(16, 76);
            this.labManufacturer.Name = "labManufacturer";
            this.labManufacturer.Size = new System.Drawing.Size(80, 14);
            this.labManufacturer.TabIndex = 1;
            this.labManufacturer.Text = "Manufacturer";
            // 
            // tpGSM
            // 
            this.tpGSM.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpGSM.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpGSM.Controls.Add(this.gbOperatorList);
            this.tpGSM.Controls.Add(this.gbOperatorRegistered);
            this.tpGSM.Location = new System.Drawing.Point(4, 23);
            this.tpGSM.Name = "tpGSM";
            this.tpGSM.Padding = new System.Windows.Forms.Padding(3);
            this.tpGSM.Size = new System.Drawing.Size(449, 311);
            this.tpGSM.TabIndex = 1;
            this.tpGSM.Text = "GSM";
            // 
            // gbOperatorList
            // 
            this.gbOperatorList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gbOperatorList.Location = new System.Drawing.Point(7, 136);
            this.gbOperatorList.Name = "gbOperatorList";
            this.gbOperatorList.Size = new System.Drawing.Size(432, 166);
            this.gbOperatorList.TabIndex = 2;
            this.gbOperatorList.TabStop = false;
            // 
            // gbOperatorRegistered
            // 
            this.gbOperatorRegistered.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gbOperatorRegistered.Controls.Add(this.labNetworkRssi);
            this.gbOperatorRegistered.Controls.Add(this.labNetworkCellId);
            this.gbOperatorRegistered.Controls.Add(this.labNetworkLocationAreaCode);
            this.gbOperatorRegistered.Controls.Add(this.labOperatorName);
            this.gbOperatorRegistered.Location = new System.Drawing.Point(7, 7);
            this.gbOperatorRegistered.Name = "gbOperatorRegistered";
            this.gbOperatorRegistered.Size = new System.Drawing.Size(432, 79);
            this.gbOperatorRegistered.TabIndex = 0;
            this.gbOperatorRegistered.TabStop = false;
            this.gbOperatorRegistered.Text = "Operator Registered";
            // 
            // labNetworkRssi
            // 
            this.labNetworkRssi.AutoSize = true;
            this.labNetworkRssi.Location = new System.Drawing.Point(294, 25);
            this.labNetworkRssi.Name = "labNetworkRssi";
            this.labNetworkRssi.Size = new System.Drawing.Size(30, 14);
            this.labNetworkRssi.TabIndex = 3;
            this.labNetworkRssi.Text = "RSSI";
            // 
            // labNetworkCellId
            // 
            this.labNetworkCellId.AutoSize = true;
            this.labNetworkCellId.Location = new System.Drawing.Point(294, 49);
            this.labNetworkCellId.Name = "labNetworkCellId";
            this.labNetworkCellId.Size = new System.Drawing.Size(43, 14);
            this.labNetworkCellId.TabIndex = 2;
            this.labNetworkCellId.Text = "Cell ID";
            // 
            // labNetworkLocationAreaCode
            // 
            this.labNetworkLocationAreaCode.AutoSize = true;
            this.labNetworkLocationAreaCode.Location = new System.Drawing.Point(7, 49);
            this.labNetworkLocationAreaCode.Name = "labNetworkLocationAreaCode";
            this.labNetworkLocationAreaCode.Size = new System.Drawing.Size(110, 14);
            this.labNetworkLocationAreaCode.TabIndex = 1;
            this.labNetworkLocationAreaCode.Text = "Location Area Code";
            // 
            // labOperatorName
            // 
            this.labOperatorName.AutoSize = true;
            this.labOperatorName.Location = new System.Drawing.Point(7, 24);
            this.labOperatorName.Name = "labOperatorName";
            this.labOperatorName.Size = new System.Drawing.Size(39, 14);
            this.labOperatorName.TabIndex = 0;
            this.labOperatorName.Text = "Name";
            // 
            // labAccessPointName
            // 
            this.labAccessPointName.AutoSize = true;
            this.labAccessPointName.Location = new System.Drawing.Point(8, 20);
            this.labAccessPointName.Name = "labAccessPointName";
            this.labAccessPointName.Size = new System.Drawing.Size(93, 12);
            this.labAccessPointName.TabIndex = 1;
            this.labAccessPointName.Text = "Access Point Name";
            // 
            // labUserCmd
            // 
            this.labUserCmd.AutoSize = true;
            this.labUserCmd.Location = new System.Drawing.Point(13, 26);
            this.labUserCmd.Name = "labUserCmd";
            this.labUserCmd.Size = new System.Drawing.Size(61, 14);
            this.labUserCmd.TabIndex = 1;
            this.labUserCmd.Text = "Command";
            // 
            // SerialPort1
            // 
            this.SerialPort1.ReadTimeout = 500;
            this.SerialPort1.WriteTimeout = 500;
            // 
            // SerialTreeView
            // 
            this.SerialTreeView.ImageIndex = 0;
            this.SerialTreeView.ImageList = this.ImageList1;
            this.SerialTreeView.Location = new System.Drawing.Point(3, 3);
            this.SerialTreeView.Name = "SerialTreeView";
            this.SerialTreeView.SelectedImageIndex = 0;
            this.SerialTreeView.Size = new System.Drawing.Size(183, 537);
            this.SerialTreeView.TabIndex = 2;
            this.SerialTreeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SerialTreeView_MouseClick);
            // 
            // ImageList1
            // 
            this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
            this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList1.Images.SetKeyName(0, "Host.jpg");
            this.ImageList1.Images.SetKeyName(1, "Serial.jpg");
            this.ImageList1.Images.SetKeyName(2, "MT2503.jpg");
            this.ImageList1.Images.SetKeyName(3, "Ethernet.jpg");
            this.ImageList1.Images.SetKeyName(4, "GSM.jpg");
            this.ImageList1.Images.SetKeyName(5, "GPRS.jpg");
            this.ImageList1.Images.SetKeyName(6, "GPS.jpg");
            this.ImageList1.Images.SetKeyName(7, "ComOpen.jpg");
            this.ImageList1.Images.SetKeyName(8, "ComClose.jpg");
            this.ImageList1.Images.SetKeyName(9, "bluetooth.png");
            // 
            // addCOMPortToolStripMenuItem
            // 
            this.addCOMPortToolStripMenuItem.Name = "addCOMPortToolStripMenuItem";
            this.addCOMPortToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.addCOMPortToolStripMenuItem.Text = "Add COM Port";
            // 
            // splitContainerTop
            // 
            this.splitContainerTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerTop.Location = new System.Drawing.Point(6, 28);
            this.splitContainerTop.Name = "splitContainerTop";
            // 
            // splitContainerTop.Panel1
            // 
            this.splitContainerTop.Panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.splitContainerTop.Panel1.Controls.Add(this.SerialTreeView);
            // 
            // splitContainerTop.Panel2
            // 
            this.splitContainerTop.Panel2.Controls.Add(this.tbCmdLog);
            this.splitContainerTop.Panel2.Controls.Add(this.tcSerialInformation);
            this.splitContainerTop.Panel2.Controls.Add(this.tcGPRS);
            this.splitContainerTop.Panel2.Controls.Add(this.tcBluetooth);
            this.splitContainerTop.Panel2.Controls.Add(this.tcGPS);
            this.splitContainerTop.Panel2.Controls.Add(this.tcGSM);
            this.splitContainerTop.Panel2.Controls.Add(this.tcSerialSetting);
            this.splitContainerTop.Panel2.Controls.Add(this.tcDeviceInfo);
            this.splitContainerTop.Size = new System.Drawing.Size(673, 599);
            this.splitContainerTop.SplitterDistance = 192;
            this.splitContainerTop.TabIndex = 3;
            // 
            // tbCmdLog
            // 
            this.tbCmdLog.BackColor = System.Drawing.Color.White;
            this.tbCmdLog.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCmdLog.ForeColor = System.Drawing.Color.Blue;
            this.tbCmdLog.Location = new System.Drawing.Point(8, 351);
            this.tbCmdLog.Multiline = true;
            this.tbCmdLog.Name = "tbCmdLog";
            this.tbCmdLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbCmdLog.Size = new System.Drawing.Size(452, 189);
            this.tbCmdLog.TabIndex = 8;
            // 
            // tcGPS
            // 
            this.tcGPS.Controls.Add(this.tpGpsPosition);
            this.tcGPS.Controls.Add(this.tpSatellites);
            this.tcGPS.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcGPS.Location = new System.Drawing.Point(7, 7);
            this.tcGPS.Name = "tcGPS";
            this.tcGPS.SelectedIndex = 0;
            this.tcGPS.Size = new System.Drawing.Size(457, 338);
            this.tcGPS.TabIndex = 7;
            this.tcGPS.Visible = false;
            // 
            // tpGpsPosition
            // 
            this.tpGpsPosition.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpGpsPosition.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpGpsPosition.Controls.Add(this.labVDOP);
            this.tpGpsPosition.Controls.Add(this.labHDOP);
            this.tpGpsPosition.Controls.Add(this.labPDOP);
            this.tpGpsPosition.Controls.Add(this.labFixMode);
            this.tpGpsPosition.Controls.Add(this.labInUse);
            this.tpGpsPosition.Controls.Add(this.labInView);
            this.tpGpsPosition.Controls.Add(this.labSatellites);
            this.tpGpsPosition.Controls.Add(this.labSpeed);
            this.tpGpsPosition.Controls.Add(this.labAltitude);
            this.tpGpsPosition.Controls.Add(this.labGpsLocalTime);
            this.tpGpsPosition.Controls.Add(this.labGpsLocalDate);
            this.tpGpsPosition.Controls.Add(this.labGpsUtcTime);
            this.tpGpsPosition.Controls.Add(this.labGpsUtcDate);
            this.tpGpsPosition.Controls.Add(this.labGpsLat);
            this.tpGpsPosition.Controls.Add(this.labGpsLon);
            this.tpGpsPosition.Controls.Add(this.labGpsStatus);
            this.tpGpsPosition.Location = new System.Drawing.Point(4, 23);
            this.tpGpsPosition.Name = "tpGpsPosition";
            this.tpGpsPosition.Padding = new System.Windows.Forms.Padding(3);
            this.tpGpsPosition.Size = new System.Drawing.Size(449, 311);
            this.tpGpsPosition.TabIndex = 0;
            this.tpGpsPosition.Text = "Position";
            // 
            // labVDOP
            // 
            this.labVDOP.AutoSize = true;
            this.labVDOP.BackColor = System.Drawing.Color.Black;
            this.labVDOP.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labVDOP.ForeColor = System.Drawing.Color.White;
            this.labVDOP.Location = new System.Drawing.Point(227, 230);
            this.labVDOP.Name = "labVDOP";
            this.labVDOP.Size = new System.Drawing.Size(36, 14);
            this.labVDOP.TabIndex = 25;
            this.labVDOP.Text = "VDOP";
            // 
            // labHDOP
            // 
            this.labHDOP.AutoSize = true;
            this.labHDOP.BackColor = System.Drawing.Color.Black;
            this.labHDOP.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labHDOP.ForeColor = System.Drawing.Color.White;
            this.labHDOP.Location = new System.Drawing.Point(126, 230);
            this.labHDOP.Name = "labHDOP";
            this.labHDOP.Size = new System.Drawing.Size(37, 14);
            this.labHDOP.TabIndex = 24;
            this.labHDOP.Text = "HDOP";
            // 
            // labPDOP
            // 
            this.labPDOP.AutoSize = true;
            this.labPDOP.BackColor = System.Drawing.Color.Black;
            this.labPDOP.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labPDOP.ForeColor = System.Drawing.Color.White;
            this.labPDOP.Location = new System.Drawing.Point(17, 230);
            this.labPDOP.Name = "labPDOP";
            this.labPDOP.Size = new System.Drawing.Size(35, 14);
            this.labPDOP.TabIndex = 23;
            this.labPDOP.Text = "PDOP";
            // 
            // labFixMode
            // 
            this.labFixMode.AutoSize = true;
            this.labFixMode.BackColor = System.Drawing.Color.Black;
            this.labFixMode.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labFixMode.ForeColor = System.Drawing.Color.White;
            this.labFixMode.Location = new System.Drawing.Point(344, 102);
            this.labFixMode.Name = "labFixMode";
            this.labFixMode.Size = new System.Drawing.Size(56, 14);
            this.labFixMode.TabIndex = 22;
            this.labFixMode.Text = "Fix Mode";
            // 
            // labInUse
            // 
            this.labInUse.AutoSize = true;
            this.labInUse.BackColor = System.Drawing.Color.Black;
            this.labInUse.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labInUse.ForeColor = System.Drawing.Color.White;
            this.labInUse.Location = new System.Drawing.Point(242, 143);
            this.labInUse.Name = "labInUse";
            this.labInUse.Size = new System.Drawing.Size(47, 18);
            this.labInUse.TabIndex = 21;
            this.labInUse.Text = "In Use";
            // 
            // labInView
            // 
            this.labInView.AutoSize = true;
            this.labInView.BackColor = System.Drawing.Color.Black;
            this.labInView.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labInView.ForeColor = System.Drawing.Color.White;
            this.labInView.Location = new System.Drawing.Point(242, 123);
            this.labInView.Name = "labInView";
            this.labInView.Size = new System.Drawing.Size(55, 18);
            this.labInView.TabIndex = 20;
            this.labInView.Text = "In View";
            // 
            // labSatellites
            // 
            this.labSatellites.AutoSize = true;
            this.labSatellites.BackColor = System.Drawing.Color.Black;
            this.labSatellites.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labSatellites.ForeColor = System.Drawing.Color.White;
            this.labSatellites.Location = new System.Drawing.Point(228, 102);
            this.labSatellites.Name = "labSatellites";
            this.labSatellites.Size = new System.Drawing.Size(60, 14);
            this.labSatellites.TabIndex = 19;
            this.labSatellites.Text = "Satellites";
            // 
            // labSpeed
            // 
            this.labSpeed.AutoSize = true;
            this.labSpeed.BackColor = System.Drawing.Color.Black;
            this.labSpeed.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labSpeed.ForeColor = System.Drawing.Color.White;
            this.labSpeed.Location = new System.Drawing.Point(127, 102);
            this.labSpeed.Name = "labSpeed";
            this.labSpeed.Size = new System.Drawing.Size(76, 14);
            this.labSpeed.TabIndex = 17;
            this.labSpeed.Text = "Speed (mph)";
            // 
            // labAltitude
            // 
            this.labAltitude.AutoSize = true;
            this.labAltitude.BackColor = System.Drawing.Color.Black;
            this.labAltitude.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labAltitude.ForeColor = System.Drawing.Color.White;
            this.labAltitude.Location = new System.Drawing.Point(17, 102);
            this.labAltitude.Name = "labAltitude";
            this.labAltitude.Size = new System.Drawing.Size(93, 14);
            this.labAltitude.TabIndex = 15;
            this.labAltitude.Text = "Altitude (meter)";
            // 
            // labGpsLocalTime
            // 
            this.labGpsLocalTime.AutoSize = true;
            this.labGpsLocalTime.BackColor = System.Drawing.Color.Black;
            this.labGpsLocalTime.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labGpsLocalTime.ForeColor = System.Drawing.Color.White;
            this.labGpsLocalTime.Location = new System.Drawing.Point(339, 172);
            this.labGpsLocalTime.Name = "labGpsLocalTime";
            this.labGpsLocalTime.Size = new System.Drawing.Size(65, 14);
            this.labGpsLocalTime.TabIndex = 13;
            this.labGpsLocalTime.Text = "Local Time";
            // 
            // labGpsLocalDate
            // 
            this.labGpsLocalDate.AutoSize = true;
            this.labGpsLocalDate.BackColor = System.Drawing.Color.Black;
            this.labGpsLocalDate.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labGpsLocalDate.ForeColor = System.Drawing.Color.White;
            this.labGpsLocalDate.Location = new System.Drawing.Point(227, 172);
            this.labGpsLocalDate.Name = "labGpsLocalDate";
            this.labGpsLocalDate.Size = new System.Drawing.Size(64, 14);
            this.labGpsLocalDate.TabIndex = 11;
            this.labGpsLocalDate.Text = "Local Date";
            // 
            // labGpsUtcTime
            // 
            this.labGpsUtcTime.AutoSize = true;
            this.labGpsUtcTime.BackColor = System.Drawing.Color.Black;
            this.labGpsUtcTime.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labGpsUtcTime.ForeColor = System.Drawing.Color.White;
            this.labGpsUtcTime.Location = new System.Drawing.Point(127, 172);
            this.labGpsUtcTime.Name = "labGpsUtcTime";
            this.labGpsUtcTime.Size = new System.Drawing.Size(57, 14);
            this.labGpsUtcTime.TabIndex = 9;
            this.labGpsUtcTime.Text = "UTC Time";
            // 
            // labGpsUtcDate
            // 
            this.labGpsUtcDate.AutoSize = true;
            this.labGpsUtcDate.BackColor = System.Drawing.Color.Black;
            this.labGpsUtcDate.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labGpsUtcDate.ForeColor = System.Drawing.Color.White;
            this.labGpsUtcDate.Location = new System.Drawing.Point(16, 172);
            this.labGpsUtcDate.Name = "labGpsUtcDate";
            this.labGpsUtcDate.Size = new System.Drawing.Size(56, 14);
            this.labGpsUtcDate.TabIndex = 7;
            this.labGpsUtcDate.Text = "UTC Date";
            // 
            // labGpsLat
            // 
            this.labGpsLat.AutoSize = true;
            this.labGpsLat.BackColor = System.Drawing.Color.Black;
            this.labGpsLat.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labGpsLat.ForeColor = System.Drawing.Color.White;
            this.labGpsLat.Location = new System.Drawing.Point(129, 53);
            this.labGpsLat.Name = "labGpsLat";
            this.labGpsLat.Size = new System.Drawing.Size(51, 14);
            this.labGpsLat.TabIndex = 5;
            this.labGpsLat.Text = "Latitude";
            // 
            // labGpsLon
            // 
            this.labGpsLon.AutoSize = true;
            this.labGpsLon.BackColor = System.Drawing.Color.Black;
            this.labGpsLon.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labGpsLon.ForeColor = System.Drawing.Color.White;
            this.labGpsLon.Location = new System.Drawing.Point(129, 20);
            this.labGpsLon.Name = "labGpsLon";
            this.labGpsLon.Size = new System.Drawing.Size(61, 14);
            this.labGpsLon.TabIndex = 4;
            this.labGpsLon.Text = "Longitude";
            // 
            // labGpsStatus
            // 
            this.labGpsStatus.AutoSize = true;
            this.labGpsStatus.BackColor = System.Drawing.Color.Black;
            this.labGpsStatus.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labGpsStatus.ForeColor = System.Drawing.Color.White;
            this.labGpsStatus.Location = new System.Drawing.Point(18, 12);
            this.labGpsStatus.Name = "labGpsStatus";
            this.labGpsStatus.Size = new System.Drawing.Size(64, 14);
            this.labGpsStatus.TabIndex = 2;
            this.labGpsStatus.Text = "GPS Status";
            // 
            // tpSatellites
            // 
            this.tpSatellites.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpSatellites.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpSatellites.Controls.Add(this.gbLabelColor);
            this.tpSatellites.Controls.Add(this.gbBarColor);
            this.tpSatellites.Controls.Add(this.labSatellitesCNo);
            this.tpSatellites.Controls.Add(this.labSatellitesInUse);
            this.tpSatellites.Controls.Add(this.labSatellitesInView);
            this.tpSatellites.Location = new System.Drawing.Point(4, 23);
            this.tpSatellites.Name = "tpSatellites";
            this.tpSatellites.Size = new System.Drawing.Size(449, 311);
            this.tpSatellites.TabIndex = 1;
            this.tpSatellites.Text = "Satellites";
            // 
            // gbLabelColor
            // 
            this.gbLabelColor.Controls.Add(this.labLabelRed);
            this.gbLabelColor.Controls.Add(this.labLabelDarkOrange);
            this.gbLabelColor.Controls.Add(this.labLabelBlue);
            this.gbLabelColor.Controls.Add(this.labLabelColor);
            this.gbLabelColor.Controls.Add(this.labLabelGLONASS);
            this.gbLabelColor.Controls.Add(this.labLabelGPS);
            this.gbLabelColor.Controls.Add(this.labLabelBEIDOU);
            this.gbLabelColor.Location = new System.Drawing.Point(182, 255);
            this.gbLabelColor.Name = "gbLabelColor";
            this.gbLabelColor.Size = new System.Drawing.Size(167, 48);
            this.gbLabelColor.TabIndex = 16;
            this.gbLabelColor.TabStop = false;
            // 
            // labLabelRed
            // 
            this.labLabelRed.AutoSize = true;
            this.labLabelRed.BackColor = System.Drawing.Color.LightPink;
            this.labLabelRed.ForeColor = System.Drawing.Color.Red;
            this.labLabelRed.Location = new System.Drawing.Point(111, 13);
            this.labLabelRed.Name = "labLabelRed";
            this.labLabelRed.Size = new System.Drawing.Size(12, 14);
            this.labLabelRed.TabIndex = 13;
            this.labLabelRed.Text = "z";
            // 
            // labLabelDarkOrange
            // 
            this.labLabelDarkOrange.AutoSize = true;
            this.labLabelDarkOrange.BackColor = System.Drawing.Color.Gold;
            this.labLabelDarkOrange.ForeColor = System.Drawing.Color.DarkOrange;
            this.labLabelDarkOrange.Location = new System.Drawing.Point(40, 12);
            this.labLabelDarkOrange.Name = "labLabelDarkOrange";
            this.labLabelDarkOrange.Size = new System.Drawing.Size(12, 14);
            this.labLabelDarkOrange.TabIndex = 8;
            this.labLabelDarkOrange.Text = "y";
            // 
            // labLabelBlue
            // 
            this.labLabelBlue.AutoSize = true;
            this.labLabelBlue.BackColor = System.Drawing.Color.LightBlue;
            this.labLabelBlue.ForeColor = System.Drawing.Color.Blue;
            this.labLabelBlue.Location = new System.Drawing.Point(40, 29);
            this.labLabelBlue.Name = "labLabelBlue";
            this.labLabelBlue.Size = new System.Drawing.Size(12, 14);
            this.labLabelBlue.TabIndex = 10;
            this.labLabelBlue.Text = "x";
            // 
            // labLabelColor
            // 
            this.labLabelColor.AutoSize = true;
            this.labLabelColor.ForeColor = System.Drawing.Color.Gray;
            this.labLabelColor.Location = new System.Drawing.Point(3, 12);
            this.labLabelColor.Name = "labLabelColor";
            this.labLabelColor.Size = new System.Drawing.Size(40, 28);
            this.labLabelColor.TabIndex = 9;
            this.labLabelColor.Text = "Label \r\nColor";
            // 
            // labLabelGLONASS
            // 
            this.labLabelGLONASS.AutoSize = true;
            this.labLabelGLONASS.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labLabelGLONASS.Location = new System.Drawing.Point(51, 13);
            this.labLabelGLONASS.Name = "labLabelGLONASS";
            this.labLabelGLONASS.Size = new System.Drawing.Size(49, 13);
            this.labLabelGLONASS.TabIndex = 11;
            this.labLabelGLONASS.Text = "GLONASS";
            // 
            // labLabelGPS
            // 
            this.labLabelGPS.AutoSize = true;
            this.labLabelGPS.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labLabelGPS.Location = new System.Drawing.Point(51, 30);
            this.labLabelGPS.Name = "labLabelGPS";
            this.labLabelGPS.Size = new System.Drawing.Size(25, 13);
            this.labLabelGPS.TabIndex = 12;
            this.labLabelGPS.Text = "GPS";
            // 
            // labLabelBEIDOU
            // 
            this.labLabelBEIDOU.AutoSize = true;
            this.labLabelBEIDOU.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labLabelBEIDOU.Location = new System.Drawing.Point(123, 13);
            this.labLabelBEIDOU.Name = "labLabelBEIDOU";
            this.labLabelBEIDOU.Size = new System.Drawing.Size(42, 13);
            this.labLabelBEIDOU.TabIndex = 14;
            this.labLabelBEIDOU.Text = "BEIDOU";
            // 
            // gbBarColor
            // 
            this.gbBarColor.Controls.Add(this.labLime);
            this.gbBarColor.Controls.Add(this.labDodgerBlue);
            this.gbBarColor.Controls.Add(this.labBarOnlyTracked);
            this.gbBarColor.Controls.Add(this.labBarColor);
            this.gbBarColor.Controls.Add(this.labBarInUsed);
            this.gbBarColor.Location = new System.Drawing.Point(48, 255);
            this.gbBarColor.Name = "gbBarColor";
            this.gbBarColor.Size = new System.Drawing.Size(112, 48);
            this.gbBarColor.TabIndex = 15;
            this.gbBarColor.TabStop = false;
            // 
            // labLime
            // 
            this.labLime.AutoSize = true;
            this.labLime.BackColor = System.Drawing.Color.Lime;
            this.labLime.Location = new System.Drawing.Point(34, 29);
            this.labLime.Name = "labLime";
            this.labLime.Size = new System.Drawing.Size(13, 14);
            this.labLime.TabIndex = 5;
            this.labLime.Text = "  ";
            // 
            // labDodgerBlue
            // 
            this.labDodgerBlue.AutoSize = true;
            this.labDodgerBlue.BackColor = System.Drawing.Color.DodgerBlue;
            this.labDodgerBlue.Location = new System.Drawing.Point(34, 11);
            this.labDodgerBlue.Name = "labDodgerBlue";
            this.labDodgerBlue.Size = new System.Drawing.Size(13, 14);
            this.labDodgerBlue.TabIndex = 3;
            this.labDodgerBlue.Text = "  ";
            // 
            // labBarOnlyTracked
            // 
            this.labBarOnlyTracked.AutoSize = true;
            this.labBarOnlyTracked.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labBarOnlyTracked.Location = new System.Drawing.Point(45, 12);
            this.labBarOnlyTracked.Name = "labBarOnlyTracked";
            this.labBarOnlyTracked.Size = new System.Drawing.Size(66, 13);
            this.labBarOnlyTracked.TabIndex = 7;
            this.labBarOnlyTracked.Text = "Only Tracked";
            // 
            // labBarColor
            // 
            this.labBarColor.AutoSize = true;
            this.labBarColor.ForeColor = System.Drawing.Color.Gray;
            this.labBarColor.Location = new System.Drawing.Point(1, 11);
            this.labBarColor.Name = "labBarColor";
            this.labBarColor.Size = new System.Drawing.Size(35, 28);
            this.labBarColor.TabIndex = 4;
            this.labBarColor.Text = "Bar \r\nColor";
            // 
            // labBarInUsed
            // 
            this.labBarInUsed.AutoSize = true;
            this.labBarInUsed.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labBarInUsed.Location = new System.Drawing.Point(46, 30);
            this.labBarInUsed.Name = "labBarInUsed";
            this.labBarInUsed.Size = new System.Drawing.Size(42, 13);
            this.labBarInUsed.TabIndex = 6;
            this.labBarInUsed.Text = "In Used";
            // 
            // labSatellitesCNo
            // 
            this.labSatellitesCNo.AutoSize = true;
            this.labSatellitesCNo.Location = new System.Drawing.Point(6, 257);
            this.labSatellitesCNo.Name = "labSatellitesCNo";
            this.labSatellitesCNo.Size = new System.Drawing.Size(33, 14);
            this.labSatellitesCNo.TabIndex = 2;
            this.labSatellitesCNo.Text = "C/No";
            // 
            // labSatellitesInUse
            // 
            this.labSatellitesInUse.AutoSize = true;
            this.labSatellitesInUse.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labSatellitesInUse.Location = new System.Drawing.Point(45, 22);
            this.labSatellitesInUse.Name = "labSatellitesInUse";
            this.labSatellitesInUse.Size = new System.Drawing.Size(41, 15);
            this.labSatellitesInUse.TabIndex = 1;
            this.labSatellitesInUse.Text = "In Use";
            // 
            // labSatellitesInView
            // 
            this.labSatellitesInView.AutoSize = true;
            this.labSatellitesInView.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labSatellitesInView.Location = new System.Drawing.Point(45, 4);
            this.labSatellitesInView.Name = "labSatellitesInView";
            this.labSatellitesInView.Size = new System.Drawing.Size(47, 15);
            this.labSatellitesInView.TabIndex = 0;
            this.labSatellitesInView.Text = "In View";
            // 
            // tcGSM
            // 
            this.tcGSM.Controls.Add(this.tpCall);
            this.tcGSM.Controls.Add(this.tpMessage);
            this.tcGSM.Controls.Add(this.tpAnswer);
            this.tcGSM.Location = new System.Drawing.Point(7, 7);
            this.tcGSM.Name = "tcGSM";
            this.tcGSM.SelectedIndex = 0;
            this.tcGSM.Size = new System.Drawing.Size(457, 338);
            this.tcGSM.TabIndex = 6;
            this.tcGSM.Visible = false;
            // 
            // tpCall
            // 
            this.tpCall.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpCall.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpCall.Controls.Add(this.pictureBox12);
            this.tpCall.Controls.Add(this.pictureBox11);
            this.tpCall.Controls.Add(this.pictureBox10);
            this.tpCall.Controls.Add(this.pictureBox9);
            this.tpCall.Controls.Add(this.pictureBox8);
            this.tpCall.Controls.Add(this.pictureBox7);
            this.tpCall.Controls.Add(this.pictureBox6);
            this.tpCall.Controls.Add(this.pictureBox5);
            this.tpCall.Controls.Add(this.pictureBox4);
            this.tpCall.Controls.Add(this.pictureBox3);
            this.tpCall.Controls.Add(this.pictureBox2);
            this.tpCall.Controls.Add(this.pictureBox1);
            this.tpCall.Location = new System.Drawing.Point(4, 22);
            this.tpCall.Name = "tpCall";
            this.tpCall.Padding = new System.Windows.Forms.Padding(3);
            this.tpCall.Size = new System.Drawing.Size(449, 312);
            this.tpCall.TabIndex = 0;
            this.tpCall.Text = "Call";
            // 
            // pictureBox12
            // 
            this.pictureBox12.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox12.Image")));
            this.pictureBox12.Location = new System.Drawing.Point(198, 17);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(13, 15);
            this.pictureBox12.TabIndex = 11;
            this.pictureBox12.TabStop = false;
            this.pictureBox12.Visible = false;
            // 
            // pictureBox11
            // 
            this.pictureBox11.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox11.Image")));
            this.pictureBox11.Location = new System.Drawing.Point(182, 18);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(10, 14);
            this.pictureBox11.TabIndex = 10;
            this.pictureBox11.TabStop = false;
            this.pictureBox11.Visible = false;
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
            this.pictureBox10.Location = new System.Drawing.Point(162, 18);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(13, 10);
            this.pictureBox10.TabIndex = 9;
            this.pictureBox10.TabStop = false;
            this.pictureBox10.Visible = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
            this.pictureBox9.Location = new System.Drawing.Point(145, 18);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(10, 10);
            this.pictureBox9.TabIndex = 8;
            this.pictureBox9.TabStop = false;
            this.pictureBox9.Visible = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.Location = new System.Drawing.Point(129, 17);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(10, 10);
            this.pictureBox8.TabIndex = 7;
            this.pictureBox8.TabStop = false;
            this.pictureBox8.Visible = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(114, 17);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(10, 10);
            this.pictureBox7.TabIndex = 6;
            this.pictureBox7.TabStop = false;
            this.pictureBox7.Visible = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(98, 17);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(11, 10);
            this.pictureBox6.TabIndex = 5;
            this.pictureBox6.TabStop = false;
            this.pictureBox6.Visible = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(85, 17);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(10, 10);
            this.pictureBox5.TabIndex = 4;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Visible = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(71, 17);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(10, 10);
            this.pictureBox4.TabIndex = 3;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Visible = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(57, 17);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(10, 10);
            this.pictureBox3.TabIndex = 2;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(43, 17);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(10, 10);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(30, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(10, 10);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // tpMessage
            // 
            this.tpMessage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpMessage.Location = new System.Drawing.Point(4, 22);
            this.tpMessage.Name = "tpMessage";
            this.tpMessage.Size = new System.Drawing.Size(449, 312);
            this.tpMessage.TabIndex = 1;
            this.tpMessage.Text = "Message";
            // 
            // tpAnswer
            // 
            this.tpAnswer.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpAnswer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpAnswer.Location = new System.Drawing.Point(4, 22);
            this.tpAnswer.Name = "tpAnswer";
            this.tpAnswer.Size = new System.Drawing.Size(449, 312);
            this.tpAnswer.TabIndex = 2;
            this.tpAnswer.Text = "Answer";
            // 
            // tcSerialSetting
            // 
            this.tcSerialSetting.Controls.Add(this.tpSerialSetting);
            this.tcSerialSetting.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcSerialSetting.Location = new System.Drawing.Point(7, 7);
            this.tcSerialSetting.Name = "tcSerialSetting";
            this.tcSerialSetting.SelectedIndex = 0;
            this.tcSerialSetting.Size = new System.Drawing.Size(457, 338);
            this.tcSerialSetting.TabIndex = 1;
            this.tcSerialSetting.Visible = false;
            // 
            // tpSerialSetting
            // 
            this.tpSerialSetting.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpSerialSetting.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpSerialSetting.Controls.Add(this.gbUserCmd);
            this.tpSerialSetting.Controls.Add(this.gbComPort);
            this.tpSerialSetting.Location = new System.Drawing.Point(4, 23);
            this.tpSerialSetting.Name = "tpSerialSetting";
            this.tpSerialSetting.Padding = new System.Windows.Forms.Padding(3);
            this.tpSerialSetting.Size = new System.Drawing.Size(449, 311);
            this.tpSerialSetting.TabIndex = 0;
            this.tpSerialSetting.Text = "Setting";
            // 
            // gbUserCmd
            // 
            this.gbUserCmd.Controls.Add(this.labUserCmd);
            this.gbUserCmd.Location = new System.Drawing.Point(12, 211);
            this.gbUserCmd.Name = "gbUserCmd";
            this.gbUserCmd.Size = new System.Drawing.Size(427, 56);
            this.gbUserCmd.TabIndex = 5;
            this.gbUserCmd.TabStop = false;
            this.gbUserCmd.Text = "User Command";
            // 
            // gbComPort
            // 
            this.gbComPort.Controls.Add(this.labStopBits);
            this.gbComPort.Controls.Add(this.labScanInterval);
            this.gbComPort.Controls.Add(this.labTimeout);
            this.gbComPort.Controls.Add(this.labParity);
            this.gbComPort.Controls.Add(this.labPortNumber);
            this.gbComPort.Controls.Add(this.labDataBits);
            this.gbComPort.Controls.Add(this.labms2);
            this.gbComPort.Controls.Add(this.labms1);
            this.gbComPort.Controls.Add(this.labBaudRate);
            this.gbComPort.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbComPort.Location = new System.Drawing.Point(12, 4);
            this.gbComPort.Name = "gbComPort";
            this.gbComPort.Size = new System.Drawing.Size(427, 204);
            this.gbComPort.TabIndex = 4;
            this.gbComPort.TabStop = false;
            this.gbComPort.Text = "COM Port";
            // 
            // tcSerialInformation
            // 
            this.tcSerialInformation.Controls.Add(this.tpSerialInformation);
            this.tcSerialInformation.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcSerialInformation.Location = new System.Drawing.Point(7, 7);
            this.tcSerialInformation.Name = "tcSerialInformation";
            this.tcSerialInformation.SelectedIndex = 0;
            this.tcSerialInformation.Size = new System.Drawing.Size(457, 338);
            this.tcSerialInformation.TabIndex = 0;
            // 
            // tpSerialInformation
            // 
            this.tpSerialInformation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpSerialInformation.Controls.Add(this.labGGB1916C);
            this.tpSerialInformation.Controls.Add(this.labGGB1916B);
            this.tpSerialInformation.Controls.Add(this.labMT2503);
            this.tpSerialInformation.Controls.Add(this.labGB1916);
            this.tpSerialInformation.Controls.Add(this.labSupportModule);
            this.tpSerialInformation.Location = new System.Drawing.Point(4, 23);
            this.tpSerialInformation.Name = "tpSerialInformation";
            this.tpSerialInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tpSerialInformation.Size = new System.Drawing.Size(449, 311);
            this.tpSerialInformation.TabIndex = 0;
            this.tpSerialInformation.Text = "Information";
            this.tpSerialInformation.UseVisualStyleBackColor = true;
            // 
            // labMT2503
            // 
            this.labMT2503.AutoSize = true;
            this.labMT2503.Location = new System.Drawing.Point(22, 20);
            this.labMT2503.Name = "labMT2503";
            this.labMT2503.Size = new System.Drawing.Size(69, 14);
            this.labMT2503.TabIndex = 2;
            this.labMT2503.Text = "GGB-1916-A";
            // 
            // labSupportModule
            // 
            this.labSupportModule.AutoSize = true;
            this.labSupportModule.Location = new System.Drawing.Point(1, 2);
            this.labSupportModule.Name = "labSupportModule";
            this.labSupportModule.Size = new System.Drawing.Size(103, 14);
            this.labSupportModule.TabIndex = 0;
            this.labSupportModule.Text = "Support Module : ";
            // 
            // tcGPRS
            // 
            this.tcGPRS.Controls.Add(this.tpSntp);
            this.tcGPRS.Location = new System.Drawing.Point(7, 7);
            this.tcGPRS.Name = "tcGPRS";
            this.tcGPRS.SelectedIndex = 0;
            this.tcGPRS.Size = new System.Drawing.Size(457, 338);
            this.tcGPRS.TabIndex = 3;
            this.tcGPRS.Visible = false;
            // 
            // tpSntp
            // 
            this.tpSntp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpSntp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpSntp.Controls.Add(this.labTimeZone);
            this.tpSntp.Controls.Add(this.labCurrentTime);
            this.tpSntp.Controls.Add(this.labSntpServer);
            this.tpSntp.Controls.Add(this.labSocket);
            this.tpSntp.Controls.Add(this.btTimeSync);
            this.tpSntp.Location = new System.Drawing.Point(4, 22);
            this.tpSntp.Name = "tpSntp";
            this.tpSntp.Padding = new System.Windows.Forms.Padding(3);
            this.tpSntp.Size = new System.Drawing.Size(449, 312);
            this.tpSntp.TabIndex = 0;
            this.tpSntp.Text = "SNTP";
            // 
            // labTimeZone
            // 
            this.labTimeZone.AutoSize = true;
            this.labTimeZone.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labTimeZone.Location = new System.Drawing.Point(14, 90);
            this.labTimeZone.Name = "labTimeZone";
            this.labTimeZone.Size = new System.Drawing.Size(80, 19);
            this.labTimeZone.TabIndex = 63;
            this.labTimeZone.Text = "Time Zone";
            // 
            // labCurrentTime
            // 
            this.labCurrentTime.AutoSize = true;
            this.labCurrentTime.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labCurrentTime.Location = new System.Drawing.Point(14, 52);
            this.labCurrentTime.Name = "labCurrentTime";
            this.labCurrentTime.Size = new System.Drawing.Size(98, 19);
            this.labCurrentTime.TabIndex = 51;
            this.labCurrentTime.Text = "Current Time";
            // 
            // labSntpServer
            // 
            this.labSntpServer.AutoSize = true;
            this.labSntpServer.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labSntpServer.Location = new System.Drawing.Point(14, 15);
            this.labSntpServer.Name = "labSntpServer";
            this.labSntpServer.Size = new System.Drawing.Size(93, 19);
            this.labSntpServer.TabIndex = 48;
            this.labSntpServer.Text = "SNTP Server";
            // 
            // labSocket
            // 
            this.labSocket.AutoSize = true;
            this.labSocket.Font = new System.Drawing.Font("Calibri", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labSocket.Location = new System.Drawing.Point(391, 48);
            this.labSocket.Name = "labSocket";
            this.labSocket.Size = new System.Drawing.Size(29, 11);
            this.labSocket.TabIndex = 46;
            this.labSocket.Text = "Socket";
            // 
            // btTimeSync
            // 
            this.btTimeSync.Location = new System.Drawing.Point(373, 13);
            this.btTimeSync.Name = "btTimeSync";
            this.btTimeSync.Size = new System.Drawing.Size(69, 23);
            this.btTimeSync.TabIndex = 42;
            this.btTimeSync.Text = "Time Sync";
            this.btTimeSync.UseVisualStyleBackColor = true;
            this.btTimeSync.Click += new System.EventHandler(this.btTimeSync_Click);
            // 
            // tcBluetooth
            // 
            this.tcBluetooth.Controls.Add(this.tpManagement);
            this.tcBluetooth.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcBluetooth.Location = new System.Drawing.Point(7, 7);
            this.tcBluetooth.Name = "tcBluetooth";
            this.tcBluetooth.SelectedIndex = 0;
            this.tcBluetooth.Size = new System.Drawing.Size(457, 338);
            this.tcBluetooth.TabIndex = 9;
            this.tcBluetooth.Visible = false;
            // 
            // tpManagement
            // 
            this.tpManagement.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpManagement.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpManagement.Controls.Add(this.gbLocalInfo);
            this.tpManagement.Controls.Add(this.gbPairInfo);
            this.tpManagement.Controls.Add(this.gbBtDevicesList);
            this.tpManagement.Location = new System.Drawing.Point(4, 23);
            this.tpManagement.Name = "tpManagement";
            this.tpManagement.Padding = new System.Windows.Forms.Padding(3);
            this.tpManagement.Size = new System.Drawing.Size(449, 311);
            this.tpManagement.TabIndex = 0;
            this.tpManagement.Text = "Management";
            // 
            // gbLocalInfo
            // 
            this.gbLocalInfo.Controls.Add(this.labBtDevLocalName);
            this.gbLocalInfo.Location = new System.Drawing.Point(12, 4);
            this.gbLocalInfo.Name = "gbLocalInfo";
            this.gbLocalInfo.Size = new System.Drawing.Size(423, 48);
            this.gbLocalInfo.TabIndex = 3;
            this.gbLocalInfo.TabStop = false;
            this.gbLocalInfo.Text = "Local Information";
            // 
            // labBtDevLocalName
            // 
            this.labBtDevLocalName.AutoSize = true;
            this.labBtDevLocalName.Location = new System.Drawing.Point(6, 23);
            this.labBtDevLocalName.Name = "labBtDevLocalName";
            this.labBtDevLocalName.Size = new System.Drawing.Size(78, 14);
            this.labBtDevLocalName.TabIndex = 0;
            this.labBtDevLocalName.Text = "Device Name";
            // 
            // gbPairInfo
            // 
            this.gbPairInfo.Location = new System.Drawing.Point(12, 52);
            this.gbPairInfo.Name = "gbPairInfo";
            this.gbPairInfo.Size = new System.Drawing.Size(423, 101);
            this.gbPairInfo.TabIndex = 2;
            this.gbPairInfo.TabStop = false;
            this.gbPairInfo.Text = "Pair List";
            // 
            // gbBtDevicesList
            // 
            this.gbBtDevicesList.Location = new System.Drawing.Point(12, 159);
            this.gbBtDevicesList.Name = "gbBtDevicesList";
            this.gbBtDevicesList.Size = new System.Drawing.Size(425, 142);
            this.gbBtDevicesList.TabIndex = 1;
            this.gbBtDevicesList.TabStop = false;
            this.gbBtDevicesList.Text = "Device List";
            // 
            // tpUserCommand
            // 
            this.tpUserCommand.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpUserCommand.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpUserCommand.Location = new System.Drawing.Point(4, 22);
            this.tpUserCommand.Name = "tpUserCommand";
            this.tpUserCommand.Padding = new System.Windows.Forms.Padding(3);
            this.tpUserCommand.Size = new System.Drawing.Size(449, 312);
            this.tpUserCommand.TabIndex = 0;
            this.tpUserCommand.Text = "User Command";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(684, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // MenuItemHelp
            // 
            this.MenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemHelp_About});
            this.MenuItemHelp.Name = "MenuItemHelp";
            this.MenuItemHelp.Size = new System.Drawing.Size(46, 20);
            this.MenuItemHelp.Text = "Help";
            // 
            // MenuItemHelp_About
            // 
            this.MenuItemHelp_About.Name = "MenuItemHelp_About";
            this.MenuItemHelp_About.Size = new System.Drawing.Size(109, 22);
            this.MenuItemHelp_About.Text = "About";
            this.MenuItemHelp_About.Click += new System.EventHandler(this.MenuItemHelp_About_Click);
            // 
            // timerSerial
            // 
            this.timerSerial.Tick += new System.EventHandler(this.timerSerial_Tick);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItem_PairDevice});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(137, 26);
            // 
            // ContextMenuItem_PairDevice
            // 
            this.ContextMenuItem_PairDevice.Name = "ContextMenuItem_PairDevice";
            this.ContextMenuItem_PairDevice.Size = new System.Drawing.Size(136, 22);
            this.ContextMenuItem_PairDevice.Text = "Pair Device";
            this.ContextMenuItem_PairDevice.Click += new System.EventHandler(this.ContextMenuItem_BtDevicePair_Click);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItem_ConnectBtHfp,
            this.ContextMenuItem_ConnectBtSpp,
            this.ContextMenuItem_DeleteDevice});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(229, 70);
            // 
            // ContextMenuItem_ConnectBtHfp
            // 
            this.ContextMenuItem_ConnectBtHfp.Name = "ContextMenuItem_ConnectBtHfp";
            this.ContextMenuItem_ConnectBtHfp.Size = new System.Drawing.Size(228, 22);
            this.ContextMenuItem_ConnectBtHfp.Text = "Connect Hands-Free Profile";
            this.ContextMenuItem_ConnectBtHfp.Click += new System.EventHandler(this.ContextMenuItem_BtConnectHfp_Click);
            // 
            // ContextMenuItem_ConnectBtSpp
            // 
            this.ContextMenuItem_ConnectBtSpp.Name = "ContextMenuItem_ConnectBtSpp";
            this.ContextMenuItem_ConnectBtSpp.Size = new System.Drawing.Size(228, 22);
            this.ContextMenuItem_ConnectBtSpp.Text = "Connect Serial-Port Profile";
            this.ContextMenuItem_ConnectBtSpp.Click += new System.EventHandler(this.ContextMenuItem_BtConnectSpp_Click);
            // 
            // ContextMenuItem_DeleteDevice
            // 
            this.ContextMenuItem_DeleteDevice.Name = "ContextMenuItem_DeleteDevice";
            this.ContextMenuItem_DeleteDevice.Size = new System.Drawing.Size(228, 22);
            this.ContextMenuItem_DeleteDevice.Text = "Delete Device";
            this.ContextMenuItem_DeleteDevice.Click += new System.EventHandler(this.ContextMenuItem_BtDeviceDelete_Click);
            // 
            // labGGB1916B
            // 
            this.labGGB1916B.AutoSize = true;
            this.labGGB1916B.Location = new System.Drawing.Point(22, 40);
            this.labGGB1916B.Name = "labGGB1916B";
            this.labGGB1916B.Size = new System.Drawing.Size(69, 14);
            this.labGGB1916B.TabIndex = 3;
            this.labGGB1916B.Text = "GGB-1916-B";
            // 
            // labGGB1916C
            // 
            this.labGGB1916C.AutoSize = true;
            this.labGGB1916C.Location = new System.Drawing.Point(22, 60);
            this.labGGB1916C.Name = "labGGB1916C";
            this.labGGB1916C.Size = new System.Drawing.Size(68, 14);
            this.labGGB1916C.TabIndex = 4;
            this.labGGB1916C.Text = "GGB-1916-C";
            // 
            // labGB1916
            // 
            this.labGB1916.AutoSize = true;
            this.labGB1916.Location = new System.Drawing.Point(22, 80);
            this.labGB1916.Name = "labGB1916";
            this.labGB1916.Size = new System.Drawing.Size(68, 14);
            this.labGB1916.TabIndex = 5;
            this.labGB1916.Text = "GB-1916";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 579);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.splitContainerTop);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "GGB-Trio A1.02.b02";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Click += new System.EventHandler(this.btRegisteration_Click);
            this.contextMenuStrip1.ResumeLayout(false);
            this.tcDeviceInfo.ResumeLayout(false);
            this.tpModule.ResumeLayout(false);
            this.gbGps.ResumeLayout(false);
            this.gbGps.PerformLayout();
            this.gbIdentification.ResumeLayout(false);
            this.gbIdentification.PerformLayout();
            this.tpGSM.ResumeLayout(false);
            this.gbOperatorRegistered.ResumeLayout(false);
            this.gbOperatorRegistered.PerformLayout();
            this.splitContainerTop.Panel1.ResumeLayout(false);
            this.splitContainerTop.Panel2.ResumeLayout(false);
            this.splitContainerTop.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerTop)).EndInit();
            this.splitContainerTop.ResumeLayout(false);
            this.tcGPS.ResumeLayout(false);
            this.tpGpsPosition.ResumeLayout(false);
            this.tpGpsPosition.PerformLayout();
            this.tpSatellites.ResumeLayout(false);
            this.tpSatellites.PerformLayout();
            this.gbLabelColor.ResumeLayout(false);
            this.gbLabelColor.PerformLayout();
            this.gbBarColor.ResumeLayout(false);
            this.gbBarColor.PerformLayout();
            this.tcGSM.ResumeLayout(false);
            this.tpCall.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tcSerialSetting.ResumeLayout(false);
            this.tpSerialSetting.ResumeLayout(false);
            this.gbUserCmd.ResumeLayout(false);
            this.gbUserCmd.PerformLayout();
            this.gbComPort.ResumeLayout(false);
            this.gbComPort.PerformLayout();
            this.tcSerialInformation.ResumeLayout(false);
            this.tpSerialInformation.ResumeLayout(false);
            this.tpSerialInformation.PerformLayout();
            this.tcGPRS.ResumeLayout(false);
            this.tpSntp.ResumeLayout(false);
            this.tpSntp.PerformLayout();
            this.tcBluetooth.ResumeLayout(false);
            this.tpManagement.ResumeLayout(false);
            this.gbLocalInfo.ResumeLayout(false);
            this.gbLocalInfo.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
