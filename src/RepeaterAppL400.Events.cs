/*
 * Event handlers for a Windows Forms tool that drives a radio modem over serialPort1 by writing
 * text AT commands. Returning to tab 0 reconnects at 9600 baud and arms Timer2000 and
 * timerNotFound. The two configure buttons turn the 400 MHz and 900 edit controls into register
 * commands, and the other tabs run a frequency scan, an RSSI read and channel-list loading. The
 * handlers share the State field as the current step, sSerialData as the receive buffer and
 * sStatus as the status text, and many of them assign State alongside their writes. Several UI
 * updates are queued with BeginInvoke and InvokeDelegate rather than made directly.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace RepeaterAppL400
{
public partial class RepeaterAppL400 : System.Windows.Forms.Form
{ 
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // Components in the designer container are released only on an explicit Dispose
         // (disposing true), not on the finalizer path; the base call runs in both cases.
         if( disposing )
         {
            if(components != null)
               components.Dispose();
         }
         base.Dispose( disposing );
      }

      /// <summary>
      /// If the port is open, ATA and QUIT are written and the loop spins until BytesToWrite
      /// reaches zero, so both are out of the output buffer before the port is closed; then the
      /// port and the form are closed.
      /// </summary>
      private void buttonExit_Click(object sender, System.EventArgs e)
      {
            if (serialPort1.IsOpen)
            {
                serialPort1.Write("ATA\r\n");
                serialPort1.Write("QUIT");
                bool finished = false;
                while (!finished)
                {
                    if (serialPort1.BytesToWrite == 0) finished = true;
                }
            }
            if (serialPort1.IsOpen) serialPort1.Close();
            this.Close();

      }

      /// <summary>
      /// Every edit control is locked and the button hidden first, then sRadioType picks the path:
      /// 400 MHz writes the whole command set here, while 400 MHz A32x starts a timed sequence. Any
      /// other sRadioType writes nothing and leaves the controls locked with the status at
      /// Configuring.
      /// </summary>
      private void buttonConfigure_Click(object sender, System.EventArgs e)
      {
         
         sStatus = "Configuring...";
         labelStatus.Text = "Configuring...";

         comboBoxEditMode.Enabled = false;
         comboBoxEditMode900.Enabled = false;
         comboBoxEditTxPower.Enabled = false;
         comboBoxEditTxFreq.Enabled = false;
         comboBoxEditRxFreq.Enabled = false;
         comboBoxChannelScan.Enabled = false;
         comboBoxChannelList.Enabled = false;
         comboBoxEditNetworkMode.Enabled = false;
         comboBoxEditBaudRate.Enabled = false;
         buttonConfigure.Enabled = false;
         buttonConfigure.Visible = false;

         // Each setting is one AT line ending in CR LF, sent in this order: AT&F2, the fixed
         // registers, ATS105 built from sSerialNoLastTwoDigits, then mode, network mode, power,
         // baud and the two channels.
         if( sRadioType == "400 MHz")
            {
            labelStatus.Text = "configuring 400 mhz...";
            
            serialPort1.Write("AT&F2"+"\r"+"\n");
            serialPort1.Write("ATS125=2"+"\r"+"\n");
            serialPort1.Write("ATS105="+sSerialNoLastTwoDigits+"\r"+"\n");
            serialPort1.Write("ATS116=255"+"\r"+"\n");
            
            //mode
            if (comboBoxEditMode.SelectedIndex == 2) //wide
               {
               // Index 2 writes ATS103=8; indexes 1 and 0 both write ATS103=5 and differ only in
               // ATS158 (0 or 1). With no selection (-1), neither register is written.
               serialPort1.Write("ATS103=8"+"\r"+"\n");
               serialPort1.Write("ATS158=0"+"\r"+"\n");
               }
            else if(comboBoxEditMode.SelectedIndex == 1) //mid
               {
               serialPort1.Write("ATS103=5"+"\r"+"\n");
               serialPort1.Write("ATS158=0"+"\r"+"\n");
               }
               else if(comboBoxEditMode.SelectedIndex == 0)  //narrow
               {
               serialPort1.Write("ATS103=5"+"\r"+"\n");
               serialPort1.Write("ATS158=1"+"\r"+"\n");
            }

            //repeater
            if (comboBoxEditNetworkMode.SelectedIndex == 1) 
            {
               // The index and the value run in opposite directions: index 1 writes ATS101=1 and
               // index 0 writes ATS101=2.
               serialPort1.Write("ATS101=1"+"\r"+"\n");
            } 
               else if (comboBoxEditNetworkMode.SelectedIndex == 0) 
            {
               serialPort1.Write("ATS101=2"+"\r"+"\n");
            }

            sSerialData = "";


            //tx power
            if (comboBoxEditTxPower.SelectedIndex == 0)
            {
               // Power index maps to ATS108 as 0 to 27, 1 to 30, 2 to 33, 3 to 35, 4 to 37 and 5
               // to 20, so the last entry carries the lowest value; -1 writes nothing.
               serialPort1.Write("ATS108=27"+"\r"+"\n");
            }
               else if (comboBoxEditTxPower.SelectedIndex == 1)
            {
               serialPort1.Write("ATS108=30"+"\r"+"\n");
            }
               else if (comboBoxEditTxPower.SelectedIndex == 2)
            {
               serialPort1.Write("ATS108=33"+"\r"+"\n");
            }
               else if (comboBoxEditTxPower.SelectedIndex == 3)
            {
               serialPort1.Write("ATS108=35"+"\r"+"\n");
            }
               else if (comboBoxEditTxPower.SelectedIndex == 4)
            {
               serialPort1.Write("ATS108=37"+"\r"+"\n");
            }
               else if (comboBoxEditTxPower.SelectedIndex == 5)
            {
               serialPort1.Write("ATS108=20"+"\r"+"\n");
            }         


            // The baud register follows sEditRadioNetworkType, not the network mode combo.
            // Repeater always writes ATS102=7 and resets the baud combo to index 0, while
            // Base/Rover and Base share one mapping: indexes 0 to 4 give 7, 5, 3, 2 and 1.
            if (sEditRadioNetworkType == "Repeater")
            {
               serialPort1.Write("ATS102=7"+"\r"+"\n");
               comboBoxEditBaudRate.SelectedIndex = 0;
            
            }
            else if (sEditRadioNetworkType == "Base/Rover") 
            {
               if(comboBoxEditBaudRate.SelectedIndex == 0)
               {
                  serialPort1.Write("ATS102=7"+"\r"+"\n");

               }
               else if(comboBoxEditBaudRate.SelectedIndex == 1)
               {
                  serialPort1.Write("ATS102=5"+"\r"+"\n");

               }
               else if(comboBoxEditBaudRate.SelectedIndex == 2)
               {
                  serialPort1.Write("ATS102=3"+"\r"+"\n");

               }
               else if(comboBoxEditBaudRate.SelectedIndex == 3)
               {
                  serialPort1.Write("ATS102=2"+"\r"+"\n");
               }
               else if(comboBoxEditBaudRate.SelectedIndex == 4)
               {
                  serialPort1.Write("ATS102=1"+"\r"+"\n");
               }
            }
            else if (sEditRadioNetworkType == "Base")
            {
               if(comboBoxEditBaudRate.SelectedIndex == 0)
               {
                  serialPort1.Write("ATS102=7"+"\r"+"\n");
               }
               else if(comboBoxEditBaudRate.SelectedIndex == 1)
               {
                  serialPort1.Write("ATS102=5"+"\r"+"\n");
               }
               else if(comboBoxEditBaudRate.SelectedIndex == 2)
               {
                  serialPort1.Write("ATS102=3"+"\r"+"\n");
               }
               else if(comboBoxEditBaudRate.SelectedIndex == 3)
               {
                  serialPort1.Write("ATS102=2"+"\r"+"\n");
               }
               else if(comboBoxEditBaudRate.SelectedIndex == 4)
               {
                  serialPort1.Write("ATS102=1"+"\r"+"\n");
               }
            }

            

            // ATS131= goes out in three writes (prefix, table value, CR LF), so the command is
            // only complete after the third.
            serialPort1.Write("ATS131=");
            // The channel table is read one row past the combo index, so row 0 is never used;
            // the ChannelNumber column holds the value sent after ATS131=, and a combo with no selection
            // (-1) reads row 0.
            sEditTxChannel = sDealerLineEntry[(comboBoxEditTxFreq.SelectedIndex + 1), ChannelNumber];
            serialPort1.Write(sEditTxChannel);
            serialPort1.Write("\r\n");
           
            serialPort1.Write("ATS132=");
            // The receive channel uses the same one-row offset as the transmit channel; for
            // example, Rx index 3 reads row 4.
            sEditRxChannel = sDealerLineEntry[(comboBoxEditRxFreq.SelectedIndex + 1), ChannelNumber];
            serialPort1.Write(sEditRxChannel);
            serialPort1.Write("\r\n");
            // AT&W is sent only after both channel lines, once every other setting has been
            // written.
            serialPort1.Write("AT&W\r\n");
            
            // Whatever was collected during the earlier writes is dropped here, before AT&V is
            // sent.
            sSerialData = "";

            // Timer2000 is disabled, State is set to 11, and the timer is restarted only after
            // AT&V is written, so the 1500 ms interval counts from the moment the query goes out.
            Timer2000.Enabled = false;

            State = 11;
           
            serialPort1.Write("AT&V" + "\r" + "\n");
          
            Timer2000.Interval = 1500;
            Timer2000.Enabled = true;

            // BeginInvoke posts UpdateConfigEnable to the UI message queue, so it runs only after
            // this click handler returns.
            buttonConfigure.BeginInvoke(new InvokeDelegate(UpdateConfigEnable));
          

            }

         else if( sRadioType == "400 MHz A32x")
            {
            
            // This branch writes no settings itself: it sends ATA and QUIT, queues
            // EnableTimer10000, sets State to 406 and queues a wait message.
            serialPort1.Write("ATA\r\n");
            serialPort1.Write("QUIT");
            labelStatus.BeginInvoke(new InvokeDelegate(EnableTimer10000));
            State = 406;
            sStatus = "Configuring L400 in A32x. Please Wait....this may take up to a minute";
            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
            }

     
      
      }

      /// <summary>
      /// Most of this handler only builds command strings into the sATS fields from the 900
      /// controls. The only serial write is sFactory followed by sATS128, made after State is set
      /// to 60.
      /// </summary>
      private void buttonConfigure900_Click(object sender, System.EventArgs e)
      {  
         sStatus = "Configuring...";
         labelStatus.Text = "Configuring...";

         comboBoxEditMode900.Enabled = false;
         comboBoxEditNetworkMode.Enabled = false;
         comboBoxEditTxPower900.Enabled = false;
         comboBoxEditNetworkMode900.Enabled = false;
         comboBoxEditBaudRate.Enabled = false;
         buttonConfigure900.Enabled = false;
         buttonConfigure900.Visible = false;


         sFactory = "AT&F4" + "\r" + "\n";          
         
         // sATS128 carries both ATS128 and ATS193 only for a P400 radio; otherwise it keeps
         // whatever value it already held, and that value is what gets written at the end.
         if(isP400Radio)
         {
            sATS128 = "ATS128=1"+"\r" + "\n" + "ATS193=1" + "\r" + "\n";
         }
         
         //*******modes*************
         //wideband        
         if(comboBoxEditMode900.SelectedIndex == 0) 
            {
               // Each mode fills all six strings, sATS103, 109, 112, 113, 141 and 158; with no
               // selection, they keep their earlier values.
               sATS103 = "ATS103=0" + "\r" + "\n";
               sATS109 = "ATS109=19" + "\r" + "\n";
               sATS112 = "ATS112=30" + "\r" + "\n";
               sATS113 = "ATS113=0" + "\r" + "\n";
               sATS141 = "ATS141=0" + "\r" + "\n";
               sATS158 = "ATS158=7" + "\r" + "\n";
            }
            else if (comboBoxEditMode900.SelectedIndex == 1)// narrow
            {
               sATS103 = "ATS103=0" + "\r" + "\n";
               sATS109 = "ATS109=19" + "\r" + "\n";
               sATS112 = "ATS112=35" + "\r" + "\n";
               sATS113 = "ATS113=1" + "\r" + "\n";
               sATS141 = "ATS141=0" + "\r" + "\n";
               sATS158 = "ATS158=0" + "\r" + "\n";
            }
            else if (comboBoxEditMode900.SelectedIndex == 2) //interop
            {
               sATS103 = "ATS103=1" + "\r" + "\n";
               sATS109 = "ATS109=10" + "\r" + "\n";
               sATS112 = "ATS112=30" + "\r" + "\n";
               sATS113 = "ATS113=11" + "\r" + "\n";
               sATS141 = "ATS141=0" + "\r" + "\n";
               sATS158 = "ATS158=0" + "\r" + "\n";
               
            }
            else if (comboBoxEditMode900.SelectedIndex == 3)//NF mode
            {
               // Index 3 is the mode that the repeater network mode forces in both combo handlers
               // below.
               sATS103 = "ATS103=1" + "\r" + "\n";
               sATS109 = "ATS109=13" + "\r" + "\n";
               sATS112 = "ATS112=30" + "\r" + "\n";
               sATS113 = "ATS113=5" + "\r" + "\n";
               sATS141 = "ATS141=1" + "\r" + "\n";
               sATS158 = "ATS158=0" + "\r" + "\n";      
            }
         // *******repeater******************   
         if (comboBoxEditNetworkMode900.SelectedIndex == 1) // single or final
            {
               // For a single or final repeater, the ID comes from EditUnitAddress (repeater ID
               // index 0 gives 2 and so ATS105=2). The baud combo is forced back to index 0 to
               // match the fixed ATS102=7.
               sATS101 = "ATS101=1" + "\r" + "\n";
	           sATS248 = "ATS248=100" + "\r" + "\n";
               sATS140 = "ATS140=1" + "\r" + "\n";
               sATS102 = "ATS102=7" + "\r" + "\n";
               sEditUnitAddress = System.Convert.ToString(EditUnitAddress); // *******repeater ID ******************             
               sATS105 = "ATS105=" + sEditUnitAddress + "\r" + "\n";
              
               // Primary writes ATS118=1 and secondary writes ATS118=2; with no selection, sATS118
               // is unchanged.
               if (comboBoxEditPrimarySecondaryRepeater.SelectedIndex == 0) //primary
               { 
                    sATS118 = "ATS118=1" + "\r" + "\n";
               }
               else if (comboBoxEditPrimarySecondaryRepeater.SelectedIndex == 1) //secondary
               {
                    sATS118 = "ATS118=2" + "\r" + "\n";
                
               }
               comboBoxEditBaudRate.SelectedIndex = 0;
               
            }
         else if (comboBoxEditNetworkMode900.SelectedIndex == 2) //cross band
            {
               // Cross band uses the same baud mapping as the 400 MHz handler: indexes 0 to 4 give
               // ATS102 values 7, 5, 3, 2 and 1.
               sATS101 = "ATS101=2" + "\r" + "\n";
               sATS248 = "ATS248=100" + "\r" + "\n";
               sATS140 = "ATS140=1" + "\r" + "\n";
               sATS118 = "ATS118=65535" + "\r" + "\n";
               
               //bps
               if (comboBoxEditBaudRate.SelectedIndex == 0)
               {
                  sATS102 = "ATS102=7" + "\r" + "\n";

               }
               else if (comboBoxEditBaudRate.SelectedIndex == 1)
               {
                  sATS102 = "ATS102=5" + "\r" + "\n";

               }
               else if(comboBoxEditBaudRate.SelectedIndex == 2)
               {
                  sATS102 = "ATS102=3" + "\r" + "\n";

               }
               else if (comboBoxEditBaudRate.SelectedIndex == 3)
               {
                  sATS102 = "ATS102=2" + "\r" + "\n";

               }
               else if (comboBoxEditBaudRate.SelectedIndex == 4)
               {
                  sATS102 = "ATS102=1" + "\r" + "\n";

               }

               // Unit addresses of 11 or less are replaced by 100. EditUnitAddress 12 (repeater ID
               // index 10) gives ATS105=12, while 11 gives ATS105=100.
               if(EditUnitAddress > 11)
               {
                  sEditUnitAddress = System.Convert.ToString(EditUnitAddress);
                  sATS105 = "ATS105=" + sEditUnitAddress + "\r" + "\n";
               }
               else
               {
                  sEditUnitAddress = "100";
                  sATS105 = "ATS105=" + sEditUnitAddress + "\r" + "\n"; 
               }               
                                           
            }
         else if (comboBoxEditNetworkMode900.SelectedIndex == 0) // base
         {
              // Base fixes ATS105 and ATS118 at 1 and sets ATS140 to 65535, whereas both repeater
              // branches set ATS140 to 1.
              sATS101 = "ATS101=0" + "\r" + "\n";
              sATS105 = "ATS105=1" + "\r" + "\n"; 
              sATS248 = "ATS248=100" + "\r" + "\n";
              sATS140 = "ATS140=65535" + "\r" + "\n";
              sATS118 = "ATS118=1" + "\r" + "\n";
               //bps
               if (comboBoxEditBaudRate.SelectedIndex == 0)
               {
                  sATS102 = "ATS102=7" + "\r" + "\n";

               }
               else if (comboBoxEditBaudRate.SelectedIndex == 1)
               {
                  sATS102 = "ATS102=5" + "\r" + "\n";

               }
               else if(comboBoxEditBaudRate.SelectedIndex == 2)
               {
                  sATS102 = "ATS102=3" + "\r" + "\n";

               }
               else if (comboBoxEditBaudRate.SelectedIndex == 3)
               {
                  sATS102 = "ATS102=2" + "\r" + "\n";

               }
               else if (comboBoxEditBaudRate.SelectedIndex == 4)
               {
                  sATS102 = "ATS102=1" + "\r" + "\n";

               }

         }
         //*****tx power**********************************
         sSerialData = "";
         // Low, mid and high map to ATS108 values 20, 27 and 30, a separate table from the
         // six-entry 400 MHz one; -1 leaves sATS108 unchanged.
         if (comboBoxEditTxPower900.SelectedIndex == 0) //low
            {
               sATS108 = "ATS108=20" + "\r" + "\n";
            }
            else if (comboBoxEditTxPower900.SelectedIndex == 1) //mid
            {
               sATS108 = "ATS108=27" + "\r" + "\n";
            }
            else if (comboBoxEditTxPower900.SelectedIndex == 2) //high
            {
               sATS108 = "ATS108=30" + "\r" + "\n";
            }
        
         //**********screen network address************
         EditNetworkAddress = EditChannel + 101;
         // The network address is EditChannel plus 101; channel combo index 0 gives EditChannel 1
         // and therefore ATS104=102.
         sEditNetworkAddress = System.Convert.ToString(EditNetworkAddress);
         sATS104 = "ATS104=" + sEditNetworkAddress + "\r" + "\n";

         State = 60;
         serialPort1.Write(sFactory + sATS128);
      }

      /// <summary>
      /// Both timers are stopped, State goes back to 1 and the unit is reported as not found. The
      /// status and button-enable updates are queued through BeginInvoke, while the button caption
      /// is set directly.
      /// </summary>
      private void timerNotFound_Tick(object sender, System.EventArgs e)
      {
         
         Timer2000.Enabled = false;
         timerNotFound.Enabled = false;
         State = 1;
         sStatus = "Unit not found";
         
         labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
         ButtonConnect.BeginInvoke(new InvokeDelegate(UpdateButtonConnectEnabled));
         this.ButtonConnect.Text = "CONNECT";
         
      }
      /// <summary>
      /// The chosen mode text is stored first. While network mode is repeater (index 1), the combo
      /// is forced to index 3 and locked; that re-enters this handler, which stores item 3 in
      /// sEditRadioMode, and the inner assignment of the same index raises no further event.
      /// </summary>
      private void comboBoxEditMode900_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         sEditRadioMode = System.Convert.ToString(comboBoxEditMode900.SelectedItem);
         if (comboBoxEditNetworkMode900.SelectedIndex == 1) //repeater is forced to and stuck in narrowband
         {
             comboBoxEditMode900.SelectedIndex = 3; //narrowband NF
         
             comboBoxEditMode900.Enabled = false;
            
         } 
        

      }

      private void comboBoxEditChannel_SelectedIndexChanged(object sender, System.EventArgs e)
         {
            // Channel numbers are one-based: index 0 gives EditChannel 1.
            EditChannel = comboBoxEditChannel.SelectedIndex + 1;
         }
      private void comboBoxEditRepeaterID_SelectedIndexChanged(object sender, System.EventArgs e)
         {
            // Repeater IDs start at 2, so index 0 gives EditUnitAddress 2. That first ID is forced
            // to primary with the primary/secondary choice locked, while any other ID unlocks it.
            EditUnitAddress = comboBoxEditRepeaterID.SelectedIndex + 2;
            if(comboBoxEditRepeaterID.SelectedIndex == 0)
                { comboBoxEditPrimarySecondaryRepeater.SelectedIndex = 0;
                   comboBoxEditPrimarySecondaryRepeater.Enabled = false;
                }
            else
                comboBoxEditPrimarySecondaryRepeater.Enabled = true;

         }


      private void comboBoxEditNetworkMode900_SelectedIndexChanged(object sender, System.EventArgs e)
      {

         // Base and cross band unlock mode and baud and hide the repeater ID controls. Repeater
         // shows them, forces mode index 3 and pins baud to index 0, matching what
         // buttonConfigure900_Click builds for a repeater.
         if(comboBoxEditNetworkMode900.SelectedIndex == 0) //base
         {
            comboBoxEditMode900.Enabled = true;
            comboBoxEditPrimarySecondaryRepeater.Visible = false;
            comboBoxEditRepeaterID.Visible = false;
            comboBoxEditRepeaterID.Enabled = false;
            comboBoxEditBaudRate.Enabled = true;
         }
         else if (comboBoxEditNetworkMode900.SelectedIndex == 1) //repeater
         {
            
            labelCurrentRepeater.Visible = true;
            textBoxCurrentUnitID.Visible = true;
            comboBoxEditMode900.SelectedIndex = 3; //narrowband NF
            comboBoxEditMode900.Enabled = false;
            comboBoxEditPrimarySecondaryRepeater.Enabled = true;
            comboBoxEditPrimarySecondaryRepeater.Visible = true;
            comboBoxEditRepeaterID.Visible = true;
            comboBoxEditRepeaterID.Enabled = true;
            comboBoxEditBaudRate.SelectedIndex = 0;
            comboBoxEditBaudRate.Enabled = false;
         }
         else if(comboBoxEditNetworkMode900.SelectedIndex == 2) //xband
         {
            comboBoxEditMode900.Enabled = true;
            comboBoxEditPrimarySecondaryRepeater.Visible = false;
            comboBoxEditRepeaterID.Visible = false;
            comboBoxEditRepeaterID.Enabled = false;
            comboBoxEditBaudRate.Enabled = true;
         }
      }

      /// <summary>
      /// Nothing happens on change; buttonConfigure900_Click reads this selection directly.
      /// </summary>
      private void comboBoxEditPrimarySecondaryRepeater_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         
      }
       

     

      private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         // The tab index and State are joined with no separator; for example, tab 0 with State 11
         // shows Tab011.
         labelDebug.Text = "Tab" + Convert.ToString(tabControl1.SelectedIndex) + Convert.ToString(State);
         // Tabs 1 and 2 both lock the two configure buttons. Tab 1 sets State to 100, and tab 2
         // sets State to 200 and clears sSerialData.
         if (tabControl1.SelectedIndex == 1) 
         {
            
            buttonConfigure.Enabled =false;
            buttonConfigure900.Enabled = false;
            State = 100;
            
         }
         // Returning to tab 0 with the port open starts a fresh connection sequence; with the port
         // closed, nothing is done.
         if (tabControl1.SelectedIndex == 0)
            {
            if (serialPort1.IsOpen)
               {

               // The A32x path sends ATA and QUIT, then a $JRELAY line carrying a $JRADIO,VERSION
               // query, with State at 410 and EnableTimer20000 queued.
               if (sRadioType == "400 MHz A32x")
                  {
                  sStatus = "PLEASE WAIT....";
                  labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                  State = 410;
                  labelStatus.BeginInvoke(new InvokeDelegate(EnableTimer20000));
                  serialPort1.Write("ATA" + "\r" + "\n");
                  serialPort1.Write("QUIT");
                  serialPort1.Write("$JRELAY,PORTC,$JRADIO,VERSION" + "\r" + "\n");
                  }
                  else
                  {

                  // Other radios reconnect at 9600 baud: both timers are stopped and reset, the
                  // escape character 0x1b is written and then AT, and Timer2000 (1500 ms) and
                  // timerNotFound (30000 ms) are restarted. If timerNotFound elapses, its tick
                  // handler reports Unit not found.
                  State = 6;


                  serialPort1.BaudRate = 9600;
                  timerNotFound.Dispose();
                  timerNotFound.Stop();
                  timerNotFound.Interval = 30000;
                  timerNotFound.Enabled = false;
                  Timer2000.Stop();
                  Timer2000.Dispose();
                  Timer2000.Enabled = false;
                  ButtonConnect.Enabled = false;

                  serialPort1.Write(((char)0x1b).ToString());

                  serialPort1.Write("AT" + "\r" + "\n");
                  Timer2000.Interval = 1500;
                  Timer2000.Enabled = true;
                  Timer2000.Start();
                  timerNotFound.Interval = 30000;
                  timerNotFound.Enabled = true;
                  timerNotFound.Start();
                  labelStatus.Text = "CONNECTING....9600";
                  ButtonConnect.Enabled = false;
                  ButtonConnect.Text = "DISCONNECT";
                  }
               }

            }
         if (tabControl1.SelectedIndex == 2)
            {
               buttonConfigure.Enabled =false;
               buttonConfigure900.Enabled = false;
               State = 200;
               sSerialData = "";
            }



         }
      
      /// <summary>
      /// Each key pressed in the advanced radio control is forwarded to the port as a single
      /// character, with no line ending added.
      /// </summary>
      private void AdvancedRadioControl_OnUserRequest(Object sender, KeyPressEventArgs e)
      {
         serialPort1.Write(e.KeyChar.ToString());
         return;
      }
     private void AdvancedRadioControl_OnUserStringRequest(Object sender, string s)
      {
         // Whole strings are written as characters, again with no CR LF added; an empty string
         // writes zero characters.
         serialPort1.Write(s.ToCharArray() , 0, s.Length);
         return;

      }
    


      /// <summary>
      /// A scan starts under State 200 with the peak reset to -130 and the count at 1. A single
      /// channel sends one ATN1 line spanning the selected frequency plus and minus 0.005, with a
      /// progress maximum of 10. SCAN ALL first hides the previous run's result labels and then
      /// starts at the first channel.
      /// </summary>
      private void buttonScan_Click(object sender, System.EventArgs e)
      {
         State = 200;
         SpectrumAnalyzerCount = 1;
         SpectrumAnalyzerPeak =  -130;

         textBoxScanResult.Text = "PLEASE WAIT....";
         progressBarScan.Visible = true;
         progressBarScan.Value = 0;
         textBoxScanQualityGood.Visible = false;
         textBoxScanQualityMarginal.Visible = false;
         textBoxScanQualityBad.Visible = false;

         ChannelScanIndex = 0;

         if (Convert.ToString(comboBoxChannelScan.SelectedItem) == "SCAN ALL")
            {
            // The labels are indexed from 2, so for CurrentScanCount 3 the loop hides entries 2, 3
            // and 4.
            for (int i = 1; i <= CurrentScanCount; i++)
               {
               labelScan[i + 1].Visible = false;
               labelScanBoxA[i + 1].Visible = false;
               labelScanBoxB[i + 1].Visible = false;

               }
            
            CurrentScanCount = 0;

            listBoxChannels.Visible = true;
            textBoxScanAll.Visible = true;

            // Selecting index 0 makes SelectedItem the first frequency, so the ATN1 line below is
            // built from that channel; ChannelScanIndex then moves to 1 for the next channel.
            comboBoxChannelScan.SelectedIndex = ChannelScanIndex;
            // The last item is the "SCAN ALL" entry, so it is left out of the channel count.
            NumScanChannels = comboBoxChannelScan.Items.Count - 1;
            // Each channel gets eleven progress steps; with five frequencies plus SCAN ALL,
            // NumScanChannels is 5 and Maximum is 54.
            progressBarScan.Maximum = NumScanChannels * 11 - 1;
            // The window is 0.005 either side of the selected value; 450.125 gives a start near
            // 450.12 and a stop near 450.13, and Convert.ToString formats both with the current
            // culture.
            ScanStart = Convert.ToDouble(comboBoxChannelScan.SelectedItem) - .005;
            ScanStop = Convert.ToDouble(comboBoxChannelScan.SelectedItem) + .005;
            sScanStart = Convert.ToString(ScanStart);
            sScanStop = Convert.ToString(ScanStop);
            ChannelScanIndex = ChannelScanIndex + 1;          
            serialPort1.Write("ATN1 " + sScanStart + " " + sScanStop + " 1 1000"  + "\r" + "\n");
            // BeginInvoke defers UpdatecomboBoxChannelScanIndex until this handler returns.
            comboBoxChannelScan.BeginInvoke(new InvokeDelegate(UpdatecomboBoxChannelScanIndex));
            }
         else
            {

            NumScanChannels = 1;
            progressBarScan.Maximum = 10;
            ScanStart = Convert.ToDouble(comboBoxChannelScan.SelectedItem) - .005;
            ScanStop = Convert.ToDouble(comboBoxChannelScan.SelectedItem) + .005;
            sScanStart = Convert.ToString(ScanStart);
            sScanStop = Convert.ToString(ScanStop);
            serialPort1.Write("ATN1 " + sScanStart + " " + sScanStop + " 1 1000"  + "\r" + "\n");
            }
      }

      private void timerRSSI_Tick(object sender, System.EventArgs e)
         {
         // Disabling and re-enabling the timer around the +++ write restarts its interval, so the
         // next tick comes a full interval after this one.
         timerRSSI.Enabled = false;
         serialPort1.Write("+++");
         timerRSSI.Enabled = true;

         }

      private void buttonRSSI_Click(object sender, System.EventArgs e)
         {
         // An RSSI read clears the buffer, sets State to 201, starts timerRSSI and sends ATA; each
         // tick after that writes +++.
         sSerialData = "";
         State = 201;
         textBoxRSSIStatus.Text = "PLEASE WAIT...";
         timerRSSI.Enabled = true;
         serialPort1.Write("ATA\r\n");
         }


      private void comboBoxChannelList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        DialogResult dialogResult;
        // Index 0 is the neutral entry and never prompts. Because No and Cancel reset the
        // selection to 0, the re-raised event stops here instead of prompting again.
        if(comboBoxChannelList.SelectedIndex != 0)
            {

                dialogResult = MessageBox.Show("Clear channel list and load " + comboBoxChannelList.SelectedItem + "?", "Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    sChannelList = Convert.ToString(comboBoxChannelList.SelectedItem);
                    // Yes stores the list name in sChannelList, writes ATP0= ended by a bare CR
                    // rather than the CR LF used elsewhere, and sets State to 202.
                    serialPort1.Write("ATP0=\r");
                    State = 202;
                    
                }
                else if (dialogResult == System.Windows.Forms.DialogResult.No)
                {
                    comboBoxChannelList.SelectedIndex = 0;
                         
                }
                else if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    comboBoxChannelList.SelectedIndex = 0;

                }
            
            }
        }

   }
}
