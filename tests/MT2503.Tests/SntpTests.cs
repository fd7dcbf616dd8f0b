/*
 * GprsOn searches the module, sets an access point name and turns on GPRS registration, which
 * every SNTP test needs first. The tests then click the time sync against a working server, a
 * server name that does not resolve, and a reply that fills the read buffer. A theory calls
 * set_current_time directly with NTP-style hex seconds and fraction. It checks both the UTC text
 * and the local text shifted by the time zone combo.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace MT2503.Tests
{
    /// <summary>Issue 8: SNTP time over GPRS through the module's UDP socket (chrony on 127.0.0.1:123).</summary>
    public class SntpTests
    {
        static Driver GprsOn(StandIn module)
        {
            Driver d = Driver.Searched(module);
            d.Get<TextBox>("tbAccessPointName").Text = "internet";
            d.Click("btRegisteration_Click");
            // The registration button shows its state through its text, padded with spaces before
            // the dot.
            Assert.Equal("ON       ●", d.Text("btRegisteration"));
            return d;
        }

        [Fact]
        public void TimeSyncShowsTheServersTime()
        {
            Ui.Run(() =>
            {
                using (Driver d = GprsOn(new StandIn()))
                {
                    // In the theory rows, index 12 leaves UTC unchanged, 20 adds 8 hours and 4
                    // subtracts 8. So here the current time should match UTC and the transmit
                    // time.
                    d.Get<ComboBox>("cbGprsTimeZone").SelectedIndex = 12;
                    d.Click("btTimeSync_Click");
                    Assert.Equal("0", d.Text("tbSntpSocket").Trim());
                    Assert.Equal("3", d.Text("tbSntpVersion"));
                    Assert.NotEqual("", d.Text("tbReferenceTimestamp"));
                    Assert.NotEqual("", d.Text("tbReceiveTimestamp"));
                    // The form's layout is "yyyy/MM/dd", three spaces, then the time with five
                    // fraction digits. The parsed value only has to be within a minute of now.
                    DateTime shown = DateTime.ParseExact(d.Text("tbSntpCurrentTimestamp"), "yyyy/MM/dd   HH:mm:ss.fffff", CultureInfo.InvariantCulture);
                    Assert.InRange((shown - DateTime.UtcNow).TotalSeconds, -60, 60);
                    Assert.Equal(d.Text("tbTransmitTimestamp"), d.Text("tbSntpCurrentTimestamp"));
                }
            });
        }

        [Fact]
        public void ServerThatDoesNotResolveLeavesTheBoxesEmpty()
        {
            Ui.Run(() =>
            {
                // The module's DNS map knows only "localhost", so the sync fails before any socket
                // is opened. No socket number is shown, and no +ETL command reaches the log.
                using (Driver d = GprsOn(new StandIn("\"dns\": {\"localhost\": \"127.0.0.1\"}")))
                {
                    d.Click("btTimeSync_Click");
                    Assert.Equal("", d.Text("tbSntpSocket"));
                    Assert.Equal("", d.Text("tbSntpCurrentTimestamp"));
                    Assert.DoesNotContain("+ETL", d.Text("tbCmdLog"));
                }
            });
        }

        [Fact]
        public void ReplyThatFillsTheReadBufferFailsAndTheTimerRunsOn()
        {
            Ui.Run(() =>
            {
                // 760 bytes as hex put the closing quote on the last byte of the 1536-byte read.
                using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.2"), 123)))
                using (Driver d = GprsOn(new StandIn("\"dns\": {\"*\": \"127.0.0.2\"}")))
                {
                    // The reply runs on a task because Receive blocks until the module sends, and
                    // the UI thread must stay free to run the click. The reply is 760 zero bytes
                    // sent back to the sender.
                    Task.Run(() => { IPEndPoint from = null; server.Receive(ref from); server.Send(new byte[760], 760, from); });
                    d.Click("btTimeSync_Click");
                    Assert.Equal("", d.Text("tbSntpCurrentTimestamp"));
                    // After the failed read the serial timer is still running, so the form keeps
                    // polling.
                    Assert.True(d.Get<Timer>("timerSerial").Enabled);
                }
            });
        }

        [Theory]
        [InlineData("2026-12-31 20:30:00", 20, "2026/12/31   20:30:00.50000", "2027/01/01   04:30:00.50000")]
        [InlineData("2027-01-01 03:00:00", 4, "2027/01/01   03:00:00.50000", "2026/12/31   19:00:00.50000")]
        [InlineData("2026-03-01 03:00:00", 4, "2026/03/01   03:00:00.50000", "2026/02/28   19:00:00.50000")]
        [InlineData("2026-08-31 20:00:00", 20, "2026/08/31   20:00:00.50000", "2026/09/01   04:00:00.50000")]
        [InlineData("2024-02-29 12:00:00", 12, "2024/02/29   12:00:00.50000", "2024/02/29   12:00:00.50000")]
        [InlineData("2026-08-30 20:00:00", 20, "2026/08/30   20:00:00.50000", "2026/08/31   04:00:00.50000")]
        [InlineData("2026-09-30 20:00:00", 20, "2026/09/30   20:00:00.50000", "2026/10/01   04:00:00.50000")]
        [InlineData("2026-10-30 20:00:00", 20, "2026/10/30   20:00:00.50000", "2026/10/31   04:00:00.50000")]
        [InlineData("2026-11-30 20:00:00", 20, "2026/11/30   20:00:00.50000", "2026/12/01   04:00:00.50000")]
        [InlineData("2026-12-30 20:00:00", 20, "2026/12/30   20:00:00.50000", "2026/12/31   04:00:00.50000")]
        [InlineData("2024-11-01 12:00:00", 12, "2024/11/01   12:00:00.50000", "2024/11/01   12:00:00.50000")]
        [InlineData("2026-12-01 12:00:00", 12, "2026/12/01   12:00:00.50000", "2026/12/01   12:00:00.50000")]
        [InlineData("2027-01-01 00:00:00", 12, "2027/01/01   00:00:00.50000", "2027/01/01   00:00:00.50000")]
        [InlineData("2028-03-01 00:00:00", 4, "2028/03/01   00:00:00.50000", "2028/02/29   16:00:00.50000")]
        public void CurrentTimeCrossesDayMonthAndYearInBothDirections(string utc, int zone, string shown, string local)
        {
            Ui.Run(() =>
            {
                using (Driver d = new Driver(new StandIn(), open: false))
                {
                    DateTime time = DateTime.ParseExact(utc, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    // The value is seconds since 1900-01-01, written as eight hex digits. The uint
                    // cast holds every row, since all the dates fall within 2^32 seconds of 1900.
                    string seconds = ((uint)(time - new DateTime(1900, 1, 1)).TotalSeconds).ToString("X8");
                    // Fresh text boxes catch the two outputs, so the form's own timestamp boxes
                    // are left alone.
                    TextBox tbOut = new TextBox(), tbCurr = new TextBox();
                    d.Get<ComboBox>("cbGprsTimeZone").SelectedIndex = zone;
                    // The fraction 0x80000000 is half of 2^32, which is 0.5 seconds and shows as
                    // ".50000". For example, 2026-12-31 20:30 with index 20 shows 2027/01/01
                    // 04:30, and 2028-03-01 00:00 with index 4 falls back to the leap day
                    // 2028/02/29 16:00.
                    d.Call("set_current_time", seconds, "80000000", tbOut, tbCurr);
                    Assert.Equal(shown, tbOut.Text);
                    Assert.Equal(local, tbCurr.Text);
                }
            });
        }
    }
}
