using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace RepeaterAppL400
{
    public partial class RepeaterAppL400 : System.Windows.Forms.Form
    {
        const int ChannelNumber = 1;		// Column of sDealerLineEntry holding the channel number
        const int ChannelFrequency = 2;		// Column of sDealerLineEntry holding the channel frequency
        const int ChannelBW = 3;			// Column of sDealerLineEntry holding the channel BW

        string RxString;					// Buffer holding decoded serial data
        int State;							// Holds the index to current function/state to be sent to terminal 
        int PreviousState;					// Holds the index to the previous function/state to be sent to terminal
        int[] ChannelIndexArray;			// Array holding all elegible channel indicies 
        int[] ChannelFrequencyArray;		// Array holding all elegible channel frequncies 
        int MaxDealerIndex;					// Variable holding the total number of elegible channels
        int currentDPI;

		string sSerialData;					// Variable holding the current Base Address query reply string
		string sSerialData2;				// Variable holding the current Repeater Address query reply string
		string sSerialData3;				// Variable holding the current Frequency query reply string
		string sSerialData4;				// Variable holding the current Network Mode query reply string
		string sSerialData5;				// Variable holding the current Platform Mode query reply string
        string sRadioMode;					// Variable holding the current Radio Mode query reply string
        string sRadioLinkRate;				// Variable holding the current Link Rate query reply string
        string sRadioFEC;					// Variable holding the current FEC query reply string
        string sCurrentMode;				// Variable holding the current Mode query reply string
        string sCurrentTxFreq;				// Variable holding the current TX frequency query reply string
        string sCurrentRxFreq;				// Variable holding the current RX frequency query reply string
        string sCurrentTxFreqIndex;			// Variable holding the current TX frequency index query reply string
        string sCurrentRxFreqIndex;			// Variable holding the current RX frequency index query reply string
        string sCurrentTxPower;				// Variable holding the current Transmit power query reply string
        string sCurrentRepeaterYN;			// Variable holding the current query reply string on whether or not the node is a repeater
        string sCurrentBaud;				// Variable holding the current Baud rate query reply string
        string sEditTxFreqMHz;				// Variable holding the User selected TX frequency in MHz
        string sEditTxFreqkHz;				// Variable holding the User selected TX frequency in kHz
        string sEditRxFreqMHz;				// Variable holding the User selected RX frequency in MHz
        string sEditRxFreqkHz;				// Variable holding the User selected RX frequency in kHz
        string sEditTxFreqHz;				// Variable holding the User selected TX frequency converted to Hz
        string sEditRxFreqHz;				// Variable holding the User selected RX frequency converted to Hz
        string sEditTxChannel;				// Variable holding the User selected TX Channel
        string sEditRxChannel;				// Variable holding the User selected RX Channel
        string sEditRadioNetworkType;		// Variable holding the User selected type (Base, Rover or Repeater) if Duo or Monitor, if Verge, selected mode
        string sEditNetworkMode;			// Variable holding the User selected mode (Base, Rover or Repeater)
        string sEditRadioMode;				// Variable holding the User selected data rate (HGPS, PC1 or PC3)
        string sStatus;						// Variable holding the status message to be displayed on UI's status bar
        string sRadioType;					// Variable holding string containing "400" or "900"

        string sCurrentNetworkAddress;		// Variable holding string containing Base Address
        string sCurrentChannel;				// Variable holding the current 900 MHz channel
        string sCurrentHopInterval;			// Variable holding the current 900 MHz channel hop interval
        string sCurrentNetworkMode;			// Variable holding the current network mode
        string sCurrentUnitAddress;			// Variable holding string containing this units address
        string sCurrentUnitAddressType;		// Variable holding the current unit address type (primary or secondary)
        string sEditUnitAddressType;		// Variable holding the current unit address type (primary or secondary)
        string sCurrentTxPower900;			// Variable holding the current 900 MHz TX power
        string sEditTxPower900;				// Variable holding the new 900 MHz TX power
        string sCurrentRoaming;				// Variable holding string indicating is this unit should or should not switch hop intervals in Repeater mode

        string sEditChannel;				// Variable holding the new 900 MHz channel
        string sEditRoaming;				// Variable holding string indicating if this unit should or should not switch hop intervals in Repeater mode
        string sEditUnitAddress;			// Variable holding string containing this units address
        string sEditNetworkAddress;			// Variable holding string containing the Base address of the network this unit will subscribe to
        string sEditRepeaterUnitAddress;	// Variable holding string containing this units address
        string sEditRepeaterID;				// Variable holding the current 900 MHz repeater SN identification
        string sFactory;					// Variable holding factory test string
        string sSerialNo;					// Variable holding serial number
        string sSerialNoLastTwoDigits;		// Variable holding the last two digits of the serial number
        string sFirmwareVersion;			// Variable holding the radio firmware version
        string sRSSI;						// Variable holding the Receive Signal Strength Indicator reading
        string sChannelList;				// Variable holding the drop-down list of allowed channel frequencies
        string sChannelLoadStatus;			// Variable holding the status of the Channel Loading process
        string sATS101;						// Variable holding the current Radio Mode
        string sATS102;						// Variable holding the current Source Baud Rate
        string sATS103;						// Variable holding the current On-Air Rate
        string sATS104;						// Variable holding the current Tx Power
        string sATS105;						// Variable holding the current Network Mode (Base/Smart Repeater/Rover)
        string sATS108;						// Variable holding the current Network ID
        string sATS109;						// Variable holding the current Unit ID
        string sATS112;						// Variable holding the current FEC Status
        string sATS113;						// Variable holding the current Tx Frequency
        string sATS118;						// Variable holding the current Current Linking Status
        string sATS128;						// Variable holding the current Current Smart Repeater (Primary/Secondary)
        string sATS140;						// Variable holding the current Power Source (Internal/External)
        string sATS141;						// Variable holding the current Battery Level
        string sATS158;						// Variable holding the current Firmware Version
        string sATS248;						// Variable holding the current Hardware Configuration

        string sWrite;						// Variable holding AT command string to be sent to radio
        string sSpectrumAnalyzerPeak;		// Variable holding current scan result string (dBm)
        string sDebug;						// Variable holding logging string
        bool isP400Radio;					// Variable indicating if current radio model is P500 or P400

        double ScanStart;					// Variable holding current scan start frequency
        double ScanStop;					// Variable holding current scan stop frequency
        string sScanStart;					// Variable holding current scan start string
        string sScanStop;					// Variable holding current scan stop string

        string[] sChannelIndexArray;		// Variable header for string array holding drop down list of allowed channels
        string[] sChannelFrequencyArray;	// Variable header for string array holding corresponding frequency of allowed channel

        // Variable header for two-dimensional integer array holding number corresponding to channel index, channel number, 
        // channel frequency and channel bandwidth
        int[][] DealerLineEntry;

        // Variable header for array holding labels used in soectrum analyzer bar chart for current channel
        Label[] labelArray;
        // Variable header for double held User selected TX frequency in MHz
        double EditTxFreqMHzDouble;
        // Variable header for double held User selected TX frequency in kHz
        double EditTxFreqkHzDouble;
        // Variable header for double held User selected RX frequency in MHz
        double EditRxFreqMHzDouble;
        // Variable header for double held User selected RX frequency in kHz
        double EditRxFreqkHzDouble;
        // Variable header for double held User selected TX frequency floored
        double EditTxFreqMHzDoubleFloor;
        // Variable header for double held User selected RX frequency floored
        double EditRxFreqMHzDoubleFloor;
        // Network Address
        double CurrentNetworkAddress;
        // Channel Number
        double CurrentChannel;
        // Hop Interval
        double CurrentHopInterval;
        // Network Mode
        double CurrentNetworkMode;
        double EditNetworkMode;
        // Unit Number
        double CurrentUnitAddress;
        double CurrentTxPower900;
        double EditTxPower900;
        double CurrentRoaming;

        int EditTxFreqMHzInt;
        int EditRxFreqMHzInt;
        int EditChannel;
        int EditNetworkAddress;
        int EditUnitAddress;
        int EditRepeaterUnitAddress;
        int EditRepeaterID;
        int ChannelScanIndex;
        int CurrentScanCount;
        int PanelScanSize;
        int PanelScanLocation;
        int PanelScanBoxALocation;
        int PanelScanBoxBLocation;
        int DealerTerminalNumChars;
        int EditRoaming;
        long EditTxFreqHz;
        long EditRxFreqHz;
        double DPIScale;
        int PanelScanBoxBLocationX;
        int PanelScanBoxBSizeY;
        int PanelScanLocationX;
        int PanelScanSizeY;
        int PanelScanBoxALocationX;
        int PanelScanBoxASizeX;
        int PanelScanBoxASizeY;

        private System.ComponentModel.IContainer components;
        private TabControl tabControl1;
        private TabPage Configure;
        private Label labelCurrentRepeaterType;
        private Label labelCurrentRover;
        private TextBox textBoxCurrentUnitID;
        private Label labelCurrentRepeater;
        private ComboBox comboBoxEditPrimarySecondaryRepeater;
        private TextBox textBoxCurrentRepeaterType;
        private ComboBox comboBoxEditTxPower900;
        private TextBox textBoxCurrentTxPower900;
        private Button buttonConfigure900;
        private ComboBox comboBoxEditMode900;
        private ComboBox comboBoxEditNetworkMode900;
        private ComboBox comboBoxEditChannel;
        private TextBox textBoxCurrentChannel;
        private Label labelCurrentChannel;
        private ComboBox comboBoxEditRepeaterID;
        private ComboBox comboBoxEditBaudRate;
        private TextBox textBoxCurrentBaudRate;
        private Label labelCurrentBaudRate;
        private TextBox textBoxCurrentRadioType;
        private Label labelDebugValue;
        private Label labelCurrentNetworkMode;
        private Label labelStatus;
        private Button buttonExit;
        private Button buttonConfigure;
        private Button ButtonConnect;
        private ComboBox comboBoxEditTxPower;
        private Label labelTxPower;
        private ComboBox comboBoxEditMode;
        private Label labelCurrentMode;
        private Label labelCurrentTxFreq;
        private Label labelCurrentRxFreq;
        private Label labelNewSettings;
        private TextBox textBoxCurrentTxFreq;
        private TextBox textBoxCurrentRxFreq;
        private TextBox textBoxCurrentTxPower;
        private Label labelCurrentSettings;
        private TextBox textBoxCurrentMode;
        private ComboBox comboBoxCommPort;
        private TabPage tabPageTerminal;
        private Timer timerNotFound;
        public Timer Timer2000;
        private System.IO.Ports.SerialPort serialPort1;
        private ComboBox comboBoxEditTxFreq;
        private ComboBox comboBoxEditNetworkMode;
        private TextBox textBoxCurrentNetworkMode;
        private ComboBox comboBoxEditRxFreq;
        private Label labelDebug;
        private Timer timerRSSI;
        private RemoteControl.AdvancedRadioControl AdvancedRadioControl;
        private TabPage tabPageDiagnostics;
        private ComboBox comboBoxChannelScan;
        private Button buttonScan;
        private Label labelChannelScan;
        private TextBox textBoxScanResult;
        private Label labelChannelScanResult;
        private TextBox textBoxScanQualityGood;
        private Label labelRadioFW;
        private Label labelRSSI;
        private Label labelRadioSerialNo;
        private TextBox textBoxScanQualityBad;
        private TextBox textBoxScanQualityMarginal;
        private TextBox textBoxSerialNo;
        private TextBox textBoxFWVersion;
        private Button buttonRSSI;
        private TextBox textBoxRSSIStatus;
        private Panel panelScanQuality;
        private Panel panelDiagnostics;
        private ComboBox comboBoxChannelList;
        private Label labelChannelList;
        private ProgressBar progressBarScan;
        private ListBox listBoxChannels;
        private Timer timerSCAN;
        private Label labelChannelLoadStatus;
        private ProgressBar progressBarChLoad;
        private Label labelDPI;
        private Label labelDPIScale;
        private ProgressBar progressBarFreqRestrictions;
        private TextBox textBoxScanAll;

        private void AdvancedRadioControl_Load(object sender, System.EventArgs e)
        {

        }

        public void UpdateDebugLabel()
        {
            labelDebugValue.Text = sDebug;
        }

        public void UpdateRadioType()
        {
            textBoxCurrentRadioType.Visible = true;
            textBoxCurrentRadioType.Text = sRadioType;

        }

        public void UpdateCurrentRadioTypeIs400()
        {
            labelCurrentTxFreq.Visible = true;
            labelCurrentTxFreq.Enabled = true;
            labelCurrentRxFreq.Visible = true;
            labelCurrentRxFreq.Enabled = true;
            textBoxCurrentTxFreq.Visible = true;
            textBoxCurrentRxFreq.Visible = true;
            textBoxCurrentTxPower.Visible = true;
            textBoxCurrentMode.Visible = true;
            textBoxCurrentNetworkMode.Visible = true;
            comboBoxEditTxPower.Visible = true;
            comboBoxEditTxFreq.Visible = true;
            comboBoxEditRxFreq.Visible = true;
            comboBoxChannelScan.Visible = true;
            comboBoxChannelList.Visible = true;
            labelChannelScan.Visible = true;
            labelChannelScanResult.Visible = true;
            textBoxScanResult.Visible = true;
            progressBarScan.Visible = true;
            buttonScan.Visible = true;
            buttonScan.Enabled = true;
            labelRSSI.Visible = true;
            buttonRSSI.Visible = true;
            buttonRSSI.Enabled = true;
            textBoxRSSIStatus.Visible = true;
            comboBoxEditMode.Visible = true;
            comboBoxEditNetworkMode.Visible = true;
            comboBoxEditBaudRate.Visible = true;
            labelCurrentMode.Visible = true;
            labelCurrentSettings.Visible = true;
            labelTxPower.Visible = true;
            labelCurrentNetworkMode.Visible = true;
            labelCurrentBaudRate.Visible = true;
            labelNewSettings.Visible = true;
        }

        public void UpdateCurrentRadioTypeIs900()
        {
            comboBoxEditMode900.Visible = true;
            textBoxCurrentTxPower900.Visible = true;
            comboBoxEditTxPower900.Visible = true;
            comboBoxEditBaudRate.Visible = true;
            labelCurrentMode.Visible = true;
            labelCurrentSettings.Visible = true;
            labelTxPower.Visible = true;
            labelCurrentNetworkMode.Visible = true;
            labelCurrentBaudRate.Visible = true;
            labelCurrentChannel.Visible = true;
            labelNewSettings.Visible = true;
            buttonRSSI.Visible = true;
            buttonRSSI.Enabled = true;
            labelRSSI.Visible = true;
            textBoxRSSIStatus.Visible = true;
        }

        public void UpdateCurrentModeText()
        {
            textBoxCurrentMode.Visible = true;
            textBoxCurrentMode.Enabled = true;
            textBoxCurrentMode.Text = sCurrentMode;
        }

		public void UpdateCurrentMode900Text()
		{
			textBoxCurrentMode.Visible = true;
			textBoxCurrentMode.Enabled = true;
			textBoxCurrentMode.Text = sCurrentMode;
			comboBoxEditMode900.Enabled = true;
			comboBoxEditMode900.Visible = true;
			// An unrecognised mode string leaves the previous selection in place.
			if(sCurrentMode == "SLOW")
			{
				comboBoxEditMode900.SelectedIndex = 0;
			}
			else if(sCurrentMode == "SLOW2")
			{
				comboBoxEditMode900.SelectedIndex = 1;
			}
			else if(sCurrentMode == "FAST")
			{
				comboBoxEditMode900.SelectedIndex = 2;
			}
			else if (sCurrentMode == "FAST+R")
			{
				comboBoxEditMode900.SelectedIndex = 3;
			}
		}

		public void UpdateCurrentTxFreqText()
		{
			textBoxCurrentTxFreq.Enabled = true;
			textBoxCurrentTxFreq.Text = sCurrentTxFreq;
		}

		public void UpdateCurrentChannelText()
		{
			textBoxCurrentChannel.Visible = true;
			textBoxCurrentChannel.Enabled = true;
			comboBoxEditChannel.Visible = true;
			comboBoxEditChannel.Enabled = true;
			textBoxCurrentChannel.Text = sCurrentChannel;
			// Channels are numbered from 1 and the combo is indexed from 0, so channel 5 selects
			// index 4.
			comboBoxEditChannel.SelectedIndex = Convert.ToInt32(CurrentChannel - 1);
		}

		public void UpdateCurrentUnitIDText()
		{
            // Mode strings must match exactly. Any other value leaves every control as it was.
            if(sCurrentNetworkMode == "Base")
            {
                textBoxCurrentUnitID.Visible = false;
                textBoxCurrentUnitID.Enabled = false;
                textBoxCurrentRepeaterType.Visible = false;
                textBoxCurrentRepeaterType.Enabled = false;
                labelCurrentRepeater.Visible = false;
                labelCurrentRepeaterType.Visible = false;
                labelCurrentRover.Visible = false;
                comboBoxEditRepeaterID.Visible = false;
                comboBoxEditRepeaterID.Enabled = false;
                comboBoxEditPrimarySecondaryRepeater.Visible = false;
                comboBoxEditPrimarySecondaryRepeater.Enabled = false;
            }
            else if(sCurrentNetworkMode == "Rover")
            {
                textBoxCurrentUnitID.Visible = true;
                textBoxCurrentUnitID.Enabled = true;
                textBoxCurrentRepeaterType.Visible = false;
                textBoxCurrentRepeaterType.Enabled = false;
                labelCurrentRepeater.Visible = false;
                labelCurrentRepeaterType.Visible = false;
                labelCurrentRover.Visible = true;
                textBoxCurrentUnitID.Text = Convert.ToString(CurrentUnitAddress);
                comboBoxEditRepeaterID.Visible = false;
                comboBoxEditRepeaterID.Enabled = false;
                comboBoxEditPrimarySecondaryRepeater.Visible = false;
                comboBoxEditPrimarySecondaryRepeater.Enabled = false;
            }
            else if(sCurrentNetworkMode == "Repeater")
            {
                textBoxCurrentUnitID.Visible = true;
                textBoxCurrentUnitID.Enabled = true;
                textBoxCurrentRepeaterType.Visible = true;
                textBoxCurrentRepeaterType.Enabled = true;
                comboBoxEditRepeaterID.Visible = true;
                comboBoxEditRepeaterID.Enabled = true;
                labelCurrentRepeater.Visible = true;
                labelCurrentRepeaterType.Visible = true;
                labelCurrentRover.Visible = false;
                comboBoxEditPrimarySecondaryRepeater.Visible = true;
                comboBoxEditPrimarySecondaryRepeater.Enabled = true;
                // A repeater with unit address 2 cannot have its primary/secondary choice edited.
                if(CurrentUnitAddress == 2)
                {
                    comboBoxEditPrimarySecondaryRepeater.Enabled = false;
                }
                if(sCurrentRoaming == "Primary Repeater")
                {
                    textBoxCurrentRepeaterType.Text = "Primary";
                    comboBoxEditPrimarySecondaryRepeater.SelectedIndex = 0;
                    // only UnitAddress where repeater specific configuration is required
                    if(CurrentUnitAddress > 1 && CurrentUnitAddress < 12)
                    {
                        textBoxCurrentUnitID.Text =  Convert.ToString(CurrentUnitAddress-1);
                        comboBoxEditRepeaterID.SelectedIndex = Convert.ToInt32(CurrentUnitAddress - 2);
                    }
                    // invalid repeater UnitAddress set to default
                    else
                    {
                        textBoxCurrentUnitID.Text = "NA";
                        comboBoxEditRepeaterID.SelectedIndex = 0;
                    }
                }
                else if(sCurrentRoaming == "Secondary Repeater")
                {
                    textBoxCurrentRepeaterType.Text = "Secondary";
                    comboBoxEditPrimarySecondaryRepeater.SelectedIndex = 1;
                     // only UnitAddress where repeater specific configuration is required
                    if(CurrentUnitAddress > 1 && CurrentUnitAddress < 12)
                    {
                        textBoxCurrentUnitID.Text = Convert.ToString(CurrentUnitAddress-1);
                        comboBoxEditRepeaterID.SelectedIndex = Convert.ToInt32(CurrentUnitAddress - 2);
                    }
                    // invalid repeater UnitAddress set to default
                    else
                    {
                        textBoxCurrentUnitID.Text = "NA";
                        comboBoxEditRepeaterID.SelectedIndex = 0;
                    }
                }
            }
        }

		public void UpdatecomboBoxEditTxFreq()
		{
			comboBoxEditTxFreq.Items.Clear();
			

			// Row 0 of sDealerLineEntry is never listed, so combo index = row - 1. Column 2
			// supplies the frequency text, and it must match sCurrentTxFreq exactly for the
			// current value to be selected.
			for(int i=1; i<DealerIndex; i++)
			{
				comboBoxEditTxFreq.Items.Add(sDealerLineEntry[i,ChannelFrequency]);
				// Set combo box the index to current index of radio if connected
				if(sDealerLineEntry[i,ChannelFrequency] == sCurrentTxFreq)
				{
					comboBoxEditTxFreq.SelectedIndex = i-1;
				}
			}
		}

        public void UpdatecomboBoxEditRxFreq()
        {
            comboBoxEditRxFreq.Items.Clear();
			
			// Get channel list
            comboBoxChannelScan.Items.Clear();
			listBoxChannels.Items.Clear();
			
			// Populate the Channel List drop down menu
			for(int i=1; i<DealerIndex; i++)
			{
				comboBoxEditRxFreq.Items.Add(sDealerLineEntry[i,ChannelFrequency]);
                comboBoxChannelScan.Items.Add(sDealerLineEntry[i, ChannelFrequency]);
				listBoxChannels.Items.Add(sDealerLineEntry[i,ChannelFrequency]);
				// Set combo box the index to current index of radio if connected
				if(sDealerLineEntry[i,ChannelFrequency] == sCurrentRxFreq)
				{
					comboBoxEditRxFreq.SelectedIndex = i-1;
					comboBoxChannelScan.SelectedIndex = i-1;
				}
			}// Adding a "fake" option to Scan All channels so this option is already present without having to scroll up's
            // Appended after the loop, so "SCAN ALL" is always the last item and the frequency
            // indices 0..n-1 match the other lists.
            comboBoxChannelScan.Items.Add("SCAN ALL");
        }

		public void UpdateCurrentRxFreqText()
		{
			textBoxCurrentRxFreq.Enabled = true;
			textBoxCurrentRxFreq.Text = sCurrentRxFreq;
		}

		public void UpdateCurrentTxPowerText()
		{
			textBoxCurrentTxPower.Enabled = true;
			textBoxCurrentTxPower.Text = sCurrentTxPower;
		}

		public void UpdateCurrentTxPower900Text()
		{
			textBoxCurrentTxPower900.Enabled = true;
			textBoxCurrentTxPower900.Text = sCurrentTxPower900;
			comboBoxEditTxPower900.Enabled = true;
			if(sCurrentTxPower900 == "20")
			{
				comboBoxEditTxPower900.SelectedIndex = 0;
			}
			else if(sCurrentTxPower900 == "27")
			{
				comboBoxEditTxPower900.SelectedIndex = 1;
			}
			else if(sCurrentTxPower900 == "30")
			{
				comboBoxEditTxPower900.SelectedIndex = 2;
			}
			else
			{
				comboBoxEditTxPower900.SelectedIndex = 2;
			}
		}

		public void UpdateCurrentBaud()
		{
			labelCurrentBaudRate.Enabled = true;
			textBoxCurrentBaudRate.Visible = true;
			textBoxCurrentBaudRate.Enabled = true;
			textBoxCurrentBaudRate.Text = sCurrentBaud;
		}

		public void UpdateCurrentNetworkModeText()
		{
			textBoxCurrentNetworkMode.Visible = true;
			textBoxCurrentNetworkMode.Enabled = true;
			textBoxCurrentNetworkMode.Text = sCurrentNetworkMode;
		}

		public void UpdateCurrentNetworkMode900Text()
		{
			textBoxCurrentNetworkMode.Visible = true;
			textBoxCurrentNetworkMode.Enabled = true;
			comboBoxEditNetworkMode900.Visible = true;
			comboBoxEditNetworkMode900.Enabled = true;

			textBoxCurrentNetworkMode.Text = sCurrentNetworkMode;
			if(sCurrentNetworkMode == "Base")
			{
				comboBoxEditNetworkMode900.SelectedIndex = 0;
			}
			else if(sCurrentNetworkMode == "Repeater")
			{
				comboBoxEditNetworkMode900.SelectedIndex = 1;
			}
			else if(sCurrentNetworkMode == "Rover")
			{
				comboBoxEditNetworkMode900.SelectedIndex = 2;
			}
		}

		public void UpdateEditModeIndex()
		{
			comboBoxEditMode.Enabled = true;
			// Combo order is PC1, PC3, HGPS, which differs from the order tested here.
			if(sCurrentMode == "HGPS")
			{
				comboBoxEditMode.SelectedIndex = 2;
			}
			else if(sCurrentMode == "PC1")
			{
				comboBoxEditMode.SelectedIndex = 0;
			}
			else if(sCurrentMode == "PC3")
			{
				comboBoxEditMode.SelectedIndex = 1;
			}
		}

		public void UpdateEditTxPowerIndex()
		{
			comboBoxEditTxPower.Enabled = true;
			// Combo order is 27, 30, 33, 35, 37, then 20 last. An unknown value keeps the previous
			// selection.
			if(sCurrentTxPower == "37")
			{
				comboBoxEditTxPower.SelectedIndex = 4;
			}
			else if(sCurrentTxPower == "35")
			{
				comboBoxEditTxPower.SelectedIndex = 3;
			}
			else if(sCurrentTxPower == "33")
			{
				comboBoxEditTxPower.SelectedIndex = 2;
			}
			else if(sCurrentTxPower == "30")
			{
				comboBoxEditTxPower.SelectedIndex = 1;
			}
			else if(sCurrentTxPower == "27")
			{
				comboBoxEditTxPower.SelectedIndex = 0;
			}
			else if(sCurrentTxPower == "20")
			{
				comboBoxEditTxPower.SelectedIndex = 5;
			}
		}

		public void UpdateEditNetworkModeIndex()
		{
			comboBoxEditNetworkMode.Enabled = true;

			// Repeater mode disables the 900 MHz mode choice, while Base and Rover enable it.
			if(sCurrentNetworkMode == "Repeater")
			{
				comboBoxEditNetworkMode.SelectedIndex = 1;
				comboBoxEditMode900.Enabled = false;
				sEditRadioNetworkType = "Repeater";
			}
			else if(sCurrentNetworkMode == "Rover")
			{
				comboBoxEditMode900.Enabled = true;
				comboBoxEditNetworkMode.SelectedIndex = 2;
				sEditRadioNetworkType = "Rover";
			}
			else if(sCurrentNetworkMode == "Base")
			{
				comboBoxEditNetworkMode.SelectedIndex = 0;
				comboBoxEditMode900.Enabled = true;
				sEditRadioNetworkType = "Base";
			}
			else if(sCurrentNetworkMode == "Base/Rover")
			{
				// Base/Rover shares index 0 with Base and leaves the 900 MHz mode control's
				// enabled state unchanged.
				comboBoxEditNetworkMode.SelectedIndex = 0;
				sEditRadioNetworkType = "Base/Rover";
			}
		}

		public void UpdateEditBaudIndex()
		{
			comboBoxEditBaudRate.Enabled = true;
			if(sCurrentBaud == "9600")
			{
				comboBoxEditBaudRate.SelectedIndex = 0;
			}
			else if(sCurrentBaud == "19200")
			{
				comboBoxEditBaudRate.SelectedIndex = 1;
			}
			else if(sCurrentBaud == "38400")
			{
				comboBoxEditBaudRate.SelectedIndex = 2;
			}
			else if(sCurrentBaud == "57600")
			{
				comboBoxEditBaudRate.SelectedIndex = 3;
			}
			else if(sCurrentBaud == "115200")
			{
				comboBoxEditBaudRate.SelectedIndex = 4;
			}
			// set baud rate to 9600 if repeater selected
			if(sCurrentNetworkMode == "Repeater")
			{
				comboBoxEditBaudRate.SelectedIndex = 0;
			}
			// Disable baud rate selection if connected radio type is 400MHz A32x
			if(sRadioType == "400 MHz A32x")
			{
				comboBoxEditBaudRate.Enabled = false;
			}
		}

		public void UpdateConfigEnable()
		{
			buttonConfigure.Enabled = true;
			buttonConfigure.Visible = true;
			comboBoxEditMode.Enabled = true;
			comboBoxEditTxPower.Enabled = true;
			comboBoxEditTxFreq.Enabled = true;
			comboBoxEditRxFreq.Enabled = true;
			comboBoxChannelScan.Enabled = true;
            comboBoxChannelList.Enabled = true;
			comboBoxEditBaudRate.Enabled = true;
			comboBoxEditNetworkMode.Enabled = true;
		}

		public void UpdateConfigEnable900()
		{
			buttonConfigure900.Enabled = true;
			buttonConfigure900.Visible = true; 
			comboBoxEditTxPower900.Enabled = true;
			comboBoxEditBaudRate.Enabled = true;
			comboBoxEditNetworkMode.Enabled = true;
		}

		public void UpdateButtonConnectEnabled()
		{
			ButtonConnect.Enabled = true;
		}

		public void UpdatelabelStatus()
		{
			labelStatus.Text = sStatus;

			// The progress bar depends on an exact match with these status texts, so any change to
			// the wording must also be made wherever sStatus is set.
			if(sStatus == "Clearing frequency restrictions. PLEASE WAIT...this may take up to a minute")
			{
				progressBarFreqRestrictions.Visible = true;
			}
			else if(sStatus == "Configuring frequency restrictions. PLEASE WAIT...this may take up to a minute")
			{
				progressBarFreqRestrictions.Visible = true;
			}
			else
			{
				progressBarFreqRestrictions.Visible = false;
			}
		}

		public void UpdatetextBoxScanResult()
		{
			// Display result of spectrum dump
			textBoxScanResult.Text = sSpectrumAnalyzerPeak;
			// Display color of result bar
			if(SpectrumAnalyzerPeak < -90)
			{
				// Only the good indicator is shown here. Neither indicator is hidden again.
				textBoxScanQualityGood.Visible = true;
			}
			else if(SpectrumAnalyzerPeak > -89)
			{
				textBoxScanQualityBad.Visible = true;;
			}
		}

		public void UpdatetextBoxScanCountdown()
		{
			// Step progress bar on Diagnostics Tab while scanning
			progressBarScan.PerformStep();
		}

		public void UpdatecomboBoxChannelScanIndex()
		{
			// Update channel to be scanned based on selection from drop down menu
			comboBoxChannelScan.SelectedIndex = ChannelScanIndex;
            // Only entries below NumScanChannels are treated as frequencies. For any other index
            // the scan bounds keep their previous values.
            if(ChannelScanIndex < NumScanChannels)
            {
                ScanStart = Convert.ToDouble(comboBoxChannelScan.SelectedItem) - 0.005;
                ScanStop = Convert.ToDouble(comboBoxChannelScan.SelectedItem) + 0.005;
                sScanStart = Convert.ToString(ScanStart);
                sScanStop = Convert.ToString(ScanStop);
            }
            else
            {
                textBoxScanAll.Visible = false;
            }
			// Increment index to next channel automatically
			ChannelScanIndex++;
		}

		public void UpdateScanResultBar()
		{
            // Layout numbers are written for 96 DPI and scaled to the current DPI, so 120 DPI
            // gives 1.25.
            DPIScale = Convert.ToDouble(currentDPI) / 96.0;
            labelDPI.Text = Convert.ToString(currentDPI);    
            labelDPIScale.Text = Convert.ToString(DPIScale);
            
			// Spawn new labels to be placed on progress/color bar depending on scan result
			PanelScanSize = Convert.ToInt32((140+SpectrumAnalyzerPeak) * 3 * DPIScale);

            // Each scanned channel gets its own row, 13 px apart and starting 41 px from the top.
            // At 96 DPI, ChannelScanIndex 1 lands at y = 41 and ChannelScanIndex 3 at y = 67.
            PanelScanLocation = Convert.ToInt32( (41 + ((ChannelScanIndex - 1) * 13)) * DPIScale);
            PanelScanBoxALocation = Convert.ToInt32((41 + ((ChannelScanIndex - 1) * 13)) * DPIScale);
            PanelScanBoxBLocation = Convert.ToInt32((41 + ((ChannelScanIndex - 1) * 13)) * DPIScale);
			// The 1 px marker sits at x = 225, which is 75 + 150. A -90 dBm peak gives a bar of
			// (140-90)*3 = 150 px starting at x = 75, so the marker shows where the good/bad
			// threshold falls on each row.
			PanelScanBoxBLocationX = Convert.ToInt32(225 * DPIScale);
			PanelScanBoxBSizeY = Convert.ToInt32(11 * DPIScale);
			PanelScanLocationX = Convert.ToInt32(75 * DPIScale);
			PanelScanSizeY = Convert.ToInt32(11 * DPIScale);
			PanelScanBoxALocationX = Convert.ToInt32(75 * DPIScale);
			PanelScanBoxASizeX = Convert.ToInt32(255 * DPIScale);
			PanelScanBoxASizeY = Convert.ToInt32(11 * DPIScale);
			textBoxScanResult.Text = Convert.ToString(SpectrumAnalyzerPeak);
			// New labels are created for every result and added to the panel. Any labels already
			// stored at this index stay in the panel's Controls.
			labelScanBoxB[ChannelScanIndex] = new Label();
			labelScan[ChannelScanIndex] = new Label();
			labelScanBoxA[ChannelScanIndex] = new Label();
			panelDiagnostics.Controls.Add(labelScan[ChannelScanIndex]);
			panelDiagnostics.Controls.Add(labelScanBoxA[ChannelScanIndex]);			
			panelDiagnostics.Controls.Add(labelScanBoxB[ChannelScanIndex]);
			CurrentScanCount ++;
			// Describe each individual label
			labelScanBoxB[ChannelScanIndex].Location = new System.Drawing.Point(PanelScanBoxBLocationX, PanelScanBoxBLocation);
			labelScanBoxB[ChannelScanIndex].Size = new System.Drawing.Size(1, PanelScanBoxBSizeY);
			labelScan[ChannelScanIndex].Location = new System.Drawing.Point(PanelScanLocationX, PanelScanLocation);
			labelScan[ChannelScanIndex].Size = new System.Drawing.Size(PanelScanSize, PanelScanSizeY);
			labelScanBoxA[ChannelScanIndex].Location = new System.Drawing.Point(PanelScanBoxALocationX, PanelScanBoxALocation);
			labelScanBoxA[ChannelScanIndex].Size = new System.Drawing.Size(PanelScanBoxASizeX, PanelScanBoxASizeY);
			// Color code strenght label red for bad, green for good
			if(SpectrumAnalyzerPeak < -90)
			{
				labelScanBoxA[ChannelScanIndex].BackColor = System.Drawing.Color.LightGreen;
				labelScan[ChannelScanIndex].BackColor = System.Drawing.Color.Lime;
				labelScan[ChannelScanIndex].ForeColor = System.Drawing.Color.Black;
				labelScan[ChannelScanIndex].Text = Convert.ToString(SpectrumAnalyzerPeak) + " dBm";
				labelScanBoxB[ChannelScanIndex].BackColor = System.Drawing.Color.LightGreen;
                labelScanBoxB[ChannelScanIndex].BorderStyle = BorderStyle.FixedSingle;
			}
			else
			{
				labelScanBoxA[ChannelScanIndex].BackColor = System.Drawing.Color.LightSalmon;
				labelScan[ChannelScanIndex].BackColor = System.Drawing.Color.Red;
				labelScan[ChannelScanIndex].ForeColor = System.Drawing.Color.White;
				labelScan[ChannelScanIndex].Text = Convert.ToString(SpectrumAnalyzerPeak) + " dBm";
				labelScanBoxB[ChannelScanIndex].BackColor = System.Drawing.Color.LightSalmon;
                labelScanBoxB[ChannelScanIndex].BorderStyle = BorderStyle.FixedSingle;
			}
			labelScanBoxA[ChannelScanIndex].Visible = true;
			labelScan[ChannelScanIndex].Visible = true;
			labelScanBoxB[ChannelScanIndex].Visible = true;
			// Keeps the 1 px marker drawn over the bar and background box that share its row.
			labelScanBoxB[ChannelScanIndex].BringToFront();
			// Resets the peak so the next bar cannot reuse this reading. If no new reading
			// arrives, the next bar is (140-130)*3 = 30 px at 96 DPI and is coloured green.
			SpectrumAnalyzerPeak = -130;
		}

        public void UpdatetextBoxSerialNo()
        {
            textBoxSerialNo.Text = sSerialNo;
        }

		public void UpdatetextBoxFWVersion()
		{	
			textBoxFWVersion.Text = sFirmwareVersion;
		}

		public void UpdatetextBoxRSSIStatus()
		{
			textBoxRSSIStatus.Text = sRSSI;
		}

		public void UpdatelabelChannelLoadStatus()
		{
			labelChannelLoadStatus.Text = sChannelLoadStatus;
			labelChannelLoadStatus.Visible = true;
			// Enable progres bar during channel loading
			if(sChannelLoadStatus == "LOADING....Please Wait")
			{
				progressBarChLoad.Visible = true;
			}
			else
			{
				progressBarChLoad.Visible = false;
			}
		}

		public void EnableTimer2000()
		{
			Timer2000.Stop();			// Stop the current clock
			Timer2000.Dispose();		// Dispose of this clock
			// Reset clock parameters and restart
			Timer2000.Enabled = false;
			// Interval is in milliseconds, so 2000 is 2 seconds.
			Timer2000.Interval = 2000;
			Timer2000.Enabled = true;
			Timer2000.Start();
		}
    }
}
