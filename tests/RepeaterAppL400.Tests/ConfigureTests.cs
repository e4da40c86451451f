/*
 * Drives each radio model's configure flow through the form as a user would. Each test connects
 * through FormDriver, picks values in the edit combo boxes and clicks the model's configure
 * button. It then waits for the read-back to reach State 22 and compares the current-value text
 * boxes and the terminal listing. The 900-class tests first wait for the "Configuration Complete"
 * status and only then for the read-back. The last test needs no answering radio and checks only
 * how repeater choices lock, force and release other combo boxes.
 */
using Xunit;

namespace RepeaterAppL400.Tests
{
    public class ConfigureTests
    {
        [Fact]
        public void Configure400WritesTheChoicesAndReadsThemBack()
        {
            // The using block disposes the driver, which closes the form and kills the socat
            // process, so each test starts against a fresh device on the same port.
            using (var app = new FormDriver("400"))
            {
                app.Connect();
                app.Select("comboBoxEditMode", "HGPS");
                app.Select("comboBoxEditTxPower", "35");
                app.Select("comboBoxEditNetworkMode", "Repeater");
                app.Select("comboBoxEditBaudRate", "19200");
                app.Select("comboBoxEditTxFreq", "462.125000");
                app.Select("comboBoxEditRxFreq", "464.550000");
                app.Click("buttonConfigure");
                // The 20 s bounds the wait for State 22; if it runs out, WaitFor fails the test
                // with the last status and State in the message.
                app.WaitForReadBack(20);
                Assert.Equal("HGPS", app.Text("textBoxCurrentMode"));
                Assert.Equal("35", app.Text("textBoxCurrentTxPower"));
                Assert.Equal("Repeater", app.Text("textBoxCurrentNetworkMode"));
                Assert.Equal("462.125000", app.Text("textBoxCurrentTxFreq"));
                Assert.Equal("464.550000", app.Text("textBoxCurrentRxFreq"));
                // Although 19200 was selected, the edit box shows 9600 after the read-back, so the
                // read-back resets the baud combo rather than keeping the user's choice.
                Assert.Equal("9600", app.Combo("comboBoxEditBaudRate").SelectedItem);
                // the AT&V listing after the writes, as the terminal shows it
                Assert.Contains("S102=5\r\nS103=8\r\nS105=47\r\nS108=35", app.Terminal);
                // Contains matches a contiguous run, so the order of these lines and their CR LF
                // endings are part of the assertion.
                Assert.Contains("S131=2\r\nS132=4\r\nS158=0", app.Terminal);
            }
        }

        [Fact]
        public void ConfigureA32xSetsTheRadioThroughTheRelay()
        {
            using (var app = new FormDriver("a32x"))
            {
                // The a32x path is slower, so connect and read-back get 40 and 90 seconds instead
                // of the default 20.
                app.Connect(40);
                app.Select("comboBoxEditMode", "PC3");
                app.Select("comboBoxEditTxPower", "33");
                app.Select("comboBoxEditTxFreq", "464.550000");
                app.Click("buttonConfigure");
                app.WaitForReadBack(90);
                // Statuses keeps every labelStatus text in order, so this passes even though the
                // label has since moved on.
                Assert.Contains("Configuring L400 FREQUENCY", app.Statuses);
                Assert.Equal("PC3", app.Text("textBoxCurrentMode"));
                Assert.Equal("33", app.Text("textBoxCurrentTxPower"));
                Assert.Equal("464.550000", app.Text("textBoxCurrentTxFreq"));
                // Only the Tx frequency was chosen, yet Rx reads back with the same value.
                Assert.Equal("464.550000", app.Text("textBoxCurrentRxFreq"));
            }
        }

