/*
 * Each test runs its body through Ui.Run and starts its own StandIn, so every test gets a new
 * module process, temporary directory and port link, and disposing the Driver removes all three.
 * Driver builds a real Form1 and works it by calling its private handlers by name. The tests then
 * read the form's private controls to check the outcome: the port tree and open/close state, a
 * failed open, the identity fields after a search, typed commands and their replies, the command
 * log file, the About box, and closing the window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Advantech.Common;
using Xunit;

namespace MT2503.Tests
{
    /// <summary>Issues 2, 4 and 9: the port tree, open and close, search, typed commands, log file.</summary>
    public class PortTests
    {
        [Fact]
        public void FormListsThePortUnderSerial()
        {
            Ui.Run(() =>
            {
                // With open: false the port is never opened, so this test checks only the tree
                // node and the port-number box that the Driver constructor selected.
                using (Driver d = new Driver(new StandIn(), open: false))
                {
                    TreeNode serial = d.Get<TreeNode>("treeNodeSerialTop");
                    Assert.Equal("Serial", serial.Text);
                    Assert.Contains(d.Module.Link, serial.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(d.Module.Link, d.Get<TextBox[]>("tbArrayPortNumber")[d.Port].Text);
                }
            });
        }

        [Fact]
        public void OpenButtonOpensAndClosesThePort()
        {
            Ui.Run(() =>
            {
                using (Driver d = new Driver(new StandIn()))
                {
                    Button open = d.Get<Button[]>("btArrayOpen")[d.Port];
                    // The open button's Name is its state flag: "Close" while the port is open and
                    // "Open" while it is closed. The tests read Name, not Text.
                    Assert.Equal("Close", open.Name);
                    Assert.True(d.Get<ComPort[]>("objectCOM")[d.Port].IsOpen);
                    Assert.True(d.Get<TextBox[]>("tbArrayUserCmd")[d.Port].Enabled);
                    Assert.False(d.Get<ComboBox[]>("cbArrayBaudRate")[d.Port].Enabled);
                    Assert.True(d.Get<TabControl>("tcDeviceInfo").Enabled);
                    Assert.True(d.Get<Timer>("timerSerial").Enabled);
                    Assert.Equal("click to destroy COM connection", d.Get<ToolTip[]>("toolTipArrayOpen")[d.Port].GetToolTip(open));

                    // Clicking the same button a second time closes the port. Every control that
                    // was enabled on open is expected to go back the other way.
                    d.Click("btOpen_Click", open);
                    Assert.Equal("Open", open.Name);
                    Assert.False(d.Get<ComPort[]>("objectCOM")[d.Port].IsOpen);
                    Assert.False(d.Get<TextBox[]>("tbArrayUserCmd")[d.Port].Enabled);
                    Assert.True(d.Get<ComboBox[]>("cbArrayBaudRate")[d.Port].Enabled);
                    Assert.False(d.Get<TabControl>("tcDeviceInfo").Enabled);
                    Assert.False(d.Get<Timer>("timerSerial").Enabled);
                }
            });
        }

        [Fact]
        public void PortThatFailsToOpenSaysSoAndStaysClosed()
        {
            Ui.Run(() =>
            {
                StandIn module = new StandIn();
                using (Driver d = new Driver(module, open: false))
                {
                    // The port link is deleted before the click, so opening fails. The Driver's
                    // dialog timer records the warning box as "Warning: ..." in Messages.
                    File.Delete(module.Link);
                    Button open = d.Get<Button[]>("btArrayOpen")[d.Port];
                    d.Click("btOpen_Click", open);
                    Assert.Equal("Open", open.Name);
                    Assert.False(d.Get<ComPort[]>("objectCOM")[d.Port].IsOpen);
                    Assert.Contains(d.Messages, m => m.StartsWith("Warning: Unable to open " + module.Link));
                }
            });
        }

        [Fact]
        public void SearchModuleShowsIdentityAndModuleNode()
        {
            Ui.Run(() =>
            {
                // The extra "revision" member reaches the module through module.json. The form
                // shows it only after tbRevision_Click, so before that click the search shows the
                // default revision.
                using (Driver d = Driver.Searched(new StandIn("\"revision\": \"R9\"")))
                {
                    TreeNode module = d.Get<TreeNode>("treeModuleNode");
                    Assert.Equal("GGB-1916-A", module.Text.Trim());
                    Assert.Same(d.Get<TreeNode[]>("treeArraySerialNode")[d.Port], module.Parent);
                    Assert.Equal("356938035643809", d.Text("tbIMEI").Trim());
                    Assert.Equal("SN26120001", d.Text("tbProductSerialNumber").Trim());
                    Assert.Equal("Module Maker", d.Text("tbManufacturer").Trim());
                    Assert.Equal("FW1.02.b02", d.Text("tbRevision").Trim());
                    Assert.Equal("4E-5F-3D-0A-1B-2C", d.Text("tbBtMacAddr"));
                    // The search fills the Bluetooth MAC box but leaves treeBTNode null.
                    Assert.Null(d.Get<TreeNode>("treeBTNode"));

                    d.Click("tbRevision_Click");
                    Assert.Equal("R9", d.Text("tbRevision").Trim());
                }
            });
        }

        [Fact]
        public void TypedCommandShowsTheReplyAndEmptyCommandWarns()
        {
            Ui.Run(() =>
            {
                // The "rssi" value shows up in the +CSQ reply as 17,99. The "pause" entry holds
                // back the AT+CGMM reply, so its final OK comes in a later read than the rest.
                using (Driver d = new Driver(new StandIn("\"rssi\": 17, \"pause\": {\"AT+CGMM\": 0.3}")))
                {
                    TextBox cmd = d.Get<TextBox[]>("tbArrayUserCmd")[d.Port];
                    cmd.Text = "AT+CSQ";
                    // A KeyPress of '\r' stands for Enter and sends the command. No Wait follows,
                    // so the asserts rely on the handler putting the reply in tbCmdLog before it
                    // returns.
                    d.Call("tbArrayUserCmd_KeyPress", cmd, new KeyPressEventArgs('\r'));
                    Assert.Contains("+CSQ: 17,99", d.Text("tbCmdLog"));

                    // A reply whose OK comes in a later read is shown whole.
                    cmd.Text = "AT+CGMM";
                    d.Call("tbArrayUserCmd_KeyPress", cmd, new KeyPressEventArgs('\r'));
                    // EndsWith checks the whole delayed reply, and that nothing follows the final
                    // OK.
                    Assert.EndsWith("\r\n+CGMM: GGB-1916-A\r\n\r\nOK\r\n", d.Text("tbCmdLog"));

                    cmd.Text = "";
                    // An empty command opens a warning box and sends nothing, and Messages records
                    // it.
                    d.Call("tbArrayUserCmd_KeyPress", cmd, new KeyPressEventArgs('\r'));
                    Assert.Contains("Warning: Please input the command string!", d.Messages);
                }
            });
        }

        [Fact]
        public void LogButtonAppendsCommandsAndRepliesUntilClickedAgain()
        {
            Ui.Run(() =>
            {
                using (Driver d = new Driver(new StandIn()))
                {
                    string file = Path.Combine(d.Module.Dir, "log.txt");
                    Button log = d.Get<Button[]>("btArrayUserCmdLogFile")[d.Port];
                    TextBox cmd = d.Get<TextBox[]>("tbArrayUserCmd")[d.Port];
                    // The file path is set in that port's save dialog before the click. It sits in
                    // the module's temporary directory, so disposing the StandIn deletes it.
                    d.Get<SaveFileDialog[]>("DialogArraySaveUserCmdFile")[d.Port].FileName = file;
                    d.Click("btLog_Click", log);
                    // Like the open button, the log button reports its state through Name, here
                    // with an _ON or _OFF suffix.
                    Assert.Equal("btArrayUserCmdLogFile_ON", log.Name);

                    cmd.Text = "AT+CGMM";
                    d.Call("tbArrayUserCmd_KeyPress", cmd, new KeyPressEventArgs('\r'));
                    string text = File.ReadAllText(file);
                    Assert.Contains("AT+CGMM", text);
                    Assert.Contains("+CGMM: GGB-1916-A", text);

                    d.Click("btLog_Click", log);
                    Assert.Equal("btArrayUserCmdLogFile_OFF", log.Name);
                    cmd.Text = "AT+CGMI";
                    d.Call("tbArrayUserCmd_KeyPress", cmd, new KeyPressEventArgs('\r'));
                    // After logging is turned off, the AT+CGMI exchange must not reach the file.
                    Assert.DoesNotContain("CGMI", File.ReadAllText(file));
                }
            });
        }

        [Fact]
        public void AboutShowsTheWindowTitle()
        {
            Ui.Run(() =>
            {
                using (Driver d = new Driver(new StandIn(), open: false))
                {
                    // Messages holds "caption: text", so this entry is a box with caption "OK"
                    // whose text is the form's title.
                    d.Click("MenuItemHelp_About_Click");
                    Assert.Contains("OK: " + d.Form.Text, d.Messages);
                }
            });
        }

        [Fact]
        public void ClosingTheWindowReleasesThePort()
        {
            Ui.Run(() =>
            {
                using (Driver d = new Driver(new StandIn()))
                {
                    // The port and timer are read before the form is disposed, because the asserts
                    // that follow need them after Form1 is gone.
                    ComPort port = d.Get<ComPort[]>("objectCOM")[d.Port];
                    Timer timer = d.Get<Timer>("timerSerial");
                    d.Form.Close();
                    d.Form.Dispose();
                    Assert.False(port.IsOpen);
                    Assert.False(timer.Enabled);
                }
            });
        }
    }
}
