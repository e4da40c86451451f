/*
 * Checks what the form shows after connecting to each model and what it does when no radio
 * answers. Each test builds a FormDriver for one model and calls Connect, which defaults to 20 s
 * and gets 40 for the a32x. It then reads text boxes, combo selections and private fields such as
 * isP400Radio by reflection. The last test uses the silent device to exercise the not-found
 * timeout and cancelling a search through DISCONNECT.
 */
using System.Windows.Forms;
using Xunit;

namespace RepeaterAppL400.Tests
{
    public class ConnectTests
    {
        [Fact]
        public void Connects900AndReadsItsSettings()
        {
            using (var app = new FormDriver("900"))
            {
                app.Connect();
                Assert.Equal("900 MHz", app.Text("textBoxCurrentRadioType"));
                Assert.Equal("FAST+R", app.Text("textBoxCurrentMode"));
                Assert.Equal("Rover", app.Text("textBoxCurrentNetworkMode"));
                Assert.Equal("49", app.Text("textBoxCurrentChannel"));
                Assert.Equal("30", app.Text("textBoxCurrentTxPower900"));
                Assert.Equal("12", app.Text("textBoxCurrentUnitID"));
                Assert.Equal("9600", app.Text("textBoxCurrentBaudRate"));
                Assert.Equal("90012345638", app.Text("textBoxSerialNo"));
                Assert.Equal("v2.04.05", app.Text("textBoxFWVersion"));
                // The edit combo boxes are preset to the values just read, matching the
                // current-value text boxes above.
                Assert.Equal("FAST+R", app.Combo("comboBoxEditMode900").SelectedItem);
                Assert.Equal("Rover", app.Combo("comboBoxEditNetworkMode900").SelectedItem);
                Assert.Equal("49", app.Combo("comboBoxEditChannel").SelectedItem);
                Assert.Equal("30", app.Combo("comboBoxEditTxPower900").SelectedItem);
                Assert.Equal("9600", app.Combo("comboBoxEditBaudRate").SelectedItem);
                Assert.True(app.Control("buttonConfigure900").Visible);
                // A plain 900 leaves isP400Radio false; the p400 test below expects it true with
                // the same radio type text.
                Assert.False(app.Get<bool>("isP400Radio"));
            }
        }

        [Fact]
        public void ConnectsP400AsA900WithItsFlag()
        {
            using (var app = new FormDriver("p400"))
            {
                app.Connect();
                // A p400 is shown as a 900 MHz radio; here only the private flag and the serial
                // number tell the two apart.
                Assert.Equal("900 MHz", app.Text("textBoxCurrentRadioType"));
                Assert.True(app.Get<bool>("isP400Radio"));
                Assert.Equal("40077001215", app.Text("textBoxSerialNo"));
            }
        }

        [Fact]
        public void Connects400AndReadsItsSettingsAndChannels()
        {
            using (var app = new FormDriver("400"))
            {
                app.Connect();
                Assert.Equal("400 MHz", app.Text("textBoxCurrentRadioType"));
                Assert.Equal("PC1", app.Text("textBoxCurrentMode"));
                Assert.Equal("461.025000", app.Text("textBoxCurrentTxFreq"));
                Assert.Equal("461.075000", app.Text("textBoxCurrentRxFreq"));
                Assert.Equal("Base/Rover", app.Text("textBoxCurrentNetworkMode"));
                Assert.Equal("30", app.Text("textBoxCurrentTxPower"));
                Assert.Equal("40051230047", app.Text("textBoxSerialNo"));
                Assert.Equal("v1.10.22", app.Text("textBoxFWVersion"));
                // The channel list fills the Tx combo with five entries; the scan combo holds the
                // same channels and then SCAN ALL at index 5.
                Assert.Equal(5, app.Combo("comboBoxEditTxFreq").Items.Count);
                Assert.Equal("461.025000", app.Combo("comboBoxEditTxFreq").SelectedItem);
                Assert.Equal("461.075000", app.Combo("comboBoxEditRxFreq").SelectedItem);
                // The scan combo is preset to the Rx frequency, not the Tx one.
                Assert.Equal("461.075000", app.Combo("comboBoxChannelScan").SelectedItem);
                Assert.Equal("SCAN ALL", app.Combo("comboBoxChannelScan").Items[5]);
                Assert.Equal("PC1", app.Combo("comboBoxEditMode").SelectedItem);
                Assert.Equal("30", app.Combo("comboBoxEditTxPower").SelectedItem);
                Assert.True(app.Control("buttonConfigure").Visible);
            }
        }

        [Fact]
        public void ConnectsA32xThroughTheRelay()
        {
            using (var app = new FormDriver("a32x"))
            {
                app.Connect(40);
                Assert.Equal("400 MHz A32x", app.Text("textBoxCurrentRadioType"));
                Assert.Equal("PC1", app.Text("textBoxCurrentMode"));
                Assert.Equal("30", app.Text("textBoxCurrentTxPower"));
                Assert.Equal("461.025000", app.Text("textBoxCurrentTxFreq"));
                // On the a32x, Rx reads back equal to Tx, whereas on the 400 the two differ.
                Assert.Equal("461.025000", app.Text("textBoxCurrentRxFreq"));
                Assert.Equal(5, app.Combo("comboBoxEditTxFreq").Items.Count);
                Assert.Equal("40051230047", app.Text("textBoxSerialNo"));
                Assert.Equal("v1.10.22", app.Text("textBoxFWVersion"));
                Assert.True(app.Control("buttonConfigure").Visible);
            }
        }

        [Fact]
        public void GivesUpWhenNothingAnswers()
        {
            using (var app = new FormDriver(null))
            {
                // Connect is not used because it waits for State 22, which never comes when
                // nothing answers.
                app.Select("comboBoxCommPort", FormDriver.Port);
                app.Click("ButtonConnect");
                // The button reads DISCONNECT as soon as the search starts.
                Assert.Equal("DISCONNECT", app.Text("ButtonConnect"));
                app.WaitFor(() => app.Text("labelStatus") == "Unit not found", 35, "Unit not found");
                // Statuses shows that an attempt at 115200 was made during the search.
                Assert.Contains("CONNECTING...115200", app.Statuses);
                Assert.Equal("CONNECT", app.Text("ButtonConnect"));
                Assert.True(app.Control("ButtonConnect").Enabled);

                // Choosing another entry in the port list makes DISCONNECT usable during the search.
                app.Click("ButtonConnect");
                app.Select("comboBoxCommPort", "Select comm port");
                app.Click("ButtonConnect");
                // Pumping for 2 s lets pending events run before the label and timerNotFound are
                // checked.
                app.Pump(2000);
                Assert.Equal("Disconnected", app.Text("labelStatus"));
                // Timer here resolves to System.Windows.Forms.Timer through the using directive,
                // so the cast matches that field's type.
                Assert.False(app.Get<Timer>("timerNotFound").Enabled);
            }
        }
    }
}