        [Fact]
        public void Configure900AsASecondaryRepeater()
        {
            using (var app = new FormDriver("900"))
            {
                app.Connect();
                // Network mode is set to Repeater before the repeater ID and the primary/secondary
                // choice; the lock test below shows Secondary stays selectable only with an ID
                // other than 1.
                app.Select("comboBoxEditNetworkMode900", "Repeater");
                app.Select("comboBoxEditRepeaterID", "3");
                app.Select("comboBoxEditPrimarySecondaryRepeater", "Secondary");
                app.Select("comboBoxEditChannel", "20");
                app.Select("comboBoxEditTxPower900", "27");
                app.Click("buttonConfigure900");
                // The 900 configuration may take up to 150 s; the read-back wait starts only once
                // Configuration Complete has appeared among the statuses.
                app.WaitFor(() => app.Statuses.Contains("Configuration Complete"), 150, "Configuration Complete");
                app.WaitForReadBack(20);
                // Mode was never chosen here; FAST+R is expected because the Repeater network mode
                // forces it, as the lock test shows.
                Assert.Equal("FAST+R", app.Text("textBoxCurrentMode"));
                Assert.Equal("Repeater", app.Text("textBoxCurrentNetworkMode"));
                Assert.Equal("20", app.Text("textBoxCurrentChannel"));
                Assert.Equal("27", app.Text("textBoxCurrentTxPower900"));
                Assert.Equal("3", app.Text("textBoxCurrentUnitID"));
                Assert.Equal("Secondary", app.Text("textBoxCurrentRepeaterType"));
                Assert.Contains("11  902.400 913.500\r\n", app.Terminal);
            }
        }

        [Fact]
        public void ConfigureP400AsACrossBandRover()
        {
            using (var app = new FormDriver("p400"))
            {
                app.Connect();
                // Repeater is selected first so that a repeater ID of 2 can be picked before the
                // mode is changed to Rover.
                app.Select("comboBoxEditNetworkMode900", "Repeater");
                app.Select("comboBoxEditRepeaterID", "2");
                app.Select("comboBoxEditNetworkMode900", "Rover");
                app.Select("comboBoxEditBaudRate", "38400");
                app.Select("comboBoxEditChannel", "50");
                app.Select("comboBoxEditTxPower900", "20");
                app.Click("buttonConfigure900");
                app.WaitFor(() => app.Statuses.Contains("Configuration Complete"), 150, "Configuration Complete");
                app.WaitForReadBack(20);
                Assert.Equal("Rover", app.Text("textBoxCurrentNetworkMode"));
                Assert.Equal("50", app.Text("textBoxCurrentChannel"));
                Assert.Equal("20", app.Text("textBoxCurrentTxPower900"));
                // a unit address of 11 or less is written as 100 in cross band
                Assert.Equal("100", app.Text("textBoxCurrentUnitID"));
                Assert.Contains("S102=3\r\n", app.Terminal);
                Assert.Contains("S128=1\r\n", app.Terminal);
                Assert.Contains("S193=1\r\n", app.Terminal);
                Assert.Contains("11  902.400 907.700 922.400 927.600\r\n", app.Terminal);
            }
        }

        [Fact]
        public void RepeaterChoicesLockTheirDependentSettings()
        {
            // With a null model the device discards everything, so the test never connects and
            // checks only the form's own reactions to combo changes.
            using (var app = new FormDriver(null))
            {
                // A non-9600 baud is chosen first so the later 9600 assertion shows that choosing
                // Repeater overwrote it.
                app.Select("comboBoxEditBaudRate", "57600");
                app.Select("comboBoxEditNetworkMode900", "Repeater");
                Assert.Equal("FAST+R", app.Combo("comboBoxEditMode900").SelectedItem);
                Assert.False(app.Control("comboBoxEditMode900").Enabled);
                Assert.Equal("9600", app.Combo("comboBoxEditBaudRate").SelectedItem);
                Assert.False(app.Control("comboBoxEditBaudRate").Enabled);
                // Select sets SelectedIndex even on the disabled box, and the form puts the mode
                // back to FAST+R.
                app.Select("comboBoxEditMode900", "SLOW");
                Assert.Equal("FAST+R", app.Combo("comboBoxEditMode900").SelectedItem);

                app.Select("comboBoxEditRepeaterID", "2");
                Assert.True(app.Control("comboBoxEditPrimarySecondaryRepeater").Enabled);
                app.Select("comboBoxEditPrimarySecondaryRepeater", "Secondary");
                // Going back to ID 1 forces Primary and disables the choice, even though Secondary
                // had just been picked.
                app.Select("comboBoxEditRepeaterID", "1");
                Assert.Equal("Primary", app.Combo("comboBoxEditPrimarySecondaryRepeater").SelectedItem);
                Assert.False(app.Control("comboBoxEditPrimarySecondaryRepeater").Enabled);

                // Leaving Repeater for Base lifts both locks.
                app.Select("comboBoxEditNetworkMode900", "Base");
                Assert.True(app.Control("comboBoxEditMode900").Enabled);
                Assert.True(app.Control("comboBoxEditBaudRate").Enabled);
            }
        }
    }
}
