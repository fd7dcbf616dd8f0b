/*
 * Tests for the GSM part of the form: network information, the operator list, the GPRS context,
 * the low-level command runners, dialling, incoming calls and SMS. Each test builds a Driver over
 * a StandIn module, and some tests pass the StandIn a fragment of settings text to change what the
 * module reports. ClickGsmTab and ShowCallPage bring the needed page to the front before the
 * handlers are driven, and the module's record of what it was told confirms each command.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MT2503.Tests
{
    /// <summary>Issue 5: GSM information, operator list, GPRS, calls and SMS.</summary>
    public class GsmTests
    {
        /// <summary>
        /// Sends a left click at the centre of the GSM tab's rectangle to the tab control's
        /// MouseClick handler, which loads the network information.
        /// </summary>
        static void ClickGsmTab(Driver d)
        {
            TabControl tabs = d.Get<TabControl>("tcDeviceInfo");
            tabs.Visible = true;
            Rectangle tab = tabs.GetTabRect(d.Get<TabPage>("tpGSM").TabIndex);
            d.Call("tcDeviceInfo_MouseClick", tabs, new MouseEventArgs(MouseButtons.Left, 1, tab.X + tab.Width / 2, tab.Y + tab.Height / 2, 0));
        }

        /// <summary>
        /// Makes the GSM tab control visible, selects the given page and runs the page switches the
        /// tests rely on. Switch_TpAnswer gets 0 where the others get 1, and the ring test then
        /// expects the answer page to be absent from the tabs.
        /// </summary>
        static void ShowCallPage(Driver d, string page)
        {
            TabControl gsm = d.Get<TabControl>("tcGSM");
            gsm.Visible = true;
            gsm.SelectedTab = d.Get<TabPage>(page);
            d.Call("Switch_TpCallDial", 1, -1, false);
            d.Call("Switch_TpCallDialWait", 1, -1, false);
            d.Call("Switch_TpMessage", 1, -1, false);
            d.Call("Switch_TpAnswer", 0, -1, false);
        }

        [Fact]
        public void GsmTabShowsOperatorAreaCellAndRssi()
        {
            Ui.Run(() =>
            {
                // With the default module, the GSM tab shows operator code and access technology,
                // area code, cell id and signal, and the GSM node sits under the module node.
                using (Driver d = Driver.Searched(new StandIn()))
                {
                    ClickGsmTab(d);
                    // The text starts with a space before the operator code.
                    Assert.Equal(" 46692 : UTRAN", d.Text("tbOperator"));
                    Assert.Equal("000E", d.Text("tbNetworkLocationAreaCode"));
                    Assert.Equal("F2CF0902", d.Text("tbNetworkCellId"));
                    Assert.Equal("20", d.Text("tbNetworkRssi"));
                    Assert.Same(d.Get<TreeNode>("treeModuleNode"), d.Get<TreeNode>("treeGSMNode").Parent);
                }
            });
        }

        [Fact]
        public void UnregisteredModuleGetsNoGsmNodeAndRssi99IsNotDetectable()
        {
            Ui.Run(() =>
            {
                // Registration state 2 and signal 99 are set in the module's settings.
                using (Driver d = Driver.Searched(new StandIn("\"registration\": 2, \"rssi\": 99")))
                {
                    ClickGsmTab(d);
                    // An unregistered module gets no GSM node, its area code is left empty and the
                    // GPRS group stays hidden.
                    Assert.Null(d.Get<TreeNode>("treeGSMNode"));
                    Assert.Equal("", d.Text("tbNetworkLocationAreaCode"));
                    Assert.False(d.Get<GroupBox>("gbGprsAccessPoint").Visible);
                    // 99 is not shown as a number but as "not detectable".
                    Assert.Equal("not detectable", d.Text("tbNetworkRssi"));
                }
            });
        }

        [Fact]
        public void CommandWhoseTerminatorNeverComesStopsTheList()
        {
            Ui.Run(() =>
            {
                using (Driver d = new Driver(new StandIn()))
                {
                    TextBox[] boxes = { new TextBox(), new TextBox() };
                    // CmdProcess gets a count of 3, the commands, the replies to wait for, the
                    // prefixes and terminators used to cut out a value, and one box per command.
                    // It returns how many commands completed.
                    int done = (int)d.Call("CmdProcess", d.Port, 3, new[] { "AT+XYZ\r", "AT+CGMM\r" }, new[] { "OK", "OK" },
                        new[] { "+XYZ: ", "+CGMM: " }, new[] { "OK", "OK" }, boxes);
                    // The first command gets ERROR instead of OK, so none completed and the second
                    // was never sent.
                    Assert.Equal(0, done);
                    Assert.Contains("ERROR", d.Text("tbCmdLog"));
                    Assert.DoesNotContain("CGMM", d.Text("tbCmdLog"));
                    // The second command's box is left untouched.
                    Assert.Equal("", boxes[1].Text);
                    // The serial timer is running again after the failed run.
                    Assert.True(d.Get<Timer>("timerSerial").Enabled);
                }
            });
        }

        [Fact]
        public void ReplyWhoseOkComesOnTheLastReadIsKeptWhole()
        {
            Ui.Run(() =>
            {
                // Each command's reply is delayed 0.25 s by the module's settings, so the OK
                // arrives late.
                using (Driver d = new Driver(new StandIn("\"pause\": {\"AT+CGMM\": 0.25, \"AT+EGMR=0,5\": 0.25}")))
                {
                    // Reads of 100 ms: the OK comes in the third, the last that a count of 3 allows.
                    TextBox[] box = { new TextBox() };
                    Assert.Equal(1, (int)d.Call("CmdProcess", d.Port, 3, new[] { "AT+CGMM\r" }, new[] { "OK" },
                        new[] { "+CGMM: " }, new[] { "\r\n\r\nOK" }, box));
                    // The box holds the text between "+CGMM: " and the blank line before OK.
                    Assert.Equal("GGB-1916-A", box[0].Text);
                    // TcpCmdProcess is passed null for prefixes, terminators and boxes, and only
                    // the count of completed commands is checked.
                    Assert.Equal(1, (int)d.Call("TcpCmdProcess", d.Port, 3, new[] { "AT+EGMR=0,5\r" }, new[] { "OK" }, null, null, null));
                }
            });
        }

        [Fact]
        public void RegistrationWithoutAccessTechnologyStillAddsTheGsmNode()
        {
            Ui.Run(() =>
            {
                // The access technology is set to null, yet registration still fills the area code
                // and adds the GSM node. The log records the +ETCPIP reply 0, 0.
                using (Driver d = Driver.Searched(new StandIn("\"access_technology\": null")))
                {
                    ClickGsmTab(d);
                    Assert.Equal("000E", d.Text("tbNetworkLocationAreaCode"));
                    Assert.Same(d.Get<TreeNode>("treeModuleNode"), d.Get<TreeNode>("treeGSMNode").Parent);
                    Assert.Contains("+ETCPIP: 0, 0", d.Text("tbCmdLog"));
                }
            });
        }

        [Fact]
        public void OperatorListShowsEachOperator()
        {
            Ui.Run(() =>
            {
                using (Driver d = Driver.Searched(new StandIn()))
                {
                    // Single asserts that exactly one message was shown while the list loaded.
                    d.Click("btGetOperatorList_Click");
                    Assert.Contains("Please wait ...", d.Messages.Single());
                    ListView list = d.Get<ListView>("listViewOperatorList");
                    Assert.Equal(2, list.Items.Count);
                    // Each row holds name, numeric code, status and access technology, in the
                    // order the module lists them.
                    Assert.Equal(new[] { "Operator One", "46692", "Current", "UTRAN" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                    Assert.Equal(new[] { "Operator Two", "46601", "Available", "GSM" }, list.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                }
            });
        }

        [Fact]
        public void GprsButtonSwitchesTheContextOnAndOffAndStatusReadsItBack()
        {
            Ui.Run(() =>
            {
                using (Driver d = Driver.Searched(new StandIn()))
                {
                    // The GPRS button's on and off texts have more spaces than the Bluetooth and
                    // GPS ones, so the assertions must match them exactly.
                    Button gprs = d.Get<Button>("btRegisteration");
                    // An access point name is filled in before switching on.
                    d.Get<TextBox>("tbAccessPointName").Text = "internet";
                    d.Click("btRegisteration_Click");
                    Assert.Equal("ON       ●", gprs.Text);
                    Assert.Same(d.Get<TreeNode>("treeModuleNode"), d.Get<TreeNode>("treeGPRSNode").Parent);

                    gprs.Text = "●      OFF";
                    d.Call("GprsActiveStatus");
                    Assert.Equal("ON       ●", gprs.Text);

                    d.Click("btRegisteration_Click");
                    Assert.Equal("●      OFF", gprs.Text);
                    // Switching off detaches the GPRS node from the tree.
                    Assert.Null(d.Get<TreeNode>("treeGPRSNode").Parent);
                    d.Call("GprsActiveStatus");
                    Assert.Equal("●      OFF", gprs.Text);
                }
            });
        }

        [Fact]
        public void KeypadDialAndHangUp()
        {
            Ui.Run(() =>
            {
                using (Driver d = Driver.Searched(new StandIn()))
                {
                    // The keys build the number, dialling swaps the dial group for the wait group,
                    // and hanging up swaps them back.
                    ShowCallPage(d, "tpCall");
                    foreach (string key in new[] { "btCall1", "btCall2", "btCall3", "btCallSharp" })
                        d.Get<Button>(key).PerformClick();
                    Assert.Equal("123#", d.Text("tbCallNumber"));

                    d.Click("btCallDial_Click");
                    Assert.True(d.Get<GroupBox>("gbCallDialWait").Visible);
                    Assert.False(d.Get<GroupBox>("gbCallDial").Visible);
                    // The wait page shows the number and "connecting..." on two lines.
                    Assert.Equal("123#\r\nconnecting...", d.Text("tbCallRemote"));
                    Assert.True(d.Wait(() => d.Module.Said("Dial 123#")));

                    d.Click("btCallHangUp_Click");
                    Assert.True(d.Get<GroupBox>("gbCallDial").Visible);
                    Assert.False(d.Get<GroupBox>("gbCallDialWait").Visible);
                    Assert.True(d.Wait(() => d.Module.Said("Hang up")));
                }
            });
        }

        [Fact]
        public void RingShowsTheAnswerPageAndAnswerAndHangUpRestore()
        {
            Ui.Run(() =>
            {
                using (Driver d = Driver.Searched(new StandIn()))
                {
                    // Two rings in a row: each must bring the answer page forward, lock the tree
                    // and hide dialling and SMS. Hanging up must then remove the page and restore
                    // everything.
                    ShowCallPage(d, "tpCall");
                    TabControl gsm = d.Get<TabControl>("tcGSM");
                    TabPage answer = d.Get<TabPage>("tpAnswer");
                    // Before any ring, the answer page is not among the tabs at all.
                    Assert.DoesNotContain(answer, gsm.TabPages.Cast<TabPage>());

                    // First call answered, then hung up; the second hung up unanswered.
                    for (int call = 1; call <= 2; call++)
                    {
                        d.Module.Report("ring");
                        Assert.True(d.Wait(() => gsm.SelectedTab == answer));
                        // While a call rings, the tree and the dial and SMS groups are locked out.
                        Assert.False(d.Get<TreeView>("SerialTreeView").Enabled);
                        Assert.False(d.Get<GroupBox>("gbCallDial").Visible);
                        Assert.False(d.Get<GroupBox>("gbMsgSend").Visible);
                        Assert.True(d.Get<Button>("btAnswer").Enabled);

                        if (call == 1)
                        {
                            d.Get<Button>("btAnswer").PerformClick();
                            // Answering unlocks the tree at once, even though the call goes on.
                            Assert.True(d.Get<TreeView>("SerialTreeView").Enabled);
                            Assert.True(d.Wait(() => d.Module.Said("Answer")));
                        }

                        // A user's click leaves the focus on the button of the page it removes.
                        Button hangUp = d.Get<Button>("btAnswerHandUp");
                        // Focus returns true only if the button actually took the focus, so the
                        // hang-up below runs from the same state as a user's click.
                        Assert.True(hangUp.Focus());
                        hangUp.PerformClick();
                        // The hang-up count is cumulative, 1 after the first call and 2 after the
                        // second, so each pass proves a new hang-up was sent.
                        Assert.True(d.Wait(() => d.Module.Count("Hang up") == call));
                        Assert.DoesNotContain(answer, gsm.TabPages.Cast<TabPage>());
                        // After the answer page is removed, the call page is selected again.
                        Assert.Same(d.Get<TabPage>("tpCall"), gsm.SelectedTab);
                        Assert.True(d.Get<GroupBox>("gbCallDial").Visible);
                        Assert.True(d.Get<TreeView>("SerialTreeView").Enabled);
                    }
                }
            });
        }

        [Fact]
        public void SmsReachesTheModuleAndIsLogged()
        {
            Ui.Run(() =>
            {
                // The number and text reach the module as one SMS, and the recent-contact box logs
                // the send.
                using (Driver d = Driver.Searched(new StandIn()))
                {
                    d.Get<TextBox>("tbMsgNumber").Text = "0912345678";
                    d.Get<TextBox>("tbMsgContent").Text = "hello module";
                    d.Click("btMsgSend_Click");
                    Assert.True(d.Wait(() => d.Module.Said("SMS to 0912345678: hello module")));
                    // The label is followed by three spaces before the number.
                    Assert.StartsWith("Send to   0912345678", d.Text("tbMsgRecentContact"));
                }
            });
        }
    }
}
