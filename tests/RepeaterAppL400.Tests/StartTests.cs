/*
 * Opens the main form through FormDriver and checks its startup state, the port selection that
 * gates CONNECT, and the panel each tab shows.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RepeaterAppL400.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensOnConfigureWithThePortList()
        {
            using (var app = new FormDriver("900"))
            {
                Assert.StartsWith("Radio Configuration v", app.Form.Text);
                var tabs = (TabControl)app.Control("tabControl1");
                Assert.Equal(0, tabs.SelectedIndex);
                var ports = app.Combo("comboBoxCommPort");
                // The placeholder prompt sits at index 0, and FormDriver.Port must be listed as
                // well.
                Assert.Equal("Select comm port", ports.Items[0]);
                Assert.Contains(FormDriver.Port, ports.Items.Cast<object>());
                Assert.Equal("CONNECT", app.Text("ButtonConnect"));
                Assert.False(app.Control("ButtonConnect").Enabled);

                // CONNECT follows the combo: picking a real port enables it, and going back to the
                // placeholder disables it again.
                app.Select("comboBoxCommPort", FormDriver.Port);
                Assert.True(app.Control("ButtonConnect").Enabled);
                app.Select("comboBoxCommPort", "Select comm port");
                Assert.False(app.Control("ButtonConnect").Enabled);

                // Tab indexes 1 and 2 each make their own panel visible.
                app.Tab(1);
                Assert.True(app.Control("AdvancedRadioControl").Visible);
                app.Tab(2);
                Assert.True(app.Control("panelDiagnostics").Visible);
            }
        }
    }
}
