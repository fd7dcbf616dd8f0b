/*
 * Tests that drive the Bluetooth part of the form: a test switches the radio on, starts inquiries,
 * pairs in both directions, connects profiles and deletes devices, then checks the controls and
 * what the module was told. Each test runs its body through Ui.Run and reaches the form's
 * handlers, fields and controls by name through a Driver over a StandIn module. Most tests start
 * from BluetoothOn. The module reports addresses as twelve raw hex digits, and the form shows them
 * rearranged into dashed pairs, so both spellings of one device appear below.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MT2503.Tests
{
    /// <summary>Issue 7: Bluetooth power, name, inquiry, pairing both ways, profiles, delete.</summary>
    public class BluetoothTests
    {
        /// <summary>
        /// Display form of the raw address A1B2C3D4E5F6: the six bytes b1..b6 are shown in the
        /// order b5-b6-b4-b1-b2-b3, giving E5-F6-D4-A1-B2-C3.
        /// </summary>
        const string Phone = "E5-F6-D4-A1-B2-C3";

        /// <summary>
        /// Returns a driver with Bluetooth switched on and its tab control visible. The caller owns
        /// it and disposes it in a using block. The power assertion is made here so that a failed
        /// switch-on stops the test before any Bluetooth step runs.
        /// </summary>
        static Driver BluetoothOn()
        {
            Driver d = Driver.Searched(new StandIn());
            d.Click("btBluetoothOpen_Click");
            Assert.Equal("ON      ●", d.Get<Button>("btBluetoothOpen").Text);
            d.Get<TabControl>("tcBluetooth").Visible = true;
            d.Call("Switch_TpBtManage", 1, -1, false);
            return d;
        }

        /// <summary>
        /// Returns the item texts of the named list view in display order, so list contents can be
        /// compared with an array.
        /// </summary>
        static string[] Items(Driver d, string list)
        {
            return d.Get<ListView>(list).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>A right click on the item, as the user opens its context menu.</summary>
        static void RightClick(Driver d, string list, string handler, string text)
        {
            // The view is fetched by name so that the same helper serves both the discovered list
            // and the paired list.
            ListView view = d.Get<ListView>(list);
            // First throws if no item starts with the text, so a device that is not listed fails
            // the test here rather than later.
            Rectangle item = view.Items.Cast<ListViewItem>().First(i => i.Text.StartsWith(text)).Bounds;
            // The click lands 5 pixels inside the item's left edge at half its height, so a hit
            // test at that point finds this item and selects it.
            d.Call(handler, view, new MouseEventArgs(MouseButtons.Right, 1, item.X + 5, item.Y + item.Height / 2, 0));
            // The discovered list uses contextMenuStrip2 and the paired list uses
            // contextMenuStrip3. Closing the menu keeps it from staying open while the test clicks
            // the menu item's handler directly.
            d.Get<ContextMenuStrip>(list == "listViewBtDeviceWaitPair" ? "contextMenuStrip2" : "contextMenuStrip3").Close();
        }

        /// <summary>
        /// Starts an inquiry and returns once the button text is back to "Get  Device  List", which
        /// is how the form shows that the inquiry has ended. The results are then in
        /// listViewBtDeviceWaitPair.
        /// </summary>
        static void Discover(Driver d)
        {
            d.Click("btBtGetDevicesList_Click");
            Assert.True(d.Wait(() => d.Text("btBtGetDevicesList") == "Get  Device  List"));
        }

        /// <summary>
        /// Switching on reads the address back, adds the Bluetooth node under the module node, and
        /// switching off detaches that node again. BluetoothActiveStatus re-reads the power state
        /// from the module and overwrites the button text either way.
        /// </summary>
        [Fact]
        public void BluetoothButtonSwitchesPowerAndStatusReadsItBack()
        {
            Ui.Run(() =>
            {
                using (Driver d = Driver.Searched(new StandIn()))
                {
                    Button bt = d.Get<Button>("btBluetoothOpen");
                    // Before the first switch-on there is no Bluetooth node at all, not just a
                    // detached one.
                    Assert.Null(d.Get<TreeNode>("treeBTNode"));
                    // Clearing the box first proves that the address below was read during
                    // switch-on and did not survive from earlier.
                    d.Get<TextBox>("tbBtMacAddr").Text = "";
                    d.Click("btBluetoothOpen_Click");
                    Assert.Equal("ON      ●", bt.Text);
                    Assert.Same(d.Get<TreeNode>("treeModuleNode"), d.Get<TreeNode>("treeBTNode").Parent);
                    // The module's raw address 7A8B9C0D1E2F shown in its rearranged form.
                    Assert.Equal("4E-5F-3D-0A-1B-2C", d.Text("tbBtMacAddr"));

                    // A wrong button text. The status call must correct it from the module's
                    // state, not from the button.
                    bt.Text = "●     OFF";
                    d.Call("BluetoothActiveStatus", true);
                    Assert.Equal("ON      ●", bt.Text);

                    d.Click("btBluetoothOpen_Click");
                    Assert.Equal("●     OFF", bt.Text);
                    // After switching off, the field still holds the node, but the node has no
                    // parent and so is no longer in the tree.
                    Assert.Null(d.Get<TreeNode>("treeBTNode").Parent);
                    d.Call("BluetoothActiveStatus", true);
                    Assert.Equal("●     OFF", bt.Text);
                }
            });
        }

        [Fact]
        public void NewDeviceNameIsReadBack()
        {
            Ui.Run(() =>
            {
                // The new name is sent to the module, the box is cleared, and the status call has
                // to refill it from what the module now reports.
                using (Driver d = BluetoothOn())
                {
                    TextBox name = d.Get<TextBox>("tbBtDevLocalName");
                    name.Text = "Tester";
                    d.Click("btBtSetDevLocalName_Click");
                    name.Text = "";
                    // False is the argument this test passes when it wants the local name read
                    // back.
                    d.Call("BluetoothActiveStatus", false);
                    Assert.Equal("Tester", name.Text);
                }
            });
        }

        [Fact]
        public void DeviceListShowsInquiryResultsAndCancelStopsIt()
        {
            Ui.Run(() =>
            {
                // The first inquiry runs to the end and lists both devices. The second is
                // cancelled at once, and nothing reaches the list.
                using (Driver d = BluetoothOn())
                {
                    d.Click("btBtGetDevicesList_Click");
                    // While an inquiry runs, the same button reads as a cancel button.
                    Assert.Equal("Cancel  Query  Device", d.Text("btBtGetDevicesList"));
                    Assert.True(d.Wait(() => d.Text("btBtGetDevicesList") == "Get  Device  List"));
                    // Each row is "address : name", with the address in display form and in the
                    // order the module reports the devices.
                    Assert.Equal(new[] { Phone + " : Phone", "55-66-44-11-22-33 : Headset" }, Items(d, "listViewBtDeviceWaitPair"));

                    d.Click("btBtGetDevicesList_Click");
                    // The second click, made while the inquiry is still running, cancels it.
                    d.Click("btBtGetDevicesList_Click");
                    Assert.Equal("Get  Device  List", d.Text("btBtGetDevicesList"));
                    // The condition never holds, so this waits the full 1500 ms and gives any late
                    // inquiry result time to arrive.
                    d.Wait(() => false, 1500);
                    // The list held two devices before the second inquiry. Empty now means that
                    // starting the inquiry cleared the list and the cancel kept later results out.
                    Assert.Empty(Items(d, "listViewBtDeviceWaitPair"));
                }
            });
        }

        [Fact]
        public void PairDeviceAddsItToThePairList()
        {
            Ui.Run(() =>
            {
                // Pairing from the context menu of a discovered device moves that device to the
                // paired list under its bare display address. The module receives a confirm with 1
                // and no code.
                using (Driver d = BluetoothOn())
                {
                    Discover(d);
                    RightClick(d, "listViewBtDeviceWaitPair", "ListView_BtDevicePair_Click", Phone);
                    d.Click("ContextMenuItem_BtDevicePair_Click");
                    // Contains on the array compares whole texts, so the paired row must read
                    // exactly the address, with no name after it.
                    Assert.True(d.Wait(() => Items(d, "listViewBtDeviceWaitDelete").Contains(Phone)));
                    Assert.True(d.Wait(() => d.Module.Said("Pair confirm 1")));
                }
            });
        }

        [Fact]
        public void IncomingPairRequestAcceptedHoldsOtherActionsUntilTheWaitEnds()
        {
            Ui.Run(() =>
            {
                using (Driver d = BluetoothOn())
                {
                    // The queued "Yes" is the reply given to the next question box the form shows.
                    d.Answers.Enqueue("Yes");
                    // An unsolicited pair request from address 112233445566, named Remote, with
                    // code 1234.
                    d.Module.Report("pair 112233445566 Remote 1234");
                    // An accepted incoming pair is listed as "address : name : code".
                    Assert.True(d.Wait(() => Items(d, "listViewBtDeviceWaitDelete").Contains("55-66-44-11-22-33 : Remote : 1234")));
                    // The accept is sent as 1 followed by the code in quotes.
                    Assert.True(d.Wait(() => d.Module.Said("Pair confirm 1,\"1234\"")));
                    Assert.Contains("Question: Do you want to accept connection ?", d.Messages);

                    // While the form waits for the remote side after an accept, a new inquiry is
                    // refused with a warning, and the button keeps its idle text.
                    d.Click("btBtGetDevicesList_Click");
                    Assert.Contains("Warning: Please wait for remote response", d.Messages);
                    Assert.Equal("Get  Device  List", d.Text("btBtGetDevicesList"));

                    // Shortens the pending wait to two timer ticks, so the test does not have to
                    // sit out the full wait.
                    d.Set("g_iBtPairTout100ms", 2);
                    d.Click("timerSerial_Tick");
                    d.Click("timerSerial_Tick");
                    // Each tick lowered the counter by one, 2 to 1 to 0. At zero the hold is
                    // released, so the next click starts an inquiry.
                    Assert.Equal(0, d.Get<int>("g_iBtPairTout100ms"));
                    d.Click("btBtGetDevicesList_Click");
                    Assert.Equal("Cancel  Query  Device", d.Text("btBtGetDevicesList"));
                }
            });
        }

        [Fact]
        public void IncomingPairRequestRejected()
        {
            Ui.Run(() =>
            {
                // A refused request answers 0 with the code, adds no row and leaves no wait
                // pending.
                using (Driver d = BluetoothOn())
                {
                    d.Answers.Enqueue("No");
                    d.Module.Report("pair 112233445566 Remote 1234");
                    Assert.True(d.Wait(() => d.Module.Said("Pair confirm 0,\"1234\"")));
                    Assert.Empty(Items(d, "listViewBtDeviceWaitDelete"));
                    // Zero shows that a refused request does not hold later actions the way an
                    // accepted one does.
                    Assert.Equal(0, d.Get<int>("g_iBtPairTout100ms"));
                }
            });
        }

        [Fact]
        public void PairListConnectsProfilesFollowsReportsAndDeletes()
        {
            Ui.Run(() =>
            {
                // Profiles are kept as extra columns on the paired row: each connect appends its
                // profile number, and a disconnect report removes them. A profile report from the
                // module adds the column back.
                using (Driver d = BluetoothOn())
                {
                    ListView paired = d.Get<ListView>("listViewBtDeviceWaitDelete");
                    // Reads the current columns of the first paired row each time it is called, so
                    // later waits see changes as they happen.
                    Func<string[]> columns = () => paired.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
                    // The device is put straight into the paired list, skipping the pairing
                    // exchange that PairDeviceAddsItToThePairList covers.
                    paired.Items.Add(Phone);

                    RightClick(d, "listViewBtDeviceWaitDelete", "ListView_BtDeviceDelete_Click", Phone);
                    d.Click("ContextMenuItem_BtConnectHfp_Click");
                    Assert.Equal(new[] { Phone, "4383" }, columns());
                    // The connect command carries the address back in its raw form, A1B2C3D4E5F6.
                    Assert.True(d.Wait(() => d.Module.Said("Connect A1B2C3D4E5F6 profile 4383")));
                    d.Click("ContextMenuItem_BtConnectSpp_Click");
                    Assert.Equal(new[] { Phone, "4383", "4353" }, columns());

                    // A disconnect report for the raw address takes the row back to the address
                    // column alone.
                    d.Module.Report("disc A1B2C3D4E5F6");
                    Assert.True(d.Wait(() => columns().Length == 1));

                    // A profile report from the module restores that profile's column on the
                    // matching row.
                    d.Module.Report("profile 4353 A1B2C3D4E5F6");
                    Assert.True(d.Wait(() => columns().Length == 2));
                    Assert.Equal("4353", columns()[1]);
                    Assert.True(d.Wait(() => d.Module.Said("Connect A1B2C3D4E5F6 profile 4353")));

                    // Delete works on the row selected by the earlier right click and empties the
                    // list.
                    d.Click("ContextMenuItem_BtDeviceDelete_Click");
                    Assert.Empty(paired.Items);
                }
            });
        }

        [Fact]
        public void AddressIsRearrangedBothWays()
        {
            Ui.Run(() =>
            {
                // Only the two conversions and the field they write are exercised, on a driver
                // created with open set to false.
                using (Driver d = new Driver(new StandIn(), open: false))
                {
                    TextBox box = new TextBox { Text = "AABBCCDDEEFF" };
                    // The same box serves as input and output, so the rearranged address
                    // overwrites the raw one.
                    d.Call("BtMacRecvRearrange", box, box);
                    // AA BB CC DD EE FF as b1..b6 come out as b5-b6-b4-b1-b2-b3.
                    Assert.Equal("EE-FF-DD-AA-BB-CC", box.Text);
                    // The reverse takes the display form back to the raw AABBCCDDEEFF and stores
                    // it in s_listItemBtDevicePair instead of returning it.
                    d.Call("BtMacSendRearrange", box.Text);
                    Assert.Equal("AABBCCDDEEFF", d.Get<string>("s_listItemBtDevicePair"));
                    // Input that is not a dashed address resets the field to null, even though it
                    // held a value from the call above.
                    d.Call("BtMacSendRearrange", "EEFFDDAABBCC-----");
                    Assert.Null(d.Get<string>("s_listItemBtDevicePair"));
                }
            });
        }

        [Fact]
        public void TwoInquiryResultsInOneReadAreBothListed()
        {
            Ui.Run(() =>
            {
                // Both results arrive in a single string handed to parseBT, as they would in one
                // serial read. Each must still produce its own row.
                using (Driver d = new Driver(new StandIn(), open: false))
                {
                    // The second argument is the prefix that marks each result line.
                    d.Call("parseBT", "\r\n+EBTINQ:A1B2C3D4E5F6,Phone\r\n+EBTINQ:112233445566,Headset\r\n", "+EBTINQ:");
                    string[] items = Items(d, "listViewBtDeviceWaitPair");
                    Assert.Equal(2, items.Length);
                    // The later result is listed first, so newer results go to the top of the
                    // list.
                    Assert.Equal("55-66-44-11-22-33 : Headset", items[0]);
                    // StartsWith leaves room for more text after the name on this row.
                    Assert.StartsWith(Phone + " : Phone", items[1]);
                }
            });
        }
    }
}
