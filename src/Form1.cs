/*
 * Declares the main window of a Windows Forms tool: fields for its tab pages, labels, text boxes,
 * a serial-port tree, per-port control arrays, a log file stream and counters, plus the
 * constructor that builds the form. The constructor first runs the designer's InitializeComponent,
 * then resets its counters and calls a fixed series of Init_ methods. The number returned by
 * Init_SerialTreeNode is stored and passed on to Init_TpSerialSetting, so those two calls must
 * keep that order. If any step throws, the form's resources are released and the exception is
 * rethrown. A small helper packs four values into one Windows I/O control code.
 */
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

        private TabControl tcSerialInformation;
        private TabControl tcSerialSetting;
        private TabControl tcGPRS;
        private TabControl tcGPS;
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

        private System.Windows.Forms.TextBox tbProductSerialNumber;
        private System.Windows.Forms.TextBox tbManufacturer;
        private System.Windows.Forms.TextBox tbModel;
        private System.Windows.Forms.TextBox tbRevision;
        private System.Windows.Forms.TextBox tbBtMacAddr;
        private System.Windows.Forms.TextBox tbGpsFwVersion;
        private Label labManufacturer;
        private Label labModel;
        private Label labRevision;
        private GroupBox gbOperatorRegistered;
        private Label labOperatorName;
        private Label labNetworkLocationAreaCode;
        private Label labNetworkCellId;

        private System.Windows.Forms.ToolTip toolTipRegisteration;
        private GroupBox gbOperatorList;
        private System.Windows.Forms.ColumnHeader clmOperatorListName;
        private System.Windows.Forms.ColumnHeader clmOperatorListID;
        private System.Windows.Forms.ColumnHeader clmOperatorListStatus;
        private System.Windows.Forms.ColumnHeader clmOperatorListAct;

        private System.Windows.Forms.Button btGpsOpen;
        private System.Windows.Forms.Button btGpsNmeaOpen;
        private System.Windows.Forms.ToolTip toolTipGpsNmeaOpen;
        private System.Windows.Forms.ComboBox cbGpsTimeZone;
        private System.Windows.Forms.ToolTip toolTipGpsOpen;

        private System.Windows.Forms.ToolTip toolTipBtGetDevicesList;
        private System.Windows.Forms.Button btBluetoothOpen;
        private System.Windows.Forms.ToolTip toolTipBluetoothOpen;
        private Label labUserCmd;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItem_SearchModule;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// One SerialPort component sits beside the per-port arrays below, so the field alone does
        /// not show which tree entry it serves.
        /// </summary>
        private System.IO.Ports.SerialPort SerialPort1;
        private System.Windows.Forms.ToolStripMenuItem addCOMPortToolStripMenuItem;

        private System.Windows.Forms.TreeView SerialTreeView;
        private System.Windows.Forms.ImageList ImageList1;

        private TreeNode treeNodeEthernetTop;
        private TreeNode treeNodeSerialTop;
        private SplitContainer splitContainerTop;
        private Label labSupportModule;
        private Label labMT2503;

        private TextBox tbGpsHdop;
        private TextBox tbGpsVdop;
        private TextBox tbGpsResetTime;
        /// <summary>
        /// Tree nodes for the serial ports; the constructor sets no size for this array, so it
        /// stays null until some method assigns it.
        /// </summary>
        private TreeNode[] treeArraySerialNode;

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem MenuItemHelp_About;

        /// <summary>
        /// These per-port arrays are declared without a size and hold null until allocated;
        /// indexing one before that throws NullReferenceException rather than
        /// IndexOutOfRangeException.
        /// </summary>
        private System.Windows.Forms.Button[] btArrayOpen;
        private System.Windows.Forms.TextBox[] tbArrayPortNumber;
        private System.Windows.Forms.TextBox[] tbArrayDatabits;
        /// <summary>
        /// Like the other string fields here, this starts as null, not as an empty string, until
        /// code assigns it.
        /// </summary>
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

        private System.Windows.Forms.TreeNode treeModuleNode;
        private System.Windows.Forms.TreeNode treeGSMNode;
        private System.Windows.Forms.TreeNode treeGPSNode;
        private System.Windows.Forms.TreeNode treeBTNode;
        private System.IO.FileStream LogFile;        // logfile file
        private System.IO.StreamWriter LogWriter;    // logfile stream

        /// <summary>
        /// Holds the count returned by Init_SerialTreeNode; the constructor passes the same value
        /// to Init_TpSerialSetting.
        /// </summary>
        private int g_iSerialTotalNum;
        /// <summary>
        /// Set to -1 before the tree is built; -1 is not a valid index into any of the per-port
        /// arrays above.
        /// </summary>
        private int g_iSerialCurrentNum;

        private System.Windows.Forms.Label labNetworkRssi;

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

        private System.Windows.Forms.GroupBox gbGps;
        private System.Windows.Forms.Label labAccessPointName;
        private System.Windows.Forms.Label labSntpServer;
        private System.Windows.Forms.Label labSocket;
        private System.Windows.Forms.Button btTimeSync;
        private System.Windows.Forms.Label labCurrentTime;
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
        private GroupBox gbBtDevicesList;
        private ColumnHeader clmBtDeviceWaitPair;
        private ColumnHeader clmBtDeviceWaitDeleteName;
        private ColumnHeader clmBtDeviceWaitDeleteProfile;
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
        private Label labGB1916;
        private Label labGGB1916C;
        private Label labGGB1916B;
        
        string s_listItemBtDevicePair;
        string s_listItemBtDeviceDelete;

        /// <summary>
        /// Set to 0 in the constructor; the unit named in the field name is not enforced by
        /// anything in the constructor.
        /// </summary>
        private int g_iBtPairTout100ms;

        /// <summary>
        /// Not set in the constructor, so this starts as null and the two counters below start at
        /// the C# default of 0.
        /// </summary>
        private string sTimerRecv;
        int g_iCnt100ms;
        int g_iCnt1000ms;

        /// <summary>
        /// A failure in any step here leaves the form unusable, so the catch block below releases
        /// it before the error reaches the caller.
        /// </summary>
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

                // Set before the tree and tab setup calls, so any of them that reads this field
                // sees -1 and not a leftover value.
                g_iSerialCurrentNum = -1;

                // The return value is the only link between the tree setup and the serial settings
                // page, because it is passed straight to the next call.
                g_iSerialTotalNum = Init_SerialTreeNode();          // tree Serial node <=> Port

                // Depends on the count from the line above, so it cannot be moved ahead of
                // Init_SerialTreeNode.
                Init_TpSerialSetting(g_iSerialTotalNum);

                // The remaining Init_ calls take no arguments and run one after another in this
                // fixed order.
                Init_TpModule();

                Init_TpGSM();

                Init_TpCall();

                Init_TpMessage();
                Init_TpAnswer();

                Init_TpGpsPosition();
                Init_TpGpsSatellites();
                Init_TpGprsSntp();

                Init_TpBtManage();

                // Runs last, so the device information tabs start disabled no matter what the
                // Init_ calls set before it.
                tcDeviceInfo.Enabled = false;      // first power on, disable device information

            }
            catch
            {
                base.Dispose(true);//用來釋放掉Form1所佔用的資源
                // A bare throw rethrows the same exception object with its original stack trace,
                // so the caller sees where the setup failed.
                throw;
            }
        }

        // this is a wrap function for CTL_CODE( )
        private uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            // Packs the fields the way the Windows CTL_CODE macro does: DeviceType in bits 16 and
            // up, Access in bits 14 and 15, Function in bits 2 to 13 and Method in bits 0 and 1.
            // Example: DeviceType 0x22, Function 0x800, Method 0, Access 0 gives 0x220000 | 0x2000
            // = 0x222000. No masking is done, so a Function above 0xFFF spills into the Access
            // bits and a Method above 3 spills into the Function bits.
            return ((DeviceType << 16) | (Access << 14) | (Function << 2) | (Method));
        }

    }
}
