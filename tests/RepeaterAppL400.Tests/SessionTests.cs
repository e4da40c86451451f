/*
 * Covers the terminal tab, the second read when returning to the configure tab, and leaving the
 * radio by Disconnect, Exit or closing the window. Raise calls Control's protected OnKeyPress or
 * OnKeyDown by reflection, so typed keys and Enter reach the terminal's handlers as real input
 * would. Several tests reconnect to the same device. After Exit or Close the form is disposed, and
 * OpenForm builds a new one on the socat process that is still running.
 */
using System.IO.Ports;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RepeaterAppL400.Tests
{
    public class SessionTests
    {
        static void Raise(Control control, string method, object args)
        {
            // Looks up a non-public instance method declared on Control itself, so only Control's
            // own On... methods can be raised this way.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new[] { args });
        }

        [Fact]
        public void TerminalSendsKeysAndLinesAndShowsTheReplies()
        {
            using (var app = new FormDriver("400"))
            {
                app.Connect();
                app.Tab(1);
                // Selecting tab 1 leaves the form in State 100.
                Assert.Equal(100, app.Get<int>("State"));
                var terminal = app.Control("AdvancedRadioControl");
                // Only text added after this length is searched, so earlier read-back traffic
                // cannot satisfy the wait.
                int before = app.Terminal.Length;
                // Each character, including the final carriage return, is delivered as its own key
                // press.
                foreach (char key in "ATS108?\r")
                    Raise(terminal.Controls.Find("textBoxTerminal", false)[0], "OnKeyPress", new KeyPressEventArgs(key));
                app.WaitFor(() => app.Terminal.Substring(before).Contains("ATS108?\r\n30\r\nOK\r\n"), 5, "the typed command's reply");

                before = app.Terminal.Length;
                var command = terminal.Controls.Find("textBoxCommand", false)[0];
                command.Text = "ATI3";
                // Enter in the command box sends its whole text as one line.
                Raise(command, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                app.WaitFor(() => app.Terminal.Substring(before).Contains("ATI3\r\n v1.10.22\r\nOK\r\n"), 5, "the command line's reply");

                // A one-digit power is too short for the read-back's fixed offsets: reading stops
                // there, but the serial thread lives on, so the terminal still answers and the
                // corrected power is read back.
                foreach (string power in new[] { "5", "30" })
                {
                    app.Tab(1);
                    command.Text = "ATS108=" + power;
                    Raise(command, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    // EndsWith ties the wait to this write's own OK rather than an earlier one.
                    app.WaitFor(() => app.Terminal.EndsWith("ATS108=" + power + "\r\nOK\r\n"), 5, "the power write");
                    app.Tab(0);
                    // Going back to tab 0 starts a read-back that queries the power again.
                    app.WaitFor(() => app.Terminal.Contains("ATS108?\r\n" + power + "\r\nOK\r\n"), 20, "the power read-back");
                }
                // State 22 is reached only after the valid power of 30 has been written and read
                // back.
                app.WaitForReadBack(20);
                Assert.Equal("30", app.Text("textBoxCurrentTxPower"));
            }
        }

        [Fact]
        public void BackOnConfigureTheRadioIsReadAgain()
        {
            foreach (var model in new[] { "400", "a32x" })
                using (var app = new FormDriver(model))
                {
                    app.Connect(40);
                    app.Tab(2);
                    // Statuses is cleared so the checks below see only what the return to tab 0
                    // produced.
                    app.Statuses.Clear();
                    app.Tab(0);
                    app.WaitForReadBack(40);
                    // The 400 reconnects and shows CONNECTING....9600, while the a32x shows PLEASE
                    // WAIT....; both then reach Ready to Configure.
                    Assert.Contains(model == "400" ? "CONNECTING....9600" : "PLEASE WAIT....", app.Statuses);
                    Assert.Contains("Ready to Configure", app.Statuses);
                    Assert.True(app.Control("buttonConfigure").Enabled);
                    Assert.Equal(model == "400" ? "400 MHz" : "400 MHz A32x", app.Text("textBoxCurrentRadioType"));
                }
        }

        [Fact]
        public void DisconnectLeavesTheRadioAndConnectFindsItAgain()
        {
            using (var app = new FormDriver("a32x"))
            {
                app.Connect(40);
                // Clicking the button while connected disconnects at once, so the checks need no
                // wait.
                app.Click("ButtonConnect");
                Assert.Equal("Disconnected", app.Text("labelStatus"));
                Assert.Equal("CONNECT", app.Text("ButtonConnect"));
                Assert.False(app.Get<SerialPort>("serialPort1").IsOpen);
                Assert.Equal("", app.Text("textBoxCurrentMode"));
                Assert.False(app.Control("textBoxCurrentMode").Visible);
                Assert.False(app.Control("buttonConfigure").Visible);

                // Connect works again on the same port and device without building a new driver.
                app.Connect(40);
                Assert.Equal("400 MHz A32x", app.Text("textBoxCurrentRadioType"));
            }
        }

        [Fact]
        public void ExitAndClosingTheWindowLeaveTheRadio()
        {
            using (var app = new FormDriver("a32x"))
            {
                // The first round leaves through the Exit button and the second by closing the
                // window; both must dispose the form and close the port.
                foreach (bool byButton in new[] { true, false })
                {
                    app.Connect(40);
                    // The port object is kept so that it can still be checked after the form is
                    // disposed.
                    var port = app.Get<SerialPort>("serialPort1");
                    if (byButton) app.Click("buttonExit");
                    else app.Form.Close();
                    Assert.True(app.Form.IsDisposed);
                    Assert.False(port.IsOpen);
                    // A new form is opened on the same device; Dispose at the end closes only this
                    // last one.
                    app.OpenForm();
                }
                app.Connect(40);
                Assert.Equal("400 MHz A32x", app.Text("textBoxCurrentRadioType"));
            }
        }
    }
}
