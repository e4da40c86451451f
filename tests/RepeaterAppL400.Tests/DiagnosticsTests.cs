/*
 * Exercises the diagnostics tab: single-channel scans, the SCAN ALL bars, RSSI reads and loading a
 * channel list behind a confirmation box. ConnectedOnDiagnostics connects to the given model,
 * selects tab index 2 and returns the driver, which the caller owns and disposes. Results are
 * polled with WaitFor until a text ends in dBm or the load status appears, because they arrive
 * only after the form's events have run.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RepeaterAppL400.Tests
{
    public class DiagnosticsTests
    {
        /// <summary>
        /// Returns the driver undisposed; callers must wrap it in using so that the device process
        /// is stopped.
        /// </summary>
        static FormDriver ConnectedOnDiagnostics(string model)
        {
            var app = new FormDriver(model);
            app.Connect();
            app.Tab(2);
            return app;
        }

        [Fact]
        public void ScansOneChannelAndRatesIt()
        {
            using (var app = ConnectedOnDiagnostics("400"))
            {
                app.Select("comboBoxChannelScan", "462.375000");
                app.Click("buttonScan");
                app.WaitFor(() => app.Text("textBoxScanResult").EndsWith("dBm"), 10, "the scan result");
                Assert.Equal("-81 dBm", app.Text("textBoxScanResult"));
                // A single scan leaves the progress bar at 10.
                Assert.Equal(10, app.Get<ProgressBar>("progressBarScan").Value);
                // -81 dBm shows the bad indicator; the second scan below shows that -109 dBm gets
                // the good one.
                Assert.True(app.Control("textBoxScanQualityBad").Visible);
                Assert.False(app.Control("textBoxScanQualityGood").Visible);

                app.Select("comboBoxChannelScan", "461.025000");
                app.Click("buttonScan");
                app.WaitFor(() => app.Text("textBoxScanResult").EndsWith("dBm"), 10, "the scan result");
                Assert.Equal("-109 dBm", app.Text("textBoxScanResult"));
                Assert.True(app.Control("textBoxScanQualityGood").Visible);
                Assert.False(app.Control("textBoxScanQualityBad").Visible);
            }
        }

        [Fact]
        public void ScanAllDrawsOneBarAChannelInListOrder()
        {
            using (var app = ConnectedOnDiagnostics("400"))
            {
                var panel = app.Control("panelDiagnostics");
                Label[] bars = null;
                // The scan runs twice: the count check shows each SCAN ALL adds five new dBm
                // labels without reusing the old ones, while only the latest five are visible.
                for (int scan = 1; scan <= 2; scan++)
                {
                    app.Select("comboBoxChannelScan", "SCAN ALL");
                    app.Click("buttonScan");
                    // Bars are the visible labels ending in dBm, sorted by Top; the wait also
                    // requires the scan combo to show SCAN ALL.
                    app.WaitFor(() => (bars = panel.Controls.OfType<Label>().Where(l => l.Visible && l.Text.EndsWith("dBm")).OrderBy(l => l.Top).ToArray()).Length == 5
                        && app.Combo("comboBoxChannelScan").SelectedItem.Equals("SCAN ALL"), 20, "five bars");
                    Assert.Equal(5 * scan, panel.Controls.OfType<Label>().Count(l => l.Text.EndsWith("dBm")));
                }
                // Sorted top to bottom, the readings follow the channel list order; only the -81
                // dBm bar is red, matching the bad rating of the single scan.
                Assert.Equal(new[] { "-109 dBm", "-103 dBm", "-100 dBm", "-81 dBm", "-100 dBm" }, bars.Select(b => b.Text));
                Assert.Equal(new[] { false, false, false, true, false }, bars.Select(b => b.BackColor == System.Drawing.Color.Red));
                // Zip pairs each bar with the next one, so every gap must be positive and equal to
                // the first gap, meaning the bars are evenly spaced.
                Assert.True(bars.Zip(bars.Skip(1), (a, b) => b.Top - a.Top).All(gap => gap == bars[1].Top - bars[0].Top && gap > 0));
            }
        }

        [Fact]
        public void ReadsRssiOn400And900Radios()
        {
            // Each model gets its own driver and device in turn; the terminal shows the 400
            // queried with ATS224? and the 900 with ATS123?.
            foreach (var model in new[] { "400", "900" })
                using (var app = ConnectedOnDiagnostics(model))
                {
                    app.Click("buttonRSSI");
                    // PLEASE WAIT... still shows right after the click, before the reply has
                    // arrived.
                    Assert.Equal("PLEASE WAIT...", app.Text("textBoxRSSIStatus"));
                    app.WaitFor(() => app.Text("textBoxRSSIStatus").EndsWith("dBm"), 10, "the RSSI");
                    Assert.Equal(model == "400" ? "-103 dBm" : "-66 dBm", app.Text("textBoxRSSIStatus"));
                    Assert.Contains(model == "400" ? "ATS224?" : "ATS123?", app.Terminal);
                }
        }

        [Fact]
        public void LoadsAChannelListOnlyWhenConfirmed()
        {
            using (var app = ConnectedOnDiagnostics("400"))
            {
                // The answer is armed before Select because the box opens during the selection,
                // and the timer answers it from inside the box's modal loop.
                app.AnswerNextMessageBox(DialogResult.No);
                app.Select("comboBoxChannelList", "US Channels");
                // Declining puts the list back at index 0, and no ATP0= command is sent.
                Assert.Equal(0, app.Combo("comboBoxChannelList").SelectedIndex);
                app.Pump(500);
                Assert.DoesNotContain("ATP0=", app.Terminal);

                app.AnswerNextMessageBox(DialogResult.Yes);
                app.Select("comboBoxChannelList", "US Channels");
                app.WaitFor(() => app.Text("labelChannelLoadStatus") == "Channels loaded successfully", 20, "the channel load");
                // Returning to tab 0 starts a read-back, which refills the frequency combos from
                // the newly loaded list.
                app.Tab(0);
                app.WaitForReadBack(20);
                var tx = app.Combo("comboBoxEditTxFreq");
                Assert.Equal(13, tx.Items.Count);
                Assert.Equal("461.025000", tx.Items[0]);
                Assert.Equal("464.750000", tx.Items[12]);
                // The scan combo has 14 entries, one more than the 13 Tx channels, for SCAN ALL.
                Assert.Equal(14, app.Combo("comboBoxChannelScan").Items.Count);
            }
        }
    }
}
