/*
 * Tests for the GPS part of the form. They switch GPS on, feed NMEA sentences with valid
 * checksums, and check the position page, the satellite chart, the NMEA log, the start reset and
 * local time across zones. GpsOn has the StandIn module stream a burst of sentences and waits
 * until all of it has been read. The tests on single sentences skip the module: they mark GPS as
 * on through the button text, pass lines straight to SerialLine, and render them with
 * GpsShowPosition.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace MT2503.Tests
{
    /// <summary>Issue 6: GPS power, position and satellites from NMEA, NMEA log, reset, time zone.</summary>
    public class GpsTests
    {
        /// <summary>
        /// Wraps a sentence body as "$body*CS", where CS is the XOR of every character of the body
        /// as two upper-case hex digits. For example, the body "A" is 0x41, which gives "$A*41".
        /// </summary>
        static string Nmea(string body)
        {
            return "$" + body + "*" + body.Aggregate(0, (a, c) => a ^ c).ToString("X2");
        }

        /// <summary>
        /// One complete set of sentences: one position at 25°03.0712'N 121°31.4528'W, three DOP
        /// sets with five, twelve, eighteen and seventy in use, six satellites in view across three
        /// systems, and a firmware line last. The lines are joined with \n and end with one, so
        /// every sentence, including the last, is terminated.
        /// </summary>
        static readonly string Burst = string.Join("\n", new[]
        {
            Nmea("GNRMC,021530.000,A,2503.0712,N,12131.4528,W,10.00,86.2,141226,,,A"),
            Nmea("GNGGA,021530.000,2503.0712,N,12131.4528,W,1,09,0.90,48.6,M,15.2,M,,"),
            Nmea("GPGSA,A,3,05,12,18,,,,,,,,,,1.52,0.90,1.22"),
            Nmea("GLGSA,A,3,70,,,,,,,,,,,,1.52,0.90,1.22"),
            Nmea("BDGSA,A,1,,,,,,,,,,,,,1.52,0.90,1.22"),
            Nmea("GPGSV,1,1,04,05,62,012,44,12,48,301,41,18,30,045,38,31,08,330,21"),
            Nmea("GLGSV,1,1,01,70,40,080,39"),
            Nmea("BDGSV,1,1,01,07,50,100,40"),
            Nmea("PMTK705,AXN_TEST,0001,X,1.0"),
        }) + "\n";

        /// <summary>
        /// Returns a driver with GPS switched on and the whole burst parsed. Passing nmea replaces
        /// the default burst. The caller disposes the driver.
        /// </summary>
        static Driver GpsOn(string nmea = null)
        {
            Driver d = Driver.Searched(new StandIn(nmea: nmea ?? Burst));
            d.Click("btGpsOpen_Click");
            // $PMTK705 ends the burst, so the whole burst has been read once it shows.
            Assert.True(d.Wait(() => d.Text("tbGpsFwVersion") != ""));
            // Makes the GPS tabs visible so the page controls are shown while the tests check
            // them.
            d.Get<TabControl>("tcGPS").Visible = true;
            return d;
        }

        [Fact]
        public void GpsButtonSwitchesGpsAndStatusReadsItBack()
        {
            Ui.Run(() =>
            {
                // GPS power is toggled on and off. The status call re-reads the state from the
                // module and overwrites a wrong button text in both states.
                using (Driver d = Driver.Searched(new StandIn()))
                {
                    Button gps = d.Get<Button>("btGpsOpen");
                    d.Click("btGpsOpen_Click");
                    Assert.Equal("ON      ●", gps.Text);
                    // On is also shown by a lime button colour, not only by the text.
                    Assert.Equal(Color.Lime, gps.BackColor);
                    Assert.Same(d.Get<TreeNode>("treeModuleNode"), d.Get<TreeNode>("treeGPSNode").Parent);

                    gps.Text = "●     OFF";
                    d.Call("GpsActiveStatus");
                    Assert.Equal("ON      ●", gps.Text);

                    d.Click("btGpsOpen_Click");
                    Assert.Equal("●     OFF", gps.Text);
                    // Switching off detaches the GPS node from the tree while the field keeps it.
                    Assert.Null(d.Get<TreeNode>("treeGPSNode").Parent);
                    d.Call("GpsActiveStatus");
                    Assert.Equal("●     OFF", gps.Text);
                }
            });
        }

        [Fact]
        public void PositionPageShowsTheFix()
        {
            Ui.Run(() =>
            {
                // Every field on the position page is checked against the burst, and the page is
                // then shown to keep updating after a failed map link.
                using (Driver d = GpsOn())
                {
                    // Kept so the refreshed text can be compared with it after the link is
                    // clicked.
                    string coordinate = d.Text("tbGpsCoordinate");
                    Assert.Equal("121° 31' 27.19\" W\r\n25° 3' 4.28\" N", coordinate);
                    Assert.Equal("48.6", d.Text("tbGpsAltitude"));
                    Assert.Equal("11.5", d.Text("tbGpsSpeed"));
                    // 6 is the sum of the three in-view totals (4 + 1 + 1), and 9 is the in-use
                    // count from GGA.
                    Assert.Equal("6\r\n9", d.Text("tbGpsSatellites"));
                    Assert.Equal("3D", d.Text("tbGpsFixMode"));
                    Assert.Equal("2026/12/14", d.Text("tbGpsUtcDate"));
                    Assert.Equal("02:15:30", d.Text("tbGpsUtcTime"));
                    Assert.Equal("2026/12/14", d.Text("tbGpsLocalDate"));
                    // Eight hours ahead of the 02:15:30 UTC time under the zone selected in this
                    // test.
                    Assert.Equal("10:15:30", d.Text("tbGpsLocalTime"));
                    Assert.Equal(new[] { "1.52", "0.90", "1.22" }, new[] { d.Text("tbGpsPdop"), d.Text("tbGpsHdop"), d.Text("tbGpsVdop") });
                    Assert.True(d.Get<LinkLabel>("linkGpsShowMap").Visible);
                    // The link string is "latitude,longitude" in decimal degrees. It is parsed
                    // with the invariant culture so that a comma decimal separator cannot split
                    // the numbers wrongly.
                    double[] map = d.Get<string>("s_linkArrayGpsShowMap").Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                    // 25 + 3.0712 / 60 = 25.0511867, compared to four decimal places.
                    Assert.Equal(25.051187, map[0], 4);
                    // 121 + 31.4528 / 60 = 121.5242133, negative because the burst says W.
                    Assert.Equal(-121.524213, map[1], 4);

                    // Show Map where no browser can be started: a message, and the program goes on.
                    LinkLabel link = d.Get<LinkLabel>("linkGpsShowMap");
                    // PATH is saved so that the finally block restores it even if the click
                    // throws.
                    string path = Environment.GetEnvironmentVariable("PATH");
                    Environment.SetEnvironmentVariable("PATH", d.Module.Dir);
                    try
                    {
                        // OnLinkClicked is protected, so it is called by reflection with the
                        // control's first link, as a user's click would be.
                        typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                    }
                    finally { Environment.SetEnvironmentVariable("PATH", path); }
                    Assert.Contains(": Unable to open link that was clicked.", d.Messages);
                    // Clearing the box and waiting for the same text to return shows that new
                    // sentences are still parsed after the message.
                    d.Get<Control>("tbGpsCoordinate").Text = "";
                    Assert.True(d.Wait(() => d.Text("tbGpsCoordinate") == coordinate));
                    // The firmware version is the first two fields after PMTK705.
                    Assert.Equal("AXN_TEST,0001", d.Text("tbGpsFwVersion"));
                }
            });
        }

        [Fact]
        public void SatellitesPageHasOneColouredBarPerSatellite()
        {
            Ui.Run(() =>
            {
                // Bars follow the order of the in-view sentences. The bar colour says whether the
                // satellite is in use, and the label colour says which system it belongs to.
                using (Driver d = GpsOn())
                {
                    Series series = d.Get<Series>("seriesGpsChartSatellites");
                    Assert.Contains(series, d.Get<Chart>("chartGpsSatellites").Series);
                    // GPS 5, 12, 18, 31, then GLONASS 70, then BeiDou 7, each labelled with its
                    // number without leading zeros.
                    Assert.Equal(new[] { "5", "12", "18", "31", "70", "7" }, series.Points.Select(p => p.AxisLabel));
                    // Bar heights are the signal values from the in-view sentences.
                    Assert.Equal(new double[] { 44, 41, 38, 21, 39, 40 }, series.Points.Select(p => p.YValue));
                    // Lime marks satellites that appear in a DOP sentence. 31 appears in none, and
                    // BDGSA lists no satellites, so 31 and 7 are DodgerBlue.
                    Assert.Equal(new[] { Color.Lime, Color.Lime, Color.Lime, Color.DodgerBlue, Color.Lime, Color.DodgerBlue }, series.Points.Select(p => p.Color));
                    // Points 0, 4 and 5 are the first of each system, so their label colours show
                    // the per-system colour.
                    Assert.Equal(new[] { Color.Blue, Color.DarkOrange, Color.Red }, new[] { 0, 4, 5 }.Select(i => series.Points[i].LabelForeColor));
                    Assert.Equal("6", d.Text("tbSatellitesInView"));
                    // Four in use: three from GPGSA plus one from GLGSA.
                    Assert.Equal("4", d.Text("tbSatellitesInUse"));
                }
            });
        }

        [Fact]
        public void NmeaButtonTogglesSentencesInTheLog()
        {
            Ui.Run(() =>
            {
                // The NMEA button hides the raw sentences from the command log, and a second click
                // shows them again.
                using (Driver d = GpsOn())
                {
                    TextBox log = d.Get<TextBox>("tbCmdLog");
                    Assert.Contains("$GNRMC", log.Text);
                    d.Click("btGpsNmeaOpen_Click");
                    // Clearing the log after turning the sentences off means any $GNRMC found
                    // later must have arrived after the click.
                    log.Text = "";
                    // The condition never holds, so this waits the full 2.5 s, long enough for
                    // further sentences to arrive if they were still logged.
                    d.Wait(() => false, 2500);
                    Assert.DoesNotContain("$GNRMC", log.Text);
                    d.Click("btGpsNmeaOpen_Click");
                    Assert.True(d.Wait(() => log.Text.Contains("$GNRMC")));
                }
            });
        }

        [Fact]
        public void ResetApplySendsTheChosenStartAndShowsWhen()
        {
            Ui.Run(() =>
            {
                using (Driver d = GpsOn())
                {
                    // Index 1 of the reset modes is the cold start, as the module's record below
                    // shows.
                    d.Get<ComboBox>("cbGpsResetMode").SelectedIndex = 1;
                    d.Click("btGpsResetMode_Click");
                    // Only the shape HH:mm:ss is checked, because the time shown is the moment of
                    // the click.
                    Assert.Matches("^[0-9]{2}:[0-9]{2}:[0-9]{2}$", d.Text("tbGpsResetTime"));
                    Assert.True(d.Wait(() => d.Module.Said("GPS cold start")));
                }
            });
        }

        [Theory]
        [InlineData(20, "203000.000", "311226", "2027/01/01", "04:30:00")]
        [InlineData(4, "030000.000", "010327", "2027/02/28", "19:00:00")]
        [InlineData(4, "030000.000", "010328", "2028/02/29", "19:00:00")]
        [InlineData(12, "030000.000", "010327", "2027/03/01", "03:00:00")]
        public void LocalDateFollowsTheTimeZoneAcrossMidnight(int zone, string time, string date, string localDate, string localTime)
        {
            Ui.Run(() =>
            {
                using (Driver d = new Driver(new StandIn(), open: false))
                {
                    // The button text is set to its on state so the lines below are treated as GPS
                    // data. No power command is sent.
                    d.Get<Button>("btGpsOpen").Text = "ON      ●";
                    d.Get<ComboBox>("cbGpsTimeZone").SelectedIndex = zone;
                    // The date field is ddmmyy, so 311226 means 31 December 2026.
                    d.Call("SerialLine", Nmea("GNRMC," + time + ",A,2503.0712,N,12131.4528,E,0.00,0.0," + date + ",,,A"));
                    d.Call("GpsShowPosition");
                    Assert.Equal(localDate, d.Text("tbGpsLocalDate"));
                    Assert.Equal(localTime, d.Text("tbGpsLocalTime"));
                }
            });
        }

        [Fact]
        public void DifferentialFixIsReadLikeAnyFix()
        {
            Ui.Run(() =>
            {
                // An RMC with mode D and a GGA with quality 2 must still fill altitude and the
                // in-use count the way an ordinary position does.
                using (Driver d = new Driver(new StandIn(), open: false))
                {
                    d.Get<Button>("btGpsOpen").Text = "ON      ●";
                    d.Call("SerialLine", Nmea("GNRMC,021530.000,A,2503.0712,N,12131.4528,E,0.00,0.0,141226,,,D"));
                    d.Call("SerialLine", Nmea("GNGGA,021530.000,2503.0712,N,12131.4528,E,2,09,0.90,48.6,M,15.2,M,,"));
                    d.Call("GpsShowPosition");
                    Assert.Equal("48.6", d.Text("tbGpsAltitude"));
                    // Only the in-use half is checked, because no in-view sentence was fed.
                    Assert.EndsWith("\r\n9", d.Text("tbGpsSatellites"));
                }
            });
        }

        [Fact]
        public void NoFixShowsVoidAndHidesTheMapLink()
        {
            Ui.Run(() =>
            {
                using (Driver d = new Driver(new StandIn(), open: false))
                {
                    // A valid position shows the map link. A later RMC with status V and empty
                    // position fields shows "Void" and hides the link again.
                    d.Get<TabControl>("tcGPS").Visible = true;
                    d.Get<Button>("btGpsOpen").Text = "ON      ●";
                    d.Call("SerialLine", Nmea("GNRMC,021530.000,A,2503.0712,N,12131.4528,E,0.00,0.0,141226,,,A"));
                    d.Call("GpsShowPosition");
                    Assert.True(d.Get<LinkLabel>("linkGpsShowMap").Visible);
                    d.Call("SerialLine", Nmea("GNRMC,021531.000,V,,,,,,,141226,,,N"));
                    d.Call("GpsShowPosition");
                    Assert.Equal("Void", d.Text("tbGpsStatus"));
                    Assert.False(d.Get<LinkLabel>("linkGpsShowMap").Visible);
                }
            });
        }
    }
}
