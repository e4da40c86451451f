/*
 * Connects the form to a radio over serialPort1 and steps it through Timer2000's Tick, which reads
 * the shared State field as a step counter. Choosing a port enables the connect button; a click
 * opens the port at 9600, sends "+++" and starts Timer2000. Its ticks then cycle through five baud
 * rates, first sending "+++" and then an escape, a $JRELAY VERSION query and "AT" at each rate,
 * repeating for as long as State stays between 1 and 10 and the timer runs. States 404 to 410 run
 * a separate sequence that sends MODE, POWER and FREQUENCY settings and then queries MODE, using
 * EnableTimer5000 and EnableTimer10000 to space the steps. Disconnecting, or closing the form,
 * sends "ATA" and "QUIT", waits for the output buffer to drain, then closes the port.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace RepeaterAppL400 {
    public partial class RepeaterAppL400 : Form {
        int DealerIndex = 1;
        // array containing the dealer info
        string[,] sDealerLineEntry = new string[60, 4];
        private int SpectrumAnalyzerCount = 1;
        private int SpectrumAnalyzerPeak = -130;
        /// <summary>
        /// Restarts Timer2000 with a 5000 ms interval, so the next tick comes 5 s after this call,
        /// whatever time was left before. Configure states 406 and 407 queue it through
        /// BeginInvoke, so it runs on labelStatus's thread rather than inside the tick.
        /// </summary>
        public void EnableTimer5000() {
            Timer2000.Stop();
            Timer2000.Dispose();
            Timer2000.Enabled = false;
            Timer2000.Interval = 5000;
            Timer2000.Enabled = true;
            Timer2000.Start();
        }
        /// <summary>
        /// Same restart as EnableTimer5000 but with 10000 ms; state 408 uses it, so the MODE query
        /// in 409 comes 10 s later.
        /// </summary>
        public void EnableTimer10000() {
            Timer2000.Stop();
            Timer2000.Dispose();
            Timer2000.Enabled = false;
            Timer2000.Interval = 10000;
            Timer2000.Enabled = true;
            Timer2000.Start();
        }
        /// <summary>
        /// Same restart with a 20000 ms interval.
        /// </summary>
        public void EnableTimer20000() {
            Timer2000.Stop();
            Timer2000.Dispose();
            Timer2000.Enabled = false;
            Timer2000.Interval = 20000;
            Timer2000.Enabled = true;
            Timer2000.Start();
        }
        // number of channels to be scanned
        private int NumScanChannels = 1;
        /// <summary>
        /// Each array reserves 30 Label slots; every element is null until a Label is assigned to
        /// it.
        /// </summary>
        private System.Windows.Forms.Label[] labelScan = new System.Windows.Forms.Label[30];
        private System.Windows.Forms.Label[] labelScanBoxA = new System.Windows.Forms.Label[30];
        private System.Windows.Forms.Label[] labelScanBoxB = new System.Windows.Forms.Label[30];
        /// <summary>
        /// Initializes the GUI
        /// </summary>
        public RepeaterAppL400() {
            InitializeComponent();
            // dynamic title with version number
            this.Text = this.Text + " v" + this.GetType().Assembly.GetName().Version.ToString();
            // The using block disposes the Graphics object as soon as DpiX has been read; the DPI
            // value is truncated to an int.
            using (Graphics graphics = this.CreateGraphics()) {
                // Saves the Graphics object's current horizontal dots per inch resolution.
                this.currentDPI = (int)graphics.DpiX;
            }
            // The port list is read once, here; ports that appear later are not added to
            // comboBoxCommPort by this constructor.
            string[] ports = SerialPort.GetPortNames();
            // initialize all important variables back to default values
            sEditRadioMode = "";
            sRadioLinkRate = "";
            sRadioFEC = "";
            sCurrentMode = "";
            sCurrentTxFreq = "0";
            sCurrentRxFreq = "0";
            sCurrentTxPower = "";
            sCurrentNetworkAddress = "";
            sRadioType = "";

            //Not P400 radio by default
            isP400Radio = false;

            // initialize the double variables that will be used to convert between kHz and MHz
            EditTxFreqMHzDouble = 0.0;
            EditTxFreqkHzDouble = 0.0;
            EditRxFreqMHzDouble = 0.0;
            EditRxFreqkHzDouble = 0.0;

            // initialize the int variables that will be used to convert between kHz and MHz
            EditTxFreqMHzInt = 0;
            EditRxFreqMHzInt = 0;
            // initialize the ComboBoxEditPrimarySecondaryRepeater to primary.
            comboBoxEditPrimarySecondaryRepeater.SelectedIndex = 0;
            //Fill Dropdown-menu with commports
            comboBoxCommPort.Items.Add("Select comm port");
            // Index 0 holds the "Select comm port" placeholder, so real ports start at index 1;
            // with COM3 and COM4 present, the items are the placeholder, COM3 and COM4.
            foreach(string port in ports) {
                comboBoxCommPort.Items.Add(port);
            }

            comboBoxCommPort.SelectedIndex = 0;

            //close any open port first
            try {
                // Closing a port that is not open has no effect; an InvalidOperationException is
                // shown in a message box instead of ending construction.
                serialPort1.Close();
            } catch(System.InvalidOperationException exception) {
                System.Windows.Forms.MessageBox.Show(exception.Message);
            }
        }

        void Form1_Load(Object sender, EventArgs e) {
        }


        void textBoxCurrentMode_TextChanged(System.Object sender, System.EventArgs e) {

        }

        private void RepeaterAppL400_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e) {
            // ATA, then QUIT, is written before closing, and the loop spins until BytesToWrite
            // reaches 0, so those bytes leave the output buffer before Close; the closing form is
            // blocked while it waits.
            if(serialPort1.IsOpen) {
                serialPort1.Write("ATA\r\n");
                serialPort1.Write("QUIT");
                while(serialPort1.BytesToWrite != 0) {
                    //just wait..
                }
            }
            if(serialPort1.IsOpen) {
                serialPort1.Close();
            }
        }

        private void RepeaterAppL400_Load(System.Object sender, System.EventArgs e) {
            StartSerialPolling();
        }

        /// <summary>
        /// While the button reads CONNECT, it is enabled only for a real port (any index but 0).
        /// While it reads DISCONNECT, any selection change re-enables it, so the user can still
        /// disconnect.
        /// </summary>
        void comboBoxCommPort_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
            if(ButtonConnect.Text == "CONNECT" && comboBoxCommPort.SelectedIndex != 0) {
                ButtonConnect.Enabled = true;
            } else if(ButtonConnect.Text == "CONNECT" && comboBoxCommPort.SelectedIndex == 0) {
                ButtonConnect.Enabled = false;
            } else if(ButtonConnect.Text == "DISCONNECT") {
                ButtonConnect.Enabled = true;
            }
        }

        void ButtonConnect_Click(System.Object sender, System.EventArgs e) {
            // The port is opened only when it is closed: the selected item's Text, such as "COM4",
            // becomes PortName, and every search starts at 9600 baud.
            if(!serialPort1.IsOpen) {
                serialPort1.PortName = comboBoxCommPort.Text;
                serialPort1.BaudRate = 9600;
                //is an open method of serial port
                try {
                    // On any of the caught failures a message is shown and the port stays closed,
                    // so neither IsOpen branch below runs and the button still reads CONNECT.
                    serialPort1.Open();

                } catch(System.InvalidOperationException) {
                    System.Windows.Forms.MessageBox.Show("hello");
                } catch(System.ArgumentOutOfRangeException exception) {
                    System.Windows.Forms.MessageBox.Show(exception.Message);
                } catch(System.ArgumentException exception) {
                    System.Windows.Forms.MessageBox.Show(exception.Message);
                } catch(System.IO.IOException exception) {
                    System.Windows.Forms.MessageBox.Show(exception.Message);
                } catch(System.UnauthorizedAccessException exception) {
                    System.Windows.Forms.MessageBox.Show(exception.Message);
                }
            }
            // Setting State to 1 with a 1500 ms Timer2000 means the first tick, 1.5 s after this
            // "+++" at 9600, moves the search on to 19200. timerNotFound runs for 30000 ms
            // alongside it. Changing the text to DISCONNECT sends the next click to the branch
            // below.
            if(serialPort1.IsOpen && ButtonConnect.Text == "CONNECT") {
                State = 1;
                timerNotFound.Dispose();
                timerNotFound.Stop();
                timerNotFound.Interval = 30000;
                timerNotFound.Enabled = false;
                Timer2000.Stop();
                Timer2000.Dispose();
                Timer2000.Enabled = false;

                ButtonConnect.Enabled = false;
                //the special sequence is sent first, to make sure it is 'ready'
                serialPort1.Write("+++");
                Timer2000.Interval = 1500;
                Timer2000.Enabled = true;
                Timer2000.Start();
                timerNotFound.Interval = 30000;
                timerNotFound.Enabled = true;
                timerNotFound.Start();
                labelStatus.Text = "CONNECTING....9600";
                ButtonConnect.Enabled = false;
                State = 1;


                ButtonConnect.Text = "DISCONNECT";

            } else if(serialPort1.IsOpen && ButtonConnect.Text == "DISCONNECT") {
                comboBoxEditMode.Enabled = false;
                comboBoxEditMode900.Enabled = false;
                comboBoxEditTxPower.Enabled = false;
                comboBoxEditNetworkMode.Enabled = false;
                comboBoxEditBaudRate.Enabled = false;
                // The search may still be running: its ticks would write to the closed port.
                Timer2000.Enabled = false;
                timerNotFound.Enabled = false;
                // Same ATA and QUIT sequence as on form closing; the busy-wait lets the bytes
                // drain before Close.
                serialPort1.Write("ATA\r\n");
                serialPort1.Write("QUIT");

                while(serialPort1.BytesToWrite != 0) {
                    //just wait..
                }
                serialPort1.Close();

                // The button goes back to CONNECT, then each display and edit control for the
                // radio is cleared or hidden, so values from the previous connection are not left
                // on screen.
                ButtonConnect.Text = "CONNECT";
                buttonConfigure.Enabled = false;
                buttonConfigure.Visible = false;
                buttonConfigure900.Enabled = false;
                buttonConfigure900.Visible = false;
                labelStatus.Text = "Disconnected";

                textBoxCurrentMode.Text = "";

                textBoxCurrentRadioType.Text = "";

                textBoxCurrentTxFreq.Text = "";
                textBoxCurrentRxFreq.Text = "";
                textBoxCurrentTxPower.Text = "";
                textBoxCurrentTxPower900.Text = "";
                textBoxCurrentNetworkMode.Text = "";

                labelCurrentTxFreq.Enabled = false;
                labelCurrentTxFreq.Visible = false;
                labelCurrentRxFreq.Visible = false;
                labelCurrentRxFreq.Enabled = false;

                textBoxCurrentTxFreq.Visible = false;
                textBoxCurrentRxFreq.Visible = false;

                textBoxCurrentTxPower.Visible = false;
                textBoxCurrentTxPower900.Visible = false;

                textBoxCurrentMode.Visible = false;
                textBoxCurrentNetworkMode.Visible = false;

                textBoxCurrentChannel.Visible = false;

                textBoxCurrentUnitID.Visible = false;

                comboBoxEditTxPower.Visible = false;
                comboBoxEditTxPower900.Visible = false;

                comboBoxEditMode.Visible = false;
                comboBoxEditMode900.Visible = false;

                comboBoxEditPrimarySecondaryRepeater.Visible = false;

                comboBoxEditBaudRate.Visible = false;
                comboBoxEditTxFreq.Visible = false;
                comboBoxEditRxFreq.Visible = false;

                // 20110104 these objects added as part of the scan for best channel function
                comboBoxChannelScan.Visible = false;
                comboBoxChannelList.Visible = false;
                labelChannelScan.Visible = false;
                labelChannelScanResult.Visible = false;
                buttonScan.Visible = false;
                buttonScan.Enabled = false;
                textBoxScanResult.Visible = false;
                progressBarScan.Visible = false;
                textBoxScanQualityGood.Visible = false;
                textBoxScanQualityMarginal.Visible = false;
                textBoxScanQualityBad.Visible = false;
                labelRSSI.Visible = false;
                buttonRSSI.Visible = false;
                buttonRSSI.Enabled = false;
                textBoxRSSIStatus.Visible = false;
                comboBoxEditNetworkMode.Visible = false; textBoxCurrentNetworkMode.Visible = false;
                textBoxCurrentBaudRate.Visible = false;
                comboBoxEditNetworkMode900.Visible = false;
                comboBoxEditChannel.Visible = false;
                comboBoxEditRepeaterID.Visible = false;
                textBoxCurrentRepeaterType.Visible = false;
                labelCurrentRepeaterType.Visible = false;

                labelCurrentMode.Visible = false;
                labelCurrentSettings.Visible = false;
                labelTxPower.Visible = false;
                labelCurrentNetworkMode.Visible = false;
                labelCurrentBaudRate.Visible = false;
                labelCurrentChannel.Visible = false;
                labelCurrentRepeater.Visible = false;
                labelCurrentRover.Visible = false;
                labelNewSettings.Visible = false;

                // With the placeholder selected the button is disabled, matching the rule in
                // comboBoxCommPort_SelectedIndexChanged.
                if(comboBoxCommPort.SelectedIndex == 0) {
                    ButtonConnect.Enabled = false;
                }

            }
        }

        /// <summary>
        /// Each tick acts on State and usually sets the next State and interval before re-enabling
        /// the timer, so the switch works as a step machine rather than a repeating job. States 1
        /// to 10 form the baud search that ButtonConnect_Click starts. One full cycle waits 1500 ms
        /// after each of the five "+++" sends and 500, 500, 500, 500 and 1500 ms after the probe
        /// sends, 11000 ms in all, before case 10 starts over. Values with no case, such as 400,
        /// change nothing.
        /// </summary>
        private void Timer2000_Tick(System.Object sender, System.EventArgs e) {
            switch(State) {
            // Cases 1 to 4 each raise the rate one step and resend "+++": State 1 moves to 19200,
            // State 2 to 38400, State 3 to 57600 and State 4 to 115200, each waiting 1500 ms. The
            // timer is disabled while the rate changes and re-enabled last, so the interval counts
            // from the send.
            case 1:
                Timer2000.Enabled = false;
                serialPort1.BaudRate = 19200;
                State = 2;
                sStatus = "CONNECTING...19200";
                // sStatus is set first because BeginInvoke only queues UpdatelabelStatus on
                // labelStatus's thread and returns without waiting for it to run.
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                serialPort1.Write("+++");

                Timer2000.Interval = 1500;
                Timer2000.Enabled = true;
                break;
            case 2:
                Timer2000.Enabled = false;
                serialPort1.BaudRate = 38400;
                State = 3;
                sStatus = "CONNECTING...38400";
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                serialPort1.Write("+++");

                Timer2000.Interval = 1500;
                Timer2000.Enabled = true;
                break;
            case 3:
                Timer2000.Enabled = false;
                serialPort1.BaudRate = 57600;
                State = 4;
                sStatus = "CONNECTING...57600";
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                serialPort1.Write("+++");
                Timer2000.Interval = 1500;
                Timer2000.Enabled = true;
                break;
            case 4:
                Timer2000.Enabled = false;
                serialPort1.BaudRate = 115200;
                State = 5;
                sStatus = "CONNECTING...115200";
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                serialPort1.Write("+++");

                Timer2000.Interval = 1500;
                Timer2000.Enabled = true;
                break;
            // Case 5 starts the second half of the cycle back at 9600: instead of "+++" it sends
            // an ESC character, a $JRELAY,PORTC,$JRADIO,VERSION query and "AT", and waits only 500
            // ms.
            case 5:
                Timer2000.Enabled = false;
                serialPort1.BaudRate = 9600;
                State = 6;
                sStatus = "CONNECTING...9600";
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                serialPort1.Write("\x1b");
                serialPort1.Write("$JRELAY,PORTC,$JRADIO,VERSION\r\n");
                serialPort1.Write("AT\r\n");
                Timer2000.Interval = 500;
                Timer2000.Enabled = true;
                break;
            // Cases 6 to 9 repeat the same probe at 19200, 38400, 57600 and 115200; only case 9,
            // the last rate, waits 1500 ms instead of 500.
            case 6:
                Timer2000.Enabled = false;
                serialPort1.BaudRate = 19200;
                State = 7;
                sStatus = "CONNECTING...19200";
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                serialPort1.Write("\x1b");
                serialPort1.Write("$JRELAY,PORTC,$JRADIO,VERSION\r\n");
                serialPort1.Write("AT\r\n");
                Timer2000.Interval = 500;
                Timer2000.Enabled = true;
                break;
            case 7:
                Timer2000.Enabled = false;
                serialPort1.BaudRate = 38400;
                State = 8;
                sStatus = "CONNECTING...38400";
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                serialPort1.Write("\x1b");
                serialPort1.Write("$JRELAY,PORTC,$JRADIO,VERSION\r\n");
                serialPort1.Write("AT\r\n");
                Timer2000.Interval = 500;
                Timer2000.Enabled = true;
                break;
            case 8:
                Timer2000.Enabled = false;
                serialPort1.BaudRate = 57600;
                State = 9;
                sStatus = "CONNECTING...57600";
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                serialPort1.Write("\x1b");
                serialPort1.Write("$JRELAY,PORTC,$JRADIO,VERSION\r\n");
                serialPort1.Write("AT\r\n");
                Timer2000.Interval = 500;
                Timer2000.Enabled = true;
                break;
            case 9:
                Timer2000.Enabled = false;
                serialPort1.BaudRate = 115200;
                State = 10;
                sStatus = "CONNECTING...115200";
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                serialPort1.Write("\x1b");
                serialPort1.Write("$JRELAY,PORTC,$JRADIO,VERSION\r\n");
                serialPort1.Write("AT\r\n");
                Timer2000.Interval = 1500;
                Timer2000.Enabled = true;
                break;
            // Case 10 closes the cycle with the same step as the connect click: 9600, State 1 and
            // "+++", so the next tick moves to 19200 again.
            case 10:
                serialPort1.BaudRate = 9600;
                State = 1;
                Timer2000.Stop();
                Timer2000.Dispose();
                Timer2000.Enabled = false;
                sStatus = "CONNECTING...9600";
                // defaults back to original command
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                serialPort1.Write("+++");
                Timer2000.Interval = 1500;
                Timer2000.Enabled = true;
                Timer2000.Start();
                break;
            // Case 404 sends "+++", sets State 405 and disables the timer, so the configure
            // sequence stops here instead of ticking on.
            case 404:
                State = 405;
                Timer2000.Enabled = false;
                sStatus = "Entering Command Mode";
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                serialPort1.Write("+++");
                break;
            // A tick in state 405 leaves both State and the timer as they are.
            case 405:
                break;
            // Cases 406 to 408 each send one setting and leave Timer2000 running; the value is the
            // selected item of the matching combo box, and a null item adds nothing, leaving a
            // bare comma. The queued EnableTimer call restarts the timer, so 406 reaches 407 after
            // 5 s, 407 reaches 408 after 5 s, and 408 reaches 409 after 10 s.
            case 406:
                State = 407;
                sStatus = "Configuring L400 MODE";
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                labelStatus.BeginInvoke(new InvokeDelegate(EnableTimer5000));
                serialPort1.Write("$JRELAY,PORTC,$JRADIO,MODE," + comboBoxEditMode.SelectedItem + "\r\n");
                break;
            case 407:
                State = 408;
                sStatus = "Configuring L400 POWER";
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                labelStatus.BeginInvoke(new InvokeDelegate(EnableTimer5000));
                serialPort1.Write("$JRELAY,PORTC,$JRADIO,POWER," + comboBoxEditTxPower.SelectedItem + "\r\n");
                break;
            case 408:
                State = 409;
                sStatus = "Configuring L400 FREQUENCY";
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                // The FREQUENCY step gets 10000 ms, twice the wait of the other settings, before
                // the next tick sends the MODE query.
                labelStatus.BeginInvoke(new InvokeDelegate(EnableTimer10000));
                serialPort1.Write("$JRELAY,PORTC,$JRADIO,FREQUENCY," + comboBoxEditTxFreq.SelectedItem + "\r\n");
                break;
            // Case 409 ends the sequence: sSerialData is emptied before the MODE query is written,
            // so earlier input is not mixed with the reply. State becomes 400, which has no case,
            // and the timer is disabled.
            case 409:
                State = 400;
                sStatus = "Querying L400 MODE";
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                sSerialData = "";
                serialPort1.Write("$JRELAY,PORTC,$JRADIO,MODE\r\n");
                Timer2000.Enabled = false;
                break;
            // Sends a VERSION query and sets State 6, so if the timer runs again it resumes the
            // probe sweep from the 19200 step. As in 409, sSerialData is cleared first, so the
            // radio's echo of the ATA sent on leaving is not taken for an AT radio's answer.
            case 410:
                State = 6;
                sStatus = "Querying L400 MODE";
                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                sSerialData = "";
                serialPort1.Write("$JRELAY,PORTC,$JRADIO,VERSION\r\n");
                Timer2000.Enabled = false;
                break;
            }
        }
    }
}
