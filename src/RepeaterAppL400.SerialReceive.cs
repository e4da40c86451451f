/*
 * Turns the radio's serial replies into settings on the form. Each received byte is filtered into
 * the shared buffer sSerialData, and once the buffer ends in CRLF or ": " the integer State picks
 * the handler for the reply being awaited. A handler tests the buffer for its expected text,
 * parses values into shared string and number fields, and queues UI updates with BeginInvoke. It
 * then writes the next command, sets the next State and restarts Timer2000. States 1 to 10 find
 * the baud rate and radio type, state 11 tells the radio types apart, 13 to 21 and 400 to 405 read
 * a 400 MHz radio, 50 to 59 read a 900 MHz radio, 60 to 80 write and store settings, and 200 to
 * 204 serve the scan, RSSI and channel-loading tools. States 1 to 10, 60, 200, 201 and 202 are
 * never set in this method, so those chains begin from State values set outside it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
namespace RepeaterAppL400
{
    public partial class RepeaterAppL400 : Form
    {
        /// <summary>
        /// Runs on the serial port's worker thread, not the UI thread. That is why every control
        /// update goes through BeginInvoke with a delegate that reads the shared string fields;
        /// calling a control directly here would throw a cross-thread exception.
        /// </summary>
        private void serialPort1_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // Everything after the read, including the parsing in every state, runs inside this
            // try, so an exception from a handler skips the rest of that handler and ends the
            // event call. Text that the handler had not yet cleared stays in sSerialData. The same
            // State then tests it again, with more characters added, on the next dispatch.
            try
            {
				// Drains every byte that is already buffered. The IsOpen check stops the loop when
				// the port is closed while the loop is running; a read on a closed port is caught
				// as InvalidOperationException by the outer catch.
				while (serialPort1.BytesToRead > 0 && serialPort1.IsOpen)
				{
					// This inner try guards only the read and buffering of one character. Errors
					// here end the call at once, while exceptions thrown by the dispatch below
					// fall through to the outer catches.
					try
					{
						// ReadChar returns a decoded int that is cast down to a byte. Any
						// character above 0xFF is truncated before the range test.
						byte c1 = (byte)serialPort1.ReadChar ();
						// Keeps only bytes 0x0A through 0xA0. Carriage return and line feed pass
						// the test and are needed for the terminators matched below. NUL, other
						// low control bytes and high bytes are dropped, so they never break an
						// EndsWith test.
						if (c1 >= 0x0A && c1 <= 0xA0)
						{
							// Nothing here limits the length of sSerialData. It shrinks only when
							// a state handler clears or trims it, so in a state that waits without
							// a match the text keeps growing.
							sSerialData = sSerialData + (char)c1;
						// Every kept character is also passed to the advanced control, whatever
						// the current State is.
						AdvancedRadioControl.DataReceived((char)c1);
						}
						else
						{
							// A dropped byte skips the dispatch below, because the accumulated
							// text has not changed.
							continue;
						}
					}
					catch (System.IO.IOException)
					{
						// A port error, a bad read or a timeout ends this event call quietly.
						// Whatever text has built up stays in sSerialData until the next
						// DataReceived event.
						return;
					}
					catch (System.ArgumentOutOfRangeException)
					{
						// As with IOException, the buffered text is kept and the next DataReceived
						// event carries on from it.
						return;
					}
					catch (TimeoutException)
					{
						return;
					}
                // Dispatch runs after every single character. Matching an EndsWith pattern is
                // therefore what decides that a reply is complete.
                if(sSerialData.Length > 0)
                {           
                        // A reply counts as ready once it ends with CRLF or with a ": " prompt.
                        // Partial lines never reach the state handlers.
                        if (sSerialData.EndsWith("\r\n") || sSerialData.EndsWith(": "))
                        {
                            // Only one state handler runs per dispatch, and a handler that changes
                            // State does not reach the new state's code in the same call. The new
                            // state first sees the buffer after the next character that leaves it
                            // ending in a terminator. A handler therefore has to clear or trim
                            // sSerialData when it accepts a reply, or the next state would test
                            // that same reply again.
                            switch (State)
                            {
                                // These states have no reply handling here. Text keeps building up
                                // in sSerialData while State holds one of them.
                                case 12: //auto connect
                                    {
                                        break;
                                    }
                                // States 21 and 59 set State to 22 once the firmware version is
                                // read, and no command is sent from there, so this is where both
                                // read-back chains come to rest.
                                case 22:
                                    {
                                        
                                        break;
                                    }
								case 23:
									{
										break;
									}
								case 24:
									{
										break;
									}
								case 25:
									{
										break;
									}
								case 26:
									{
										break;
									}
								case 27:
									{
										break;
									}
								case 28:
									{
										break;
									}
								case 29:
									{
										break;
									}
								case 30:
									{
										break;
									}
								case 31:
									{
										break;
									}
								case 32:
									{
										break;
									}
								case 33:
									{
										break;
									}
								case 34:
									{
										break;
									}
								case 35:
									{
										break;
									}
								case 36:
									{
										break;
									}
								case 37:
									{
										break;
									}
								case 38:
									{
										break;
									}
								case 39:
									{
										break;
									}
								case 40:
									{
										break;
									}
								case 41:
									{
										break;
									}
								case 42:
									{
										break;
									}
								case 43:
									{
										break;
									}
								case 44:
									{
										break;
									}
								case 45:
									{
										break;
									}
								case 46:
									{
										break;
									}
								case 47:
									{
										break;
									}
								case 48:
									{
										break;
									}
								case 49:
									{
										break;
									}
								case 77:
									{
										break;
									}
								case 78:
									{
										break;
									}
								case 79:
									{
										break;
									}
								// State 403 sets 404 after sending its connect command. Nothing in
								// this method moves State on from 404 or sets 405, so that step is
								// taken by code outside this switch.
								case 404:
									{
										break;
									}
                                      
                                               
                                // States 1 to 5 probe one baud rate each, 9600 through 115200. "NO
                                // CARRIER" at that rate means the radio answered, so the rate is
                                // recorded and the settings read begins with AT&V in state 11.
                                case 1:
                                    {
										// Contains is used rather than EndsWith, so the words can
										// sit anywhere in the buffer. For example, "xx\r\nNO
										// CARRIER\r\n" matches once its final CRLF arrives, and
										// the noise in front of it is thrown away with the buffer.
										if (sSerialData.Contains("NO CARRIER") == true)
											{
											// Clearing before AT&V is written means the listing
											// that state 11 examines starts from an empty buffer,
											// with none of the probe text in front of it.
											sSerialData = "";
												// The status text is stored in a field, and the
												// label reads it later on the UI thread, because
												// BeginInvoke does not wait. If another status is
												// written before the delegate runs, the label shows
												// the newer text.
												sStatus = "CONNECTED AT 9600 BAUD";
											// sCurrentBaud keeps the rate as text.
											// UpdateEditBaudIndex and UpdateCurrentBaud both read
											// it when they run on the UI thread.
											sCurrentBaud = "9600";
											comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
											labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
												labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												// Stops the probe timers before the next command is
												// sent. Otherwise a pending timeout could move the
												// search on to another baud rate while the radio is
												// already answering.
												Timer2000.Enabled = false;
												// timerNotFound is stopped as well as Timer2000, so
												// neither timer can act on the search once a rate
												// has answered.
												timerNotFound.Enabled = false;
												// State changes to 11 before the write. The AT&V
												// listing can only be handled on a later dispatch,
												// so it is matched by the state 11 handler.
												State = 11;
                                                serialPort1.Write("AT&V\r\n");//for 900 and 400 radio
                                                // Every step that waits for a reply restarts
                                                // Timer2000 at 1500 ms. Setting Enabled to false
                                                // first and then true again restarts the countdown
                                                // instead of letting an old interval run on.
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
                                    break;
                                    }
								// Same steps as state 1, for a radio that answers at 19200.
								case 2:
										{
										if (sSerialData.Contains("NO CARRIER") == true)
										{
										sSerialData = "";
										sStatus = "CONNECTED AT 19200 BAUD";
										sCurrentBaud = "19200";
										comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
										labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
										labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
										Timer2000.Enabled = false;
										timerNotFound.Enabled = false;
										State = 11;
                                        serialPort1.Write("AT&V\r\n");//for 900 and 400 radio
                                        Timer2000.Interval = 1500;
										Timer2000.Enabled = true;
										}
									break;
								}
	
								// Same steps as state 1, for a radio that answers at 38400.
								case 3:
									{
										if (sSerialData.Contains("NO CARRIER") == true)
											{
											sSerialData = "";
												sStatus = "CONNECTED AT 38400 BAUD";
											sCurrentBaud = "38400";
											comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
											labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
												labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 11;
                                                serialPort1.Write("AT&V\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
										break;
									}
								// Same steps as state 1, for a radio that answers at 57600.
								case 4:
									{
										if (sSerialData.Contains("NO CARRIER") == true)
											{
											sSerialData = "";
												sStatus = "CONNECTED AT 57600 BAUD";
											sCurrentBaud = "57600";
											comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
											labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
												labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 11;
                                                serialPort1.Write("AT&V\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
										break;
									}
								// Same steps as state 1, for a radio that answers at 115200.
								case 5:
									{
										if (sSerialData.Contains("NO CARRIER") == true)
											{
											sSerialData = "";
												sStatus = "CONNECTED AT 115200 BAUD";
											sCurrentBaud = "115200";
											comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
											labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
												labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 11;
                                                serialPort1.Write("AT&V\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
										break;
									}
								// States 6 to 10 probe the same five rates by another route. An
								// echoed "AT" leads to the AT&V path. An identifier string sends
								// the relay MODE query, going to state 300 for 900 MHz or state
								// 400 for 400 MHz.
								case 6:
									{
										// This test comes first, so a reply that holds both "AT"
										// and a radio identifier takes the AT&V path.
										if (sSerialData.Contains("AT"))
											{
											// Unlike states 1 to 5, this branch leaves sStatus
											// alone. The status label keeps its previous text
											// until state 11 reports the radio type.
											sSerialData = "";
											sCurrentBaud = "9600";
											comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
											labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 11;
                                                serialPort1.Write("AT&V\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
											else if (sSerialData.Contains("MHX920") || sSerialData.Contains("p400"))
											{
											// Reached when no "AT" is present but one of the two
											// 900 MHz identifier strings is. The type text and the
											// status are stored in fields before the BeginInvoke
											// calls that display them, because the delegates read
											// those fields when they run.
											sSerialData = "";
											sCurrentBaud = "9600";
											comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
											labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
											sStatus = "Radio is 900 MHz";
											sRadioType = "900 MHz";
											labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												textBoxCurrentRadioType.BeginInvoke(new InvokeDelegate(UpdateRadioType));
											// UpdateCurrentRadioTypeIs900 runs on
											// labelCurrentChannel's UI thread. What it changes is
											// decided inside that delegate, not by the control
											// used to invoke it.
											labelCurrentChannel.BeginInvoke(new InvokeDelegate(UpdateCurrentRadioTypeIs900));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												// No case in this switch handles 300. After this
												// branch, the MODE reply collects in sSerialData
												// until State is changed outside this method.
												State = 300;
                                                // The query is sent in the relay command form,
                                                // addressed to PORTC, rather than as an AT command
                                                // to the radio. It goes out at the baud rate just
                                                // recorded.
                                                serialPort1.Write("$JRELAY,PORTC,$JRADIO,MODE\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
											else if (sSerialData.Contains("L400"))
												{
												// The third identifier leads to the 400 MHz relay
												// path. It is tested last, so a buffer that also
												// holds "AT" or a 900 MHz identifier never gets
												// here.
												sSerialData = "";
												sCurrentBaud = "9600";
												comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
												labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
												sStatus = "Radio is 400 MHz";
												// This type text differs from the "400 MHz" that
												// state 11 sets. State 201 accepts both values when
												// it picks the RSSI register.
												sRadioType = "400 MHz A32x";
												labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												textBoxCurrentRadioType.BeginInvoke(new InvokeDelegate(UpdateRadioType));
												labelCurrentChannel.BeginInvoke(new InvokeDelegate(UpdateCurrentRadioTypeIs400));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												// State 400 parses the MODE reply and then walks
												// through the relay queries for power and frequency.
												State = 400;
                                                serialPort1.Write("$JRELAY,PORTC,$JRADIO,MODE\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
											// If no test matches, nothing is cleared. The next
											// terminated line is tested together with all the
											// earlier text, so a match can come from any line in
											// the buffer.
											break;
									}
								// State 7 repeats state 6 for 19200: the same three tests in the
								// same order, with that rate recorded.
								case 7:
										{
										if (sSerialData.Contains("AT"))
											{
											sSerialData = "";
											sCurrentBaud = "19200";
											comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
											labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 11;
                                                serialPort1.Write("AT&V\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
											else if (sSerialData.Contains("MHX920") || sSerialData.Contains("p400"))
											{
											sSerialData = "";
											sCurrentBaud = "19200";
											comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
											labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
											sStatus = "Radio is 900 MHz";
											sRadioType = "900 MHz";
											labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												textBoxCurrentRadioType.BeginInvoke(new InvokeDelegate(UpdateRadioType));
											labelCurrentChannel.BeginInvoke(new InvokeDelegate(UpdateCurrentRadioTypeIs900));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 300;
                                                serialPort1.Write("$JRELAY,PORTC,$JRADIO,MODE\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
											else if (sSerialData.Contains("L400"))
												{
												sSerialData = "";
												sCurrentBaud = "19200";
												comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
												labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
												sStatus = "Radio is 400 MHz";
												sRadioType = "400 MHz A32x";
												labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												textBoxCurrentRadioType.BeginInvoke(new InvokeDelegate(UpdateRadioType));
												labelCurrentChannel.BeginInvoke(new InvokeDelegate(UpdateCurrentRadioTypeIs400));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 400;
                                                serialPort1.Write("$JRELAY,PORTC,$JRADIO,MODE\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
											break;
									}
								// State 8 repeats state 6 for 38400.
								case 8:
									{
										
										if (sSerialData.Contains("AT"))
											{
											sSerialData = "";
											sCurrentBaud = "38400";
											comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
											labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 11;
                                                serialPort1.Write("AT&V\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
											else if (sSerialData.Contains("MHX920") || sSerialData.Contains("p400"))
											{
											sSerialData = "";
											sCurrentBaud = "38400";
											comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
											labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
											sStatus = "Radio is 900 MHz";
											sRadioType = "900 MHz";
											labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												textBoxCurrentRadioType.BeginInvoke(new InvokeDelegate(UpdateRadioType));
											labelCurrentChannel.BeginInvoke(new InvokeDelegate(UpdateCurrentRadioTypeIs900));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 300;
                                                serialPort1.Write("$JRELAY,PORTC,$JRADIO,MODE\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
											else if (sSerialData.Contains("L400"))
												{
												sSerialData = "";
												sCurrentBaud = "38400";
												comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
												labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
												sStatus = "Radio is 400 MHz";
												sRadioType = "400 MHz A32x";
												labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												textBoxCurrentRadioType.BeginInvoke(new InvokeDelegate(UpdateRadioType));
												labelCurrentChannel.BeginInvoke(new InvokeDelegate(UpdateCurrentRadioTypeIs400));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 400;
                                                serialPort1.Write("$JRELAY,PORTC,$JRADIO,MODE\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
											break;
									}
								// State 9 repeats state 6 for 57600.
								case 9:
									{
										if (sSerialData.Contains("AT"))
											{
											sSerialData = "";
											sCurrentBaud = "57600";
											comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
											labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 11;
                                                serialPort1.Write("AT&V\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
											}
											else if (sSerialData.Contains("MHX920") || sSerialData.Contains("p400"))
												{
												sSerialData = "";
												sCurrentBaud = "57600";
												comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
												labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
												sStatus = "Radio is 900 MHz";
												sRadioType = "900 MHz";
												labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												textBoxCurrentRadioType.BeginInvoke(new InvokeDelegate(UpdateRadioType));
												labelCurrentChannel.BeginInvoke(new InvokeDelegate(UpdateCurrentRadioTypeIs900));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 300;
                                                serialPort1.Write("$JRELAY,PORTC,$JRADIO,MODE\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
											}
											else if (sSerialData.Contains("L400"))
												{
												sSerialData = "";
												sCurrentBaud = "57600";
												comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
												labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
												sStatus = "Radio is 400 MHz";
												sRadioType = "400 MHz A32x";
												labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												textBoxCurrentRadioType.BeginInvoke(new InvokeDelegate(UpdateRadioType));
												labelCurrentChannel.BeginInvoke(new InvokeDelegate(UpdateCurrentRadioTypeIs400));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 400;
                                                serialPort1.Write("$JRELAY,PORTC,$JRADIO,MODE\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
										break;
									}
								// State 10 repeats state 6 for 115200.
								case 10:
									{
										if (sSerialData.Contains("AT"))
											{
											sSerialData = "";
											sCurrentBaud = "115200";
											comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
											labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 11;
                                                serialPort1.Write("AT&V\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
											else if (sSerialData.Contains("MHX920") || sSerialData.Contains("p400"))
											{
											sSerialData = "";
											sCurrentBaud = "115200";
											comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
											labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
											sStatus = "Radio is 900 MHz";
											sRadioType = "900 MHz";
											labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												textBoxCurrentRadioType.BeginInvoke(new InvokeDelegate(UpdateRadioType));
											labelCurrentChannel.BeginInvoke(new InvokeDelegate(UpdateCurrentRadioTypeIs900));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 300;
                                                serialPort1.Write("$JRELAY,PORTC,$JRADIO,MODE\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
											else if (sSerialData.Contains("L400"))
												{
												sSerialData = "";
												sCurrentBaud = "115200";
												comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
												labelCurrentBaudRate.BeginInvoke(new InvokeDelegate(UpdateCurrentBaud));
												sStatus = "Radio is 400 MHz";
												sRadioType = "400 MHz A32x";
												labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												textBoxCurrentRadioType.BeginInvoke(new InvokeDelegate(UpdateRadioType));
												labelCurrentChannel.BeginInvoke(new InvokeDelegate(UpdateCurrentRadioTypeIs400));
												Timer2000.Enabled = false;
												timerNotFound.Enabled = false;
												State = 400;
                                                serialPort1.Write("$JRELAY,PORTC,$JRADIO,MODE\r\n");//for 900 and 400 radio
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                              
                                            }
										break;
									}
								// AT&V output has come in. The radio type is decided from
								// identifier substrings, and the handler waits for the final
								// "\r\nOK\r\n" so that the whole listing is in the buffer.
								case 11:
                                    {
										// A buffer that holds "S109" is treated as a 900 MHz
										// listing. The 400 MHz test in the else branch runs only
										// when neither of the two strings in this test is present.
										if (sSerialData.Contains("S109") || sSerialData.Contains("p400"))
											{
											// When "S109" or "p400" is present but OK has not
											// arrived yet, nothing is cleared. The next character
											// is added and the check runs again.
											if (sSerialData.EndsWith("\r\nOK\r\n") == true)
												{
												if(sSerialData.Contains ("p400")){
													// isP400Radio only ever becomes true here. It is
													// never reset in this handler.
													isP400Radio = true;
												}
											// The buffer is cleared only once the whole listing
											// and its final OK are in, so the replies to the
											// commands written below start from empty.
											sSerialData = "";
											sStatus = "Radio is 900 MHz";
											// "900 MHz" is the sRadioType value that state 201
											// tests before it sends the S123 RSSI query.
											sRadioType = "900 MHz";
											labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												textBoxCurrentRadioType.BeginInvoke(new InvokeDelegate(UpdateRadioType));
											labelCurrentChannel.BeginInvoke(new InvokeDelegate(UpdateCurrentRadioTypeIs900));
												Timer2000.Enabled = false;
                                                // State 50 reads the link rate from S103. After that
                                                // come FEC, hop interval, network address, network
                                                // mode, unit address, power and roaming, one state
                                                // each.
                                                State = 50;
                                                // ATE1 switches on command echo. The later handlers
                                                // depend on it, because they match and strip the
                                                // echoed command text at the front of each reply.
                                                serialPort1.Write("ATE1\r\n");
                                                // Whatever ATE1 returns, either "OK\r\n" or the
                                                // echoed "ATE1\r\nOK\r\n", ends with none of state
                                                // 50's patterns, because the first two require
                                                // "103?" and the third a final 2. Only the S103
                                                // reply can move the state on.
                                                serialPort1.Write("ATS103?\r\n");
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
												// UpdateConfigEnable900 runs on buttonConfigure900's
												// thread. This 900 MHz branch uses that pair, where
												// the 400 MHz branch uses buttonConfigure with
												// UpdateConfigEnable.
												buttonConfigure900.BeginInvoke(new InvokeDelegate(UpdateConfigEnable900));
										}
											}
											else if (sSerialData.Contains("L400") == true && sSerialData.EndsWith("\r\nOK\r\n") == true)
											{
											// Here the identifier and the final OK are tested
											// together. Until OK arrives the branch simply does
											// not match, and the buffer keeps growing.
											sSerialData = "";
											sStatus = "Radio is 400 MHz";
											// This sets "400 MHz", while the relay path sets a
											// longer type text. Code that compares sRadioType has
											// to accept both, as state 201 does.
											sRadioType = "400 MHz";
											labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
												textBoxCurrentRadioType.BeginInvoke(new InvokeDelegate(UpdateRadioType));
											// labelCurrentTxFreq is used here, and
											// labelCurrentChannel in states 6 to 10, as the
											// control for the same delegate. Only the thread the
											// delegate runs on comes from the control.
											labelCurrentTxFreq.BeginInvoke(new InvokeDelegate(UpdateCurrentRadioTypeIs400));
											Timer2000.Enabled = false;
                                                // State 13 reads S103 to learn the link rate of the
                                                // 400 MHz radio.
                                                State = 13;
                                                serialPort1.Write("ATE1\r\n");
                                                // As in the 900 MHz branch, the echoed ATE1 reply
                                                // ends in 1 before OK. None of state 13's endings
                                                // (8, 5 or 6) match that, so only the S103 reply
                                                // moves the state on.
                                                serialPort1.Write("ATS103?\r\n");
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
												// UpdateConfigEnable is queued as soon as the type
												// is known, before the reads in states 13 to 21 have
												// finished.
												buttonConfigure.BeginInvoke(new InvokeDelegate(UpdateConfigEnable));
										}
                             
                                            // When neither identifier is found, no branch acts.
                                            // Nothing is cleared, and Timer2000 keeps running from
                                            // the probe state that sent AT&V.
                                            break;
                                    }
                                // Reads S103 for the 400 MHz radio. Only the last digit before OK
                                // is examined: 8 gives a 16000 link rate, 5 and 6 give 9600.
                                case 13:
                                    {
										// This BeginInvoke is queued on every dispatch while State
										// is 13. That means once for each terminated line, not
										// only when the S103 value is recognised.
										ButtonConnect.BeginInvoke(new InvokeDelegate(UpdateButtonConnectEnabled));
										// More than one of these tests can be true in a single
										// call only if the buffer was not cleared. Each matching
										// branch clears it, so at most one branch acts.
										if (sSerialData.EndsWith("8\r\nOK\r\n") == true)
											{
											// Example: with echo on, the reply
											// "ATS103?\r\n8\r\nOK\r\n" ends with "8\r\nOK\r\n", so
											// the link rate is recorded as 16000.
											sSerialData = "";
											sStatus = "Retrieving Current Settings...";
											// Only this branch queues a status label update. The 5
											// and 6 branches set sStatus, and the label shows that
											// text the next time UpdatelabelStatus runs.
											labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
											Timer2000.Enabled = false;
											sRadioLinkRate = "16000";
                                            // State 14 needs the sRadioLinkRate set here to choose
                                            // the mode.
                                            State = 14;
                                            serialPort1.Write("ATS158?\r\n");
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                        }
                                        if (sSerialData.EndsWith("5\r\nOK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            sStatus = "Retrieving Current Settings...";
                                            Timer2000.Enabled = false;
                                            // A reading of 5 is left unchanged on the radio and
                                            // recorded as the 9600 rate.
                                            sRadioLinkRate = "9600";
                                            State = 14;
                                            serialPort1.Write("ATS158?\r\n");
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                        }
                                        // A reading of 6 is rewritten to 5 with ATS103=5 before
                                        // the FEC query. The state then treats the radio as
                                        // running at 9600.
                                        if (sSerialData.EndsWith("6\r\nOK\r\n") == true)
                                        {
											sSerialData = "";
											sStatus = "Retrieving Current Settings...";
											Timer2000.Enabled = false;
											sRadioLinkRate = "9600";
                                            State = 14;
                                            // The set command and the query are written together.
                                            // The set command's reply, "ATS103=5\r\nOK\r\n" when
                                            // echoed, ends in 5 before OK, which state 14 does not
                                            // accept. State 14 therefore waits until the S158
                                            // reply adds "0\r\nOK\r\n" or "1\r\nOK\r\n" to the
                                            // end.
                                            serialPort1.Write("ATS103=5\r\n");
                                            serialPort1.Write("ATS158?\r\n");
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                        }
                                        break;
                                    }
                                // Reads S158 (FEC) as a final digit of 0 or 1. The result,
                                // together with sRadioLinkRate, gives the mode: 16000 without FEC
                                // is HGPS, 9600 without FEC is PC3, and 9600 with FEC is PC1.
                                case 14:
                                    {
                                        // Only the last digit before OK is examined. For example,
                                        // "ATS158?\r\n0\r\nOK\r\n" ends with "0\r\nOK\r\n" and is
                                        // read as FEC off.
                                        if (sSerialData.EndsWith("0\r\nOK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            sRadioFEC = "OFF";
                                            // State 15 parses the TX frequency from S131 next. The
                                            // ATS131? query is sent whether or not a mode branch
                                            // below matches.
                                            State = 15;
                                            serialPort1.Write("ATS131?\r\n");
                                            // 16000 with FEC ON has no branch. In that case the
                                            // mode is left unchanged and Timer2000 is not
                                            // re-enabled here, because it was switched off just
                                            // above.
                                            if (sRadioLinkRate == "16000" && sRadioFEC == "OFF")
                                            {
                                                // sEditRadioMode and sCurrentMode get the same
                                                // value, so the edit selection begins at the mode
                                                // just read.
                                                sEditRadioMode = "HGPS";
                                                sCurrentMode = "HGPS";
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
												textBoxCurrentMode.BeginInvoke(new InvokeDelegate(UpdateCurrentModeText));
											}
											else if (sRadioLinkRate == "9600" && sRadioFEC == "OFF")
                                            {
                                                sEditRadioMode = "PC3";
                                                sCurrentMode = "PC3";
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
												textBoxCurrentMode.BeginInvoke(new InvokeDelegate(UpdateCurrentModeText));
											}
											else if (sRadioLinkRate == "9600" && sRadioFEC == "ON")
                                            {
                                                sEditRadioMode = "PC1";
                                                sCurrentMode = "PC1";
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
												textBoxCurrentMode.BeginInvoke(new InvokeDelegate(UpdateCurrentModeText));
											}
                                        }

                                        // After the 0 branch the buffer is empty, so this test can
                                        // only match when the 0 branch did not.
                                        if (sSerialData.EndsWith("1\r\nOK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            sRadioFEC = "ON";
                                            State = 15;
                                            serialPort1.Write("ATS131?\r\n");
                                            // sRadioFEC was set to ON just above. Of the three
                                            // tests, only the PC1 one can pass.
                                            if (sRadioLinkRate == "16000" && sRadioFEC == "OFF")
                                            {
                                                sEditRadioMode = "HGPS";
                                                sCurrentMode = "HGPS";
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
												textBoxCurrentMode.BeginInvoke(new InvokeDelegate(UpdateCurrentModeText));
											}
											else if (sRadioLinkRate == "9600" && sRadioFEC == "OFF")
                                            {
                                                sEditRadioMode = "PC3";
                                                sCurrentMode = "PC3";
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
												textBoxCurrentMode.BeginInvoke(new InvokeDelegate(UpdateCurrentModeText));
											}
											else if (sRadioLinkRate == "9600" && sRadioFEC == "ON")
                                            {
                                                sEditRadioMode = "PC1";
                                                sCurrentMode = "PC1";
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
												textBoxCurrentMode.BeginInvoke(new InvokeDelegate(UpdateCurrentModeText));
											}
                                        }
                              
                                        break;
                                    }
                                // Parses the S131 TX frequency reply. The value starts after the
                                // echoed "ATS131?\r\n", which is 9 characters long.
                                case 15:
                                    {
                                        // The reply must begin with the echo. A reply that arrives
                                        // without it, or with other text in front, is never
                                        // parsed.
                                        if (sSerialData.StartsWith("ATS131?\r\n") == true)
                                            {
                                            // Worked layout for a 1-digit index: a 28-character
                                            // reply made of the 9-character echo, the index at
                                            // offset 9, one character at 10, '-' at 11, a
                                            // 10-character value at 12 to 21 that ends in 0, and
                                            // the 6-character "\r\nOK\r\n" at 22 to 27.
                                            if (sSerialData.EndsWith("0\r\nOK\r\n") == true)
                                            {
												// sSerialData2 and sSerialData3 look at the text 11
												// and 12 characters in. They check where the "-4" or
												// "-0" that follows the channel index falls, which
												// tells a 1-digit index apart from a 2-digit one.
												sSerialData2 = sSerialData.Remove(0, 11);
												sSerialData3 = sSerialData.Remove(0, 12);
                                                // Each branch expects the dash at a different
                                                // offset: 11 for a 1-digit index and 12 for a
                                                // 2-digit one. The value always starts one place
                                                // after the dash.
                                                if (sSerialData2.StartsWith("-4"))
                                                {
													// 1-digit index. Removing 9 characters and then
													// everything from position 1 on leaves that single
													// character; the Remove(1, 18) assumes a fixed reply
													// length after the index.
													sSerialData4 = sSerialData.Remove (0, 9);
													// After Remove(0, 9), the 28-character layout leaves
													// 19 characters: the index followed by 18 others.
													// Remove(1, 18) then leaves just the index. A
													// shorter reply throws here, and a longer one keeps
													// extra characters.
													sSerialData4 = sSerialData4.Remove (1, 18);
													sCurrentTxFreqIndex = sSerialData4;
													sSerialData = sSerialData.Remove(0, 12);
                                                    // Keeps 10 characters of frequency text. The 6
                                                    // removed characters are assumed to be the trailing
                                                    // "\r\nOK\r\n".
                                                    sSerialData = sSerialData.Remove(10, 6);
                                                    // Example: in the 28-character layout, Remove(0, 12)
                                                    // leaves 16 characters, and Remove(10, 6) drops the
                                                    // last 6 to keep the 10-character value.
                                                    sCurrentTxFreq = sSerialData;
                                                    // In this branch the status label shows the index,
                                                    // while the "-0" branches below show the frequency
                                                    // text.
                                                    sStatus = sCurrentTxFreqIndex;
                                                    labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                                	sSerialData = "";
                                                	Timer2000.Enabled = false;
                                                    // State 16 reads the RX frequency from S132 with the
                                                    // same layout.
                                                    State = 16;
                                                    serialPort1.Write("ATS132?\r\n");
                                                    Timer2000.Interval = 1500;
                                                    Timer2000.Enabled = true;
													textBoxCurrentTxFreq.BeginInvoke(new InvokeDelegate(UpdateCurrentTxFreqText));
												}
                                                else if (sSerialData3.StartsWith("-4"))
                                                {
													sSerialData4 = sSerialData.Remove (0, 9);

													// 2-digit index. Two characters are kept, and the
													// frequency starts one place later, at offset 13.
													sSerialData4 = sSerialData4.Remove(2, 18);
													sCurrentTxFreqIndex = sSerialData4;
													// With a 2-digit index the reply is 29 characters
													// long. The value starts at 13, so Remove(0, 13)
													// leaves the 16 characters of value and
													// "\r\nOK\r\n".
													sSerialData = sSerialData.Remove(0, 13);
                                                    sSerialData = sSerialData.Remove(10, 6);
                                                    sCurrentTxFreq = sSerialData;
                                                    sStatus = sCurrentTxFreqIndex;
                                                    labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                                	sSerialData = "";
                                                	Timer2000.Enabled = false;
                                                    State = 16;
                                                    serialPort1.Write("ATS132?\r\n");
                                                    Timer2000.Interval = 1500;
                                                    Timer2000.Enabled = true;
													textBoxCurrentTxFreq.BeginInvoke(new InvokeDelegate(UpdateCurrentTxFreqText));
												}
                                                else if (sSerialData2.StartsWith("-0"))
                                                {
                                                    // A "-0" at offset 11 marks an 8-character value
                                                    // that starts with 0. The reply is 26 characters,
                                                    // Remove(0, 12) leaves 14, and Remove(8, 6) keeps 8.
                                                    // No index is stored here, so sCurrentTxFreqIndex
                                                    // keeps its earlier value.
                                                    sSerialData = sSerialData.Remove(0, 12);
                                                    sSerialData = sSerialData.Remove(8, 6);
                                                    sCurrentTxFreq = sSerialData;
                                                    sStatus = sCurrentTxFreq;
                                                    labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                                	sSerialData = "";
                                                	Timer2000.Enabled = false;
                                                    State = 16;
                                                    serialPort1.Write("ATS132?\r\n");
                                                    Timer2000.Interval = 1500;
                                                    Timer2000.Enabled = true;
													textBoxCurrentTxFreq.BeginInvoke(new InvokeDelegate(UpdateCurrentTxFreqText));
												}
                                                else if (sSerialData3.StartsWith("-0"))
                                                {
                                                    // Same as the branch above, with the dash one place
                                                    // later at 12, so the value starts at 13.
                                                    sSerialData = sSerialData.Remove(0, 13);
                                                    sSerialData = sSerialData.Remove(8, 6);
                                                    sCurrentTxFreq = sSerialData;
                                                    sStatus = sCurrentTxFreq;
                                                    labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                                	sSerialData = "";
                                                	Timer2000.Enabled = false;
                                                    State = 16;
                                                    serialPort1.Write("ATS132?\r\n");
                                                    Timer2000.Interval = 1500;
                                                    Timer2000.Enabled = true;
													textBoxCurrentTxFreq.BeginInvoke(new InvokeDelegate(UpdateCurrentTxFreqText));
												}
                                            }
                                        }
                                        break;
                                    }
                                // Parses the S132 RX frequency with the same offsets and index
                                // layout as the TX parse in state 15.
                                case 16:
                                    {
                                        // The reply must begin with "ATS132?\r\n". Anything still
                                        // in the buffer ahead of it keeps this handler from
                                        // parsing.
                                        if (sSerialData.StartsWith("ATS132?\r\n") == true)
                                        {
                                            if (sSerialData.EndsWith("0\r\nOK\r\n") == true)
                                            {
												sSerialData2 = sSerialData.Remove(0, 11);
												sSerialData3 = sSerialData.Remove(0, 12);
                                                if (sSerialData2.StartsWith("-4"))
                                                {
													sSerialData4 = sSerialData.Remove (0, 9);

													sSerialData4 = sSerialData4.Remove(1, 18);
													// sCurrentRxFreqIndex takes the 1-digit index, as
													// sCurrentTxFreqIndex does in state 15.
													sCurrentRxFreqIndex = sSerialData4;
													sSerialData = sSerialData.Remove(0, 12);
                                                    sSerialData = sSerialData.Remove(10, 6);
                                                    sCurrentRxFreq = sSerialData;
                                                    // Here the status shows the frequency, not the index
                                                    // as in state 15's matching branch.
                                                    sStatus = sCurrentRxFreq;
                                                    labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                                    sSerialData = "";
                                                    Timer2000.Enabled = false;
                                                    // State 17 reads the network mode from S101.
                                                    State = 17;
                                                    serialPort1.Write("ATS101?\r\n");
                                                    Timer2000.Interval = 1500;
                                                    Timer2000.Enabled = true;
													textBoxCurrentRxFreq.BeginInvoke(new InvokeDelegate(UpdateCurrentRxFreqText));
												}
                                                else if (sSerialData3.StartsWith("-4"))
                                                {
													sSerialData4 = sSerialData.Remove (0, 9);
													sSerialData4 = sSerialData4.Remove(2, 18);
													// 2-digit index, kept as two characters, with the
													// value at offset 13.
													sCurrentRxFreqIndex = sSerialData4;
													sSerialData = sSerialData.Remove(0, 13);
                                                    sSerialData = sSerialData.Remove(10, 6);
                                                    sCurrentRxFreq = sSerialData;
                                                    sStatus = sCurrentRxFreq;
                                                    labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                                    sSerialData = "";
                                                    Timer2000.Enabled = false;
                                                    State = 17;
                                                    serialPort1.Write("ATS101?\r\n");
                                                    Timer2000.Interval = 1500;
                                                    Timer2000.Enabled = true;
													textBoxCurrentRxFreq.BeginInvoke(new InvokeDelegate(UpdateCurrentRxFreqText));
												}
                                                else if (sSerialData2.StartsWith("-0"))
                                                {

                                                    // 8-character value starting with 0, at offset 12.
                                                    // sCurrentRxFreqIndex is left unchanged.
                                                    sSerialData = sSerialData.Remove(0, 12);
                                                    sSerialData = sSerialData.Remove(8, 6);
                                                    sCurrentRxFreq = sSerialData;
                                                    sStatus = sCurrentRxFreq;
                                                    labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                                    sSerialData = "";
                                                    Timer2000.Enabled = false;
                                                    State = 17;
                                                    serialPort1.Write("ATS101?\r\n");
                                                    Timer2000.Interval = 1500;
                                                    Timer2000.Enabled = true;
													textBoxCurrentRxFreq.BeginInvoke(new InvokeDelegate(UpdateCurrentRxFreqText));
												}
                                                else if (sSerialData3.StartsWith("-0"))
                                                {
                                                    // Same as the branch above, with the value at offset
                                                    // 13.
                                                    sSerialData = sSerialData.Remove(0, 13);
                                                    sSerialData = sSerialData.Remove(8, 6);
                                                    sCurrentRxFreq = sSerialData;
                                                    sStatus = sCurrentRxFreq;
                                                    labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                                    sSerialData = "";
                                                    Timer2000.Enabled = false;
                                                    State = 17;
                                                    serialPort1.Write("ATS101?\r\n");
                                                    Timer2000.Interval = 1500;
                                                    Timer2000.Enabled = true;
													textBoxCurrentRxFreq.BeginInvoke(new InvokeDelegate(UpdateCurrentRxFreqText));
												}
                                            }
                                        }
                                        break;
                                    }
                                // Parses S101 (network mode). With the 9-character echo removed,
                                // the first character is the value: 1 means Repeater, 2 means
                                // Base/Rover.
                                case 17:
                                    {
                                        // This handler waits for any reply ending in OK, not for a
                                        // particular digit. Example: "ATS101?\r\n1\r\nOK\r\n"
                                        // loses its 9-character echo to give "1\r\nOK\r\n", and
                                        // Remove(1, 6) then leaves "1".
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = sSerialData.Remove(0, 9);
                                            sSerialData = sSerialData.Remove(1, 6);
                                            // Contains is used on a 1-character string, so this is
                                            // an equality test on that digit. Any other value
                                            // keeps the previous network mode text.
                                            if (sSerialData.Contains("1") == true)
                                            {
                                                sCurrentNetworkMode = "Repeater";
												// Only the Repeater branch queues
												// UpdateEditBaudIndex, which reads the sCurrentBaud
												// set during the probe.
												comboBoxEditBaudRate.BeginInvoke(new InvokeDelegate(UpdateEditBaudIndex));
                                            }
                                            else if (sSerialData.Contains("2") == true)
                                            {
                                                sCurrentNetworkMode = "Base/Rover";

                                            }
										// The network mode text box is refreshed whether or not
										// either branch matched.
										textBoxCurrentNetworkMode.BeginInvoke(new InvokeDelegate(UpdateCurrentNetworkModeText));
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 18;
                                            // State 18 reads TX power from S108.
                                            serialPort1.Write("ATS108?\r\n");
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                        }
                                        break;
                                    }
                                case 18:
                                    {
                                        // Parses S108 (TX power) as the two characters that follow
                                        // the echo.
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            // The reply has to be the 9-character echo, exactly
                                            // two value characters and "\r\nOK\r\n", 17 characters
                                            // in all. Remove(0, 9) cuts that to 8, and Remove(2,
                                            // 6) to the 2-character value.
                                            sSerialData = sSerialData.Remove(0, 9);
                                            sSerialData = sSerialData.Remove(2, 6);
                                            sCurrentTxPower = sSerialData;
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            // The status reads ready here, although the ATP0?,
                                            // ATI7? and ATI3? reads are still to come in states 19
                                            // to 21.
                                            sStatus = "Ready to Configure";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                            State = 19;
                                            // ATP0? brings back the channel table and dealer table
                                            // that state 19 parses.
                                            serialPort1.Write("ATP0?\r\n");
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
											
											// These four updates are queued only now, once the
											// mode from state 14, the network mode from 17 and the
											// power just parsed are all in their fields.
											textBoxCurrentTxPower.BeginInvoke(new InvokeDelegate(UpdateCurrentTxPowerText));
											comboBoxEditMode.BeginInvoke(new InvokeDelegate(UpdateEditModeIndex));
											comboBoxEditTxPower.BeginInvoke(new InvokeDelegate(UpdateEditTxPowerIndex));
											comboBoxEditNetworkMode.BeginInvoke(new InvokeDelegate(UpdateEditNetworkModeIndex));
                                        }
                                        break;
                                    }
                                case 19:
                                    {
										// Parses the ATP0? listing. The frequency table comes
										// first and its length varies, so it is skipped up to the
										// "-\r\n\r\n" marker. Dealer entries follow, stored
										// 1-based in sDealerLineEntry.
										if (sSerialData.Contains("Channel Number") && sSerialData.EndsWith("OK\r\n"))
	                                    {
											// iLength starts as the full buffer length and is
											// updated only inside the scanning loops below. The
											// outer dealer loop tests this same variable.
											int iLength = sSerialData.Length;

											//get rid of channel frequency table of random length
											DealerIndex = 1;
											// The buffer holds at least the "Channel Number" text
											// here, so this first 5-character read cannot run past
											// its end.
											sSerialData2 = sSerialData.Substring(0, 5);
											// Scans forward one character at a time. iLength is
											// refreshed on each pass so that the 5-character
											// Substring cannot run past the end.
											while (String.Compare("-\r\n\r\n", sSerialData2) != 0 && (iLength > 4))
												{
												// One character is removed per pass, so the work
												// grows with the length of the frequency table in
												// front of the marker.
												sSerialData = sSerialData.Remove(0, 1);
												sSerialData2 = sSerialData.Substring(0, 5);
												iLength = sSerialData.Length;
												}
											// Drops the 5-character marker itself, so the dealer
											// entries start at the front of the buffer. Each entry
											// is read as: two characters of channel number, a skip
											// to the next '4', 10 characters of frequency, two
											// spaces plus any further spaces, four characters of
											// bandwidth, and the rest of the line up to its CRLF.
											sSerialData = sSerialData.Remove(0, 5);
											sSerialData2 = sSerialData.Substring(0, 2);


											//get dealer table
											while (iLength > 10)
												{
												// ChannelNumber, ChannelFrequency and ChannelBW pick
												// the column of sDealerLineEntry. Each entry's first
												// two characters are stored as its channel number.
												sDealerLineEntry[DealerIndex, ChannelNumber] = sSerialData.Substring(0, 2);
												sSerialData = sSerialData.Remove(0, 2);
												sSerialData2 = sSerialData.Substring(0, 1);
												// Skips forward to the next '4', the assumed first
												// digit of the entry's frequency.
												while (String.Compare("4", sSerialData2) != 0 && (iLength > 4))
													{
													sSerialData = sSerialData.Remove(0, 1);
													sSerialData2 = sSerialData.Substring(0, 1);
													iLength = sSerialData.Length;
													}
												// An entry is stored only when more than 10
												// characters remain. The tail of the buffer is never
												// parsed as a partial entry.
												if (sSerialData.Length > 10)
													{
													//10 character limitation
													sDealerLineEntry[DealerIndex, ChannelFrequency] = sSerialData.Substring(0, 10);
													sSerialData3 = sDealerLineEntry[DealerIndex, ChannelFrequency];
													//2 white space characters
													sSerialData = sSerialData.Remove(0, 12);
													sSerialData2 = sSerialData.Substring(0, 1);
													//Keep removing white space
													while (String.Compare(" ", sSerialData2) == 0 && (iLength > 4))
														{
														sSerialData = sSerialData.Remove(0, 1);
														sSerialData2 = sSerialData.Substring(0, 1);
														iLength = sSerialData.Length;
														}

													// After the spaces, the next four characters are
													// stored as the entry's bandwidth text.
													sDealerLineEntry[DealerIndex, ChannelBW] = sSerialData.Substring(0, 4);
													sSerialData = sSerialData.Remove(0, 4);
													sSerialData2 = sSerialData.Substring(0, 2);
													// Drops the rest of the line up to and including its
													// CRLF before moving to the next entry.
													while (String.Compare("\r\n", sSerialData2) != 0 && (iLength > 4))
														{
														sSerialData = sSerialData.Remove(0, 1);
														sSerialData2 = sSerialData.Substring(0, 2);
														iLength = sSerialData.Length;
														}
													// Removes the CRLF found by the loop above, so the
													// next pass starts at the first character of the
													// next line's channel number.
													sSerialData = sSerialData.Remove(0, 2);
													// DealerIndex counts the stored rows. It is reset to
													// 1 at the start of each parse, so a later ATP0?
													// listing overwrites rows from an earlier one.
													DealerIndex++;
													}
												}
											// Both frequency combo boxes are refreshed by their
											// delegates after all rows are stored.
											comboBoxEditTxFreq.BeginInvoke(new InvokeDelegate(UpdatecomboBoxEditTxFreq));
											comboBoxEditRxFreq.BeginInvoke(new InvokeDelegate(UpdatecomboBoxEditRxFreq));
											Timer2000.Enabled = false;
											sSerialData = "";
											State = 20;
                                            // State 20 reads the serial number from the ATI7?
                                            // reply.
                                            serialPort1.Write("ATI7?\r\n");
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
										}
					break;
					}
					case 20:
						{
											// ATI7 may end with ERROR or OK, and both are
											// accepted. The serial number is taken as 11
											// characters at offset 12.
											if ((sSerialData.Contains("S/N") == true) && (sSerialData.EndsWith("ERROR\r\n") == true))
											{
											// The serial number is the 11 characters starting at
											// offset 12 of a buffer that begins with the echoed
											// "ATI7?\r\n". A buffer shorter than 23 characters
											// throws, and the reply is tested again after the next
											// line.
											sSerialData2 = sSerialData.Substring(12, 11);
											sSerialNo = sSerialData2;
												// Only the ERROR branch sets the last two digits of
												// the serial number, as characters 9 and 10 of the
												// 11.
												sSerialNoLastTwoDigits = sSerialNo.Substring (9, 2);
											textBoxSerialNo.BeginInvoke(new InvokeDelegate(UpdatetextBoxSerialNo));
											Timer2000.Enabled = false;
											sSerialData = "";
											State = 21;
											// State 21 reads the firmware version from the ATI3?
											// reply.
											serialPort1.Write("ATI3?\r\n");
											Timer2000.Interval = 1500;
											Timer2000.Enabled = true;
											}
											else if ((sSerialData.Contains("S/N") == true) && (sSerialData.EndsWith("OK\r\n") == true))
											{
											sSerialData2 = sSerialData.Substring(12, 11);
											sSerialNo = sSerialData2;
											textBoxSerialNo.BeginInvoke(new InvokeDelegate(UpdatetextBoxSerialNo));
											Timer2000.Enabled = false;
											sSerialData = "";
											State = 21;
											serialPort1.Write("ATI3?\r\n");
											Timer2000.Interval = 1500;
											Timer2000.Enabled = true;
											}
											
										break;
						}
					case 21:
						{
											// Firmware version is read as 8 characters at offset
											// 8, after the echo. State 22 is then left idle.
											if ((sSerialData.Contains("v") == true) && (sSerialData.EndsWith("ERROR\r\n") == true))
											{
										// The version is the 8 characters starting at offset 8 of
										// a buffer that begins with "ATI3?\r\n", so at least 16
										// characters are needed.
										sSerialData2 = sSerialData.Substring(8, 8);
										sFirmwareVersion = sSerialData2;
											textBoxFWVersion.BeginInvoke(new InvokeDelegate(UpdatetextBoxFWVersion));
											Timer2000.Enabled = false;
											sSerialData = "";
											// State 22 has no handling, so the 400 MHz read-back
											// ends here. Timer2000 is still restarted below,
											// although no new command is sent.
											State = 22;
											Timer2000.Interval = 1500;
											Timer2000.Enabled = true;
											}
											else if ((sSerialData.Contains("v") == true) && (sSerialData.EndsWith("OK\r\n") == true))
											{
										sSerialData2 = sSerialData.Substring(8, 8);
										sFirmwareVersion = sSerialData2;
											// The OK branch sends the version to the handler
											// through textBoxSerialNo's BeginInvoke. Only the
											// thread it runs on depends on that control;
											// UpdatetextBoxFWVersion decides which control is
											// changed.
											textBoxSerialNo.BeginInvoke(new InvokeDelegate(UpdatetextBoxFWVersion));
											Timer2000.Enabled = false;
											sSerialData = "";
											State = 22;
											Timer2000.Interval = 1500;
											Timer2000.Enabled = true;
											}
											
											break;
						}

                                // Reads S103 on the 900 MHz radio: 0 is 19200, 1 is 115200, 2 is
                                // 230400. The first two match on the echoed "103?" as well.
                                case 50:
                                    {	
										// As in state 13, this runs for every terminated line
										// while State is 50.
										ButtonConnect.BeginInvoke(new InvokeDelegate(UpdateButtonConnectEnabled));
										// Example: "ATS103?\r\n0\r\nOK\r\n" ends with
										// "103?\r\n0\r\nOK\r\n" and gives 19200.
										if (sSerialData.EndsWith("103?\r\n0\r\nOK\r\n") == true)
										{
										sSerialData = "";
										sStatus = "Retrieving Current Settings...";
										labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
										Timer2000.Enabled = false;
										sRadioLinkRate = "19200";
										// State 51 reads FEC from S158. Together with
										// sRadioLinkRate, it decides the mode in state 52.
										State = 51;
                                        serialPort1.Write("ATS158?\r\n");
                                        Timer2000.Interval = 1500;
                                        Timer2000.Enabled = true;
                                    }
                                        // The "103?" prefix keeps the echoed "ATE1\r\nOK\r\n",
                                        // which also ends in 1 before OK, from passing as a 115200
                                        // reading.
                                        if (sSerialData.EndsWith("103?\r\n1\r\nOK\r\n") == true)
                                        {
										sSerialData = "";
										sStatus = "Retrieving Current Settings...";
										Timer2000.Enabled = false;
										sRadioLinkRate = "115200";
										State = 51;
                                            serialPort1.Write("ATS158?\r\n");
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                        }
                                    // Matches a bare "2" before OK, with no echo check. A reading
                                    // of 2 is rewritten to 1 before the FEC query, as in state 13.
                                    if (sSerialData.EndsWith("2\r\nOK\r\n") == true)
                                        {
										sSerialData = "";
										sStatus = "Retrieving Current Settings...";
										Timer2000.Enabled = false;
										// sRadioLinkRate keeps "230400" even though S103 is set to
										// 1. State 52 has no test for that text, so the mode falls
										// through to its last branch, FAST+R.
										sRadioLinkRate = "230400";
										State = 51;
                                            // The set command's reply, "ATS103=1\r\nOK\r\n" when
                                            // echoed, ends in 1 before OK. State 51's endings are
                                            // 0 and 7, so it waits for the S158 reply that
                                            // follows.
                                            serialPort1.Write("ATS103=1\r\n");
                                            serialPort1.Write("ATS158?\r\n");
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                        }
                                        break;
                                    }
                                // Reads S158 on the 900 MHz radio. 0 means FEC is off and 7 means
                                // it is on. Timer2000 is not restarted in this state, so no
                                // timeout watches the S109 query.
                                case 51:
                                    {
                                        // Example: "ATS158?\r\n0\r\nOK\r\n" is read as FEC off and
                                        // "ATS158?\r\n7\r\nOK\r\n" as on. Any other final digit
                                        // leaves State at 51.
                                        if (sSerialData.EndsWith("0\r\nOK\r\n") == true)
                                        {
                                            sSerialData = "";
											// sSerialData3 collects values in the next states, so
											// it is emptied here before they append to it.
											sSerialData3 = "";
											Timer2000.Enabled = false;
											sRadioFEC = "OFF";
											State = 52;
                                        	// State 52 reads the hop interval from S109.
                                        	serialPort1.Write("ATS109?\r\n");
                                        }
                                        if (sSerialData.EndsWith("7\r\nOK\r\n") == true)
                                        {
                                            sSerialData = "";
											sSerialData3 = "";
											Timer2000.Enabled = false;
											sRadioFEC = "ON";
											State = 52;
											serialPort1.Write("ATS109?\r\n");
									}
                                        break;
                                    }
                                    case 52:
                                    {
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            // The split works on a copy in sSerialData2, and the
                                            // joined text builds up in sSerialData3, which state
                                            // 51 left empty.
                                            sSerialData2 = sSerialData;
                                            // Splitting on the letters of "ATS", "?", "OK" and
                                            // CR/LF, then joining the pieces that are not blank,
                                            // leaves the register number followed by its value.
                                            // For example, "ATS109?\r\n10\r\nOK\r\n" becomes
                                            // "10910". Remove(0, 3) then drops "109" and leaves
                                            // "10".
                                            string[] sSplitString = sSerialData2.Split(new Char[] { 'T', 'K', 'O', '\n', '\r', 'S', '?', 'A' });

                                            //Hop Interval
                                            int iCounter = 0;
                                            // Blank pieces are dropped, but a piece with content
                                            // is appended whole, spaces included.
                                            while (iCounter < sSplitString.Length)
                                            {
                                                string sTheString = sSplitString[iCounter];
                                                if (sTheString.Trim() != "")
                                                {
                                                    sSerialData3 = sSerialData3 + sSplitString[iCounter];
                                                }
                                                iCounter = iCounter + 1;
                                            }
                                            // This assumes the register number has 3 digits. It
                                            // also assumes the value itself has none of the split
                                            // letters; a value such as "N/A" would be broken up.
                                            sSerialData3 = sSerialData3.Remove(0, 3);
                                            sDebug = sSerialData3;
                                            // The hop interval is kept as text, which the mode
                                            // tests below compare with "10" and "13", and as a
                                            // double.
                                            sCurrentHopInterval = sSerialData3;
                                            sSerialData2 = "";
                                            sSerialData3 = "";
											// A value that is not a number throws FormatException
											// here, after sSerialData3 has been cleared.
											// sSerialData is not cleared, so the whole reply is
											// parsed again on the next terminated line.
											CurrentHopInterval = Convert.ToDouble(sCurrentHopInterval);

											// The mode comes from link rate, FEC and hop interval:
											// 19200 with FEC off is SLOW2, 19200 with FEC on is
											// SLOW, and 115200 with interval "10" is FAST and with
											// "13" is FAST+R. Example: 115200 with interval "20"
											// matches none of these and ends in the last branch as
											// FAST+R.
											if (sRadioLinkRate == "19200" && sRadioFEC == "OFF")
                                            {
                                                sEditRadioMode = "SLOW2";
                                                sCurrentMode = "SLOW2";
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
											}
											else if (sRadioLinkRate == "19200" && sRadioFEC == "ON")
											{
												sEditRadioMode = "SLOW";
												sCurrentMode = "SLOW";
												Timer2000.Interval = 1500;
												Timer2000.Enabled = true;
											}
											else if (sRadioLinkRate == "115200" && sCurrentHopInterval == "10")
											{
												sEditRadioMode = "FAST";
												sCurrentMode = "FAST";
												Timer2000.Interval = 1500;
												Timer2000.Enabled = true;
											}
											else if (sRadioLinkRate == "115200" && sCurrentHopInterval == "13")
											{
												sEditRadioMode = "FAST+R";
												sCurrentMode = "FAST+R";
												Timer2000.Interval = 1500;
												Timer2000.Enabled = true;
											}
												else
											{
												// Every other combination, 230400 included, is shown
												// as FAST+R.
												sEditRadioMode = "FAST+R";
												sCurrentMode = "FAST+R";
												Timer2000.Interval = 1500;
												Timer2000.Enabled = true;
											}
											//Hop Interval
											sSerialData = "";
                                            // Timer2000 was just restarted in each mode branch. It
                                            // is stopped here and started again for the S104
                                            // query, so the effective timeout begins from this
                                            // point.
                                            Timer2000.Enabled = false;
                                            State = 53;
                                            // State 53 reads the network address from S104.
                                            serialPort1.Write("ATS104?\r\n");
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                        }

                                        break;
                                    }
                                case 53:
                                    {
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData2 = sSerialData;
                                            string[] sSplitString = sSerialData2.Split(new Char[] { 'T', 'K', 'O', '\n', '\r', 'S', '?', 'A' });
                                            //Network Address
                                            int iCounter = 0;
                                            while (iCounter < sSplitString.Length)
                                            {
                                                string sTheString = sSplitString[iCounter];
                                                if (sTheString.Trim() != "")
                                                {
                                                    sSerialData3 = sSerialData3 + sSplitString[iCounter];
                                                }
                                                iCounter = iCounter + 1;
                                            }
                                            // Removes the 3-digit register number from the joined
                                            // text, leaving the address.
                                            sSerialData3 = sSerialData3.Remove(0, 3);
                                            sDebug = sSerialData3;
                                            // The address is kept in current and edit copies, as
                                            // text and as a number, so editing starts from the
                                            // value read.
                                            sCurrentNetworkAddress = sSerialData3;
                                            sEditNetworkAddress = sSerialData3;
											sSerialData2 = "";
                                            sSerialData3 = "";
                                            // The network address is parsed twice, once as a
                                            // double and once as an int. A value that is not
                                            // numeric throws, and that is not caught here.
                                            CurrentNetworkAddress = Convert.ToDouble(sCurrentNetworkAddress);
                                            EditNetworkAddress = Convert.ToInt32(sEditNetworkAddress);
                                            // Addresses 102 to 201 map to channels 1 to 100 by
                                            // taking away 101; 150, for example, becomes channel
                                            // 49. Any other address shows "N/A" and uses channel 1
                                            // for editing.
                                            if (CurrentNetworkAddress > 101 && CurrentNetworkAddress < 202)
                                            {
                                                CurrentChannel = CurrentNetworkAddress - 101;
                                                sCurrentChannel = Convert.ToString(CurrentChannel);
                                                // EditChannel follows from the integer address in
                                                // the same way, so the current and edit channels
                                                // agree after a read.
                                                EditChannel = EditNetworkAddress - 101;
                                                sEditChannel = Convert.ToString(EditChannel);
                                            }
                                            else
                                            {
                                                // If nothing changes it before then, the EditChannel
                                                // of 1 set here selects the first restriction range
                                                // in state 75 when the mode is FAST+R.
                                                CurrentChannel = 1;
                                                sCurrentChannel = "N/A";
                                                EditChannel = 1;
                                                sEditChannel = "N/A";
                                            }
                                            sDebug = sCurrentChannel;
                                            //Network Address
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 54;
                                            // State 54 reads the network mode from S101.
                                            serialPort1.Write("ATS101?\r\n");
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                        }
                                        break;
                                    }
                                    case 54:
                                    {
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData2 = sSerialData;
                                            string[] sSplitString = sSerialData2.Split(new Char[] { 'T', 'K', 'O', '\n', '\r', 'S', '?', 'A' });
                                            //network mode
                                            int iCounter = 0;
                                            while (iCounter < sSplitString.Length)
                                            {
                                                string sTheString = sSplitString[iCounter];
                                                if (sTheString.Trim() != "")
                                                {
                                                    sSerialData3 = sSerialData3 + sSplitString[iCounter];
                                                }
                                                iCounter = iCounter + 1;
                                            }
                                            // Drops the register number "101", leaving the mode
                                            // digit.
                                            sSerialData3 = sSerialData3.Remove(0, 3);
                                            sDebug = sSerialData3;
                                            // labelDebugValue shows sDebug, which holds the raw
                                            // mode value at this point.
                                            labelDebugValue.BeginInvoke(new InvokeDelegate(UpdateDebugLabel));
											// The current and edit modes start as the same double,
											// and the names below are chosen from it.
											CurrentNetworkMode = Convert.ToDouble (sSerialData3);
                                            EditNetworkMode = Convert.ToDouble(sSerialData3);
                                            sSerialData3 = "";
                                            sSerialData2 = "";
                                            // S101 on the 900 MHz radio: 0 is Base, 1 is Repeater,
                                            // 2 is Rover. Any other value is also shown as Rover.
                                            if (CurrentNetworkMode == 0)
                                            {
                                                sCurrentNetworkMode = "Base";
                                                sEditNetworkMode = "Base";
                                            }
                                            else if (CurrentNetworkMode == 1)
                                            {
                                                sCurrentNetworkMode = "Repeater";
                                                sEditNetworkMode = "Repeater";
                                            }
                                            else if (CurrentNetworkMode == 2)
                                            {
                                                sCurrentNetworkMode = "Rover";
                                                sEditNetworkMode = "Rover";
                                            }
                                            else
                                            {
                                                sCurrentNetworkMode = "Rover";
                                                sEditNetworkMode = "Rover";
                                            }
                                            //Network Mode
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 55;
                                            // State 55 reads the unit address from S105.
                                            serialPort1.Write("ATS105?\r\n");
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                        }
                                        break;
                                    }
                                case 55:
                                    {
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData2 = sSerialData;
                                            string[] sSplitString = sSerialData2.Split(new Char[] { 'T', 'K', 'O', '\n', '\r', 'S', '?', 'A' });
                                            //Unit Address
                                            int iCounter = 0;
                                            while (iCounter < sSplitString.Length)
                                            {
                                                string sTheString = sSplitString[iCounter];
                                                if (sTheString.Trim() != "")
                                                {
                                                    sSerialData3 = sSerialData3 + sSplitString[iCounter];
                                                }
                                                iCounter = iCounter + 1;
                                            }
                                            sSerialData3 = sSerialData3.Remove(0, 3);
                                            sDebug = sSerialData3;
                                            // The unit address is parsed as a double for the range
                                            // tests and as an int for editing. A value with a
                                            // fraction parses as a double but throws
                                            // FormatException in Convert.ToInt32.
                                            CurrentUnitAddress = Convert.ToDouble(sSerialData3);
                                            EditUnitAddress = Convert.ToInt32(sSerialData3);
                                            // S105 unit address: 1 is Base, 2 is the primary
                                            // repeater, 3 to 11 are secondary repeaters, and 12 or
                                            // more are rovers.
                                            if (CurrentUnitAddress == 1)
                                            {
                                                // EditUnitAddress is set again, in each branch, to
                                                // the same whole number.
                                                EditUnitAddress = 1;
                                                sCurrentUnitAddress = "1";
                                                sCurrentUnitAddressType = "Base";
                                                sEditUnitAddress = "1";
                                                sEditUnitAddressType = "Base";
                                            }
                                            else if (CurrentUnitAddress == 2)
                                            {
                                                EditUnitAddress = 2;
                                                sCurrentUnitAddress = sSerialData3;
                                                sCurrentUnitAddressType = "Primary Repeater";
                                                sEditUnitAddress = sSerialData3;
                                                sEditUnitAddressType = "Primary Repeater";
                                            }
                                            else if (CurrentUnitAddress > 2 && CurrentUnitAddress < 12)
                                            {
                                                // Example: an address of 5 falls in 3 to 11, so it
                                                // is typed as a secondary repeater and its text
                                                // stays "5".
                                                EditUnitAddress = Convert.ToInt32(CurrentUnitAddress);
                                                sCurrentUnitAddress = sSerialData3;
                                                sCurrentUnitAddressType = "Secondary Repeater";
                                                sEditUnitAddress = sSerialData3;
                                                sEditUnitAddressType = "Secondary Repeater";
                                            }
                                            else if (CurrentUnitAddress > 11)
                                            {
                                                // For rovers only the type names are set, and
                                                // sCurrentUnitAddress and sEditUnitAddress keep
                                                // whatever text they held. An address below 1
                                                // matches no branch, and all four names keep their
                                                // earlier values.
                                                EditUnitAddress = Convert.ToInt32(CurrentUnitAddress);
                                                sCurrentUnitAddressType = "Rover";
                                                sEditUnitAddressType = "Rover";

                                            }
                                            sSerialData3 = "";
                                            sSerialData2 = "";
                                            sDebug = sCurrentUnitAddressType;
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 56;
                                            // State 56 reads TX power from S108.
                                            serialPort1.Write("ATS108?\r\n");
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                        }
                                        break;
                                    }
                                case 56:
                                    {
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData2 = sSerialData;
                                            string[] sSplitString = sSerialData2.Split(new Char[] { 'T', 'K', 'O', '\n', '\r', 'S', '?', 'A' });
                                            //tx power
                                            int iCounter = 0;
                                            while (iCounter < sSplitString.Length)
                                            {
                                                string sTheString = sSplitString[iCounter];
                                                if (sTheString.Trim() != "")
                                                {
                                                    sSerialData3 = sSerialData3 + sSplitString[iCounter];
                                                }
                                                iCounter = iCounter + 1;
                                            }
                                            // Drops the register number "108", leaving the power
                                            // value.
                                            sSerialData3 = sSerialData3.Remove(0, 3);
                                            sDebug = sSerialData3;
                                            // The 900 MHz power has its own fields, separate from
                                            // the sCurrentTxPower used for the 400 MHz radio, each
                                            // kept as a current and an edit copy in text and as a
                                            // double.
                                            sCurrentTxPower900 = sSerialData3;
											CurrentTxPower900 = Convert.ToDouble (sSerialData3);
            			                    sEditTxPower900 = sSerialData3;
											EditTxPower900 = Convert.ToDouble(sSerialData3);
											sSerialData3 = "";
                                            sSerialData2 = "";
                                            sDebug = sCurrentTxPower900;
                                            //Tx Power
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 57;
                                            // State 57 reads roaming from S118.
                                            serialPort1.Write("ATS118?\r\n");
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                        }
                                        break;
                                    }
                                case 57:
                                    {
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData2 = sSerialData;
                                            string[] sSplitString = sSerialData2.Split(new Char[] { 'T', 'K', 'O', '\n', '\r', 'S', '?', 'A' });
                                            //Roaming
                                            int iCounter = 0;
                                            while (iCounter < sSplitString.Length)
                                            {
                                                string sTheString = sSplitString[iCounter];
                                                if (sTheString.Trim() != "")
                                                {
                                                    sSerialData3 = sSerialData3 + sSplitString[iCounter];
                                                }
                                                iCounter = iCounter + 1;
                                            }
                                            // Drops the register number "118", leaving the roaming
                                            // value.
                                            sSerialData3 = sSerialData3.Remove(0, 3);
                                            sDebug = sSerialData3;
                                            sCurrentRoaming = sSerialData3;
                                            CurrentRoaming = Convert.ToDouble(sSerialData3);
                                            sEditRoaming = sSerialData3;
                                            // As in state 55, Convert.ToInt32 needs a whole number
                                            // here.
                                            EditRoaming = Convert.ToInt32(sSerialData3);
                                            // S118 roaming: 1 and 2 are given names. Other values
                                            // keep the raw number text.
                                            if (CurrentRoaming == 1)
                                            {
                                                sCurrentRoaming = "Primary Repeater";
                                                sEditRoaming = "Primary Repeater";
                                            }
                                            else if (CurrentRoaming == 2)
                                            {
                                                sCurrentRoaming = "Secondary Repeater";
                                                sEditRoaming = "Secondary Repeater";
                                            }
                                            sSerialData3 = "";
                                            sSerialData2 = "";
                                            sDebug = sCurrentRoaming;
                                            //Roaming
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            // The status reads ready before the serial number and
                                            // firmware reads in states 58 and 59.
                                            sStatus = "Ready to Configure.";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                            State = 58;
                                            serialPort1.Write("ATI7?\r\n");
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                            // These five text boxes are refreshed only now, once
                                            // every value from states 50 to 57 is stored.
                                            textBoxCurrentMode.BeginInvoke(new InvokeDelegate(UpdateCurrentMode900Text));
											textBoxCurrentNetworkMode.BeginInvoke(new InvokeDelegate(UpdateCurrentNetworkMode900Text));
											textBoxCurrentTxPower900.BeginInvoke(new InvokeDelegate(UpdateCurrentTxPower900Text));
											textBoxCurrentChannel.BeginInvoke(new InvokeDelegate(UpdateCurrentChannelText));
											textBoxCurrentUnitID.BeginInvoke(new InvokeDelegate(UpdateCurrentUnitIDText));
										}
                                        break;
                                    }
                                case 58:
                                            {
											if ((sSerialData.Contains("S/N") == true) && (sSerialData.EndsWith("ERROR\r\n") == true))
											{
											// Same serial-number parse as state 20, but
											// sSerialNoLastTwoDigits is not set here.
											sSerialData2 = sSerialData.Substring(12, 11);
											sSerialNo = sSerialData2;
											textBoxSerialNo.BeginInvoke(new InvokeDelegate(UpdatetextBoxSerialNo));
											Timer2000.Enabled = false;
											sSerialData = "";
											// State 59 reads the firmware version.
											State = 59;
											serialPort1.Write("ATI3?\r\n");
											Timer2000.Interval = 1500;
											Timer2000.Enabled = true;
											}
											else if ((sSerialData.Contains("S/N") == true) && (sSerialData.EndsWith("OK\r\n") == true))
											{
											sSerialData2 = sSerialData.Substring(12, 11);
											sSerialNo = sSerialData2;
											textBoxSerialNo.BeginInvoke(new InvokeDelegate(UpdatetextBoxSerialNo));
											Timer2000.Enabled = false;
											sSerialData = "";
											State = 59;
											serialPort1.Write("ATI3?\r\n");
											Timer2000.Interval = 1500;
											Timer2000.Enabled = true;
											}
											
											break;
                                            }
                                case 59:
                                        {
											if ((sSerialData.Contains("v") == true) && (sSerialData.EndsWith("ERROR\r\n") == true))
											{
											// Same firmware parse as state 21.
											sSerialData2 = sSerialData.Substring(8, 8);
											sFirmwareVersion = sSerialData2;
											textBoxFWVersion.BeginInvoke(new InvokeDelegate(UpdatetextBoxFWVersion));
											Timer2000.Enabled = false;
											sSerialData = "";
											// Both read-back chains end in the idle state 22.
											State = 22;
											Timer2000.Interval = 1500;
											Timer2000.Enabled = true;
											}
											else if ((sSerialData.Contains("v") == true) && (sSerialData.EndsWith("OK\r\n") == true))
											{
											sSerialData2 = sSerialData.Substring(8, 8);
											sFirmwareVersion = sSerialData2;
											textBoxSerialNo.BeginInvoke(new InvokeDelegate(UpdatetextBoxFWVersion));
											Timer2000.Enabled = false;
											sSerialData = "";
											State = 22;
											Timer2000.Interval = 1500;
											Timer2000.Enabled = true;
											}
											
											break;
                                        }
                               // States 60 to 73 write the settings one register at a time. Each
                               // command string, prepared elsewhere, is sent only after the
                               // previous command's OK, because the radio handles one command at a
                               // time.
                               case 60:
                                    {//Operating Mode
                                        // State 60 is never set in this method. The OK that first
                                        // completes it belongs to the command that was written
                                        // when State was set to 60 elsewhere.
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 61;
                                            // The sATS command strings are written exactly as
                                            // given, with nothing appended. They go out in the
                                            // order S101, S102, S103, S104, S105, S108, S109,
                                            // S112, S113, S118, S140, S141, S158 and S248.
                                            serialPort1.Write(sATS101);
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                            // The status names the setting just sent, so while the
                                            // radio answers, the label shows which step the chain
                                            // is on.
                                            sStatus = "Configuring Operating Mode";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 61:
                                    {//Baud Rate
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
											Timer2000.Enabled = false;
											State = 62;
                                            // Each state from here to 73 repeats this shape: wait
                                            // for OK, clear the buffer, write the next command,
                                            // restart the 1.5 s timeout and update the status.
                                            serialPort1.Write(sATS102);
											Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                            sStatus = "Configuring Baud Rate";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 62:
                                    {//Wireless Link Rate
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 63;
                                            serialPort1.Write(sATS103);
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                            sStatus = "Configuring Wireless Link Rate";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 63:
                                    {
                                          //Network Address
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 64;
                                            // Network address, the register that state 53 reads
                                            // back as S104.
                                            serialPort1.Write(sATS104);
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                            sStatus = "Configuring Network Address";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 64:
                                    {
                                        //Unit Address
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 65;
                                            // Unit address, read back in state 55 as S105.
                                            serialPort1.Write(sATS105);
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                            sStatus = "Configuring Unit Address";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 65:
                                    {
                                        //Tx Power
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 66;
                                            // TX power, read back in state 56 as S108.
                                            serialPort1.Write(sATS108);
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                            sStatus = "Configuring Tx Power";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 66:
                                    {	//S109
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 67;
                                            // Hop interval, read back in state 52 as S109.
                                            serialPort1.Write(sATS109);
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                            sStatus = "Configuring Hop Interval";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 67:
                                    {	//S112
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 68;
                                            serialPort1.Write(sATS112);
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                            sStatus = "Configuring Max Packet Size";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 68:
                                    {	//S113
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 69;
                                            serialPort1.Write(sATS113);
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                            sStatus = "Configuring Packet Retransmissions";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 69:
                                    {	//S118
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 70;
                                            // Roaming, read back in state 57 as S118.
                                            serialPort1.Write(sATS118);
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                            sStatus = "Configuring Roaming";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 70:
                                    {	//S140
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 71;
                                            serialPort1.Write(sATS140);
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                            sStatus = "Configuring Destination Address";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 71:
                                    {
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 72;
                                            serialPort1.Write(sATS141);
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                            sStatus = "Configuring Repeaters YN";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 72:
                                    {	//S158
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            State = 73;
                                            // FEC, read back in state 51 as S158.
                                            serialPort1.Write(sATS158);
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                            sStatus = "Configuring FEC";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 73:
                                    {	//S248
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            // State 74 waits for the reply to the S248 write
                                            // before the frequency restriction steps begin.
                                            State = 74;
                                            serialPort1.Write(sATS248);
											Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                            sStatus = "Configuring Sync Timeout";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 74:
                                    {
										if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
											Timer2000.Enabled = false;
											State = 75;
												// AT&H0 opens the frequency restriction editor. Each
												// of entries 1 to 11 is cleared to four zero
												// frequencies, and ESC leaves each entry.
												serialPort1.Write("AT&H0" + "\r");
											// These blocking sleeps run on the serial event
											// thread, about 1 s plus 11 × 3.6 s. While they run,
											// no replies are processed, and the radio's output
											// waits in the port buffer.
											Thread.Sleep(1000);
											// Entries 1 to 11 are handled in turn. For each one,
											// the entry number selects it and four "000.000"
											// values follow.
											for (int k = 1; k <= 11; k++)
												{
													serialPort1.Write(Convert.ToString(k) + "\r");
												serialPort1.Write("000.000\r");
												Thread.Sleep(200);
												serialPort1.Write("000.000\r");
												Thread.Sleep(200);
												serialPort1.Write("000.000\r");
												Thread.Sleep(200);
												serialPort1.Write("000.000\r");
												// ESC is written as the single character 27.
												serialPort1.Write(((char)27).ToString());
												Thread.Sleep(3000);
												}
										// The buffer was already emptied above, and nothing is
										// read during the sleeps, so it is still empty here. The
										// replies to the clear sequence wait in the port buffer.
										// The drain loop reads them after this case returns, by
										// which time State is already 75.
										sSerialData = "";
										// A second ESC, after the last entry's own ESC, ends the
										// editing sequence.
										serialPort1.Write(((char)27).ToString());
		                                // The 30 s timeout covers the clear sequence. Its replies
		                                // build up until an OK ends the buffer.
		                                Timer2000.Interval = 30000;
		                                Timer2000.Enabled = true;
		                                sStatus = "Clearing frequency restrictions. PLEASE WAIT...this may take up to a minute";
		                                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                // Writes restrictions for FAST+R only. Channels 1 to 33 allow
                                // 902.4–913.5, channels 34 to 66 allow 902.4–907.7 and
                                // 922.4–927.6, and channels 67 and up allow 916.7–927.6. Other
                                // modes only send ESC for each entry.
                                case 75:
                                    {//AT&W
                                        // Any reply ending in OK starts the write. The clear
                                        // sequence's output arrives in this state and has to end
                                        // in OK for the chain to go on.
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
											Timer2000.Enabled = false;
											// State 76 is set before the sleeps below. Replies
											// that arrive meanwhile are read by the drain loop
											// after this call's handler returns, and state 76 then
											// tests them.
											State = 76;
											serialPort1.Write("AT&H0" + "\r");
											for (int k = 1; k <= 11; k++)
												{
												// The 3 s pause comes before each entry, 33 s in
												// all. The 30 s timeout below starts only after the
												// whole sequence is written.
												Thread.Sleep(3000);
												if (sEditRadioMode == "FAST+R")
													{
													// Example: EditChannel 49, from a network address of
													// 150, is above 33 and below 67, so each entry gets
													// the two ranges written in the second branch.
													if (EditChannel < 34)
														{
														serialPort1.Write(Convert.ToString(k) + "\r");
														serialPort1.Write("902.400\r913.500\r");
														serialPort1.Write(((char)27).ToString());
														}
													else if (EditChannel > 33 && EditChannel < 67)
														{
														// In these two branches the entry number and its CR
														// are sent in separate writes, where the first
														// branch sends them in one. The radio receives the
														// same bytes either way.
														serialPort1.Write(Convert.ToString(k));
														serialPort1.Write("\r902.400\r907.700\r");
														serialPort1.Write("922.400\r927.600\r");
														serialPort1.Write(((char)27).ToString());
														}
													else if (EditChannel > 66)
														{
														serialPort1.Write(Convert.ToString(k));
														serialPort1.Write("\r916.700\r927.600\r");
														serialPort1.Write(((char)27).ToString());
														}
													}
												else
													{
													// For any other mode no entry number or range is
													// written, only one ESC per pass, so nothing further
													// is written into the entries after state 74's
													// zeroes.
													serialPort1.Write(((char)27).ToString());
													}
											}
										serialPort1.Write(((char)27).ToString());
		                                // AT&W is sent here and again in state 76, so settings are
		                                // stored after the restrictions are written as well.
		                                serialPort1.Write("AT&W\r\n");
		                                Timer2000.Interval = 30000;
		                                Timer2000.Enabled = true;
		                                sStatus = "Configuring frequency restrictions. PLEASE WAIT...this may take up to a minute";
		                                labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 76:
                                    {//AT&W
                                        if (sSerialData.EndsWith("OK\r\n") == true)
                                        {
                                            sSerialData = "";
                                            Timer2000.Enabled = false;
                                            // State 80 waits for the echoed AT&W and its OK.
                                            State = 80;
                                            serialPort1.Write("AT&W\r\n");
                                            // This step waits 2.5 s rather than the usual 1.5 s.
                                            Timer2000.Interval = 2500;
                                            Timer2000.Enabled = true;
                                            sStatus = "Writing to Memory";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                        }
                                        break;
                                    }
                                case 80://900mhz done
                                    {
                                        // Contains is used in place of EndsWith, because output
                                        // from the earlier AT&W may still be in the buffer.
                                        // Afterwards the read-back restarts with AT&V so that the
                                        // new values are shown.
                                        if (sSerialData.Contains("AT&W\r\nOK\r\n") == true)
                                        {
                                            sStatus = "Configuration Complete";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                            // From state 11 the chain runs again through state 50
                                            // onward for a 900 MHz listing, refilling every
                                            // current field.
                                            State = 11;
                                            serialPort1.Write("AT&V\r\n");
                                            // The buffer is cleared after the write. The AT&V
                                            // listing cannot have been read yet, because the drain
                                            // loop reads it only after this handler returns.
                                            sSerialData = "";
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
											// UpdateConfigEnable900 is invoked through
											// buttonConfigure here, where state 11 uses
											// buttonConfigure900. Only the thread the delegate
											// runs on comes from the control.
											buttonConfigure.BeginInvoke(new InvokeDelegate(UpdateConfigEnable900));
											}
                                        break;
                                    }
                                // Spectrum scan. The echoed "ATN1" line is thrown away. Each "*"
                                // result line carries a 4-character dBm value at offset 8, and the
                                // peak is kept.
                                case 200://-----------------spectrum analyzer
										{
										// The echoed command line is matched by "ATN1" and dropped
										// whole, so it never counts as a result line.
										if (sSerialData.Contains("ATN1") && sSerialData.EndsWith("\r\n"))
											{
											sSerialData = "";
											}
                                    else if (sSerialData.Contains("*") && sSerialData.EndsWith("\r\n"))
                                    {
										// A result line needs at least 12 characters, and the four
										// at offset 8 must parse as an integer. Otherwise the
										// outer catch ends the call with the line still in the
										// buffer.
										sSerialData2 = sSerialData.Substring(8, 4);
										// The countdown display is refreshed for every result
										// line.
										textBoxScanResult.BeginInvoke(new InvokeDelegate(UpdatetextBoxScanCountdown));
										// The peak only ever rises, and it is not reset here when
										// a group finishes. That reset has to happen where the
										// scan starts.
										if (Convert.ToInt32(sSerialData2) > SpectrumAnalyzerPeak)
											{
											// Example: with a stored peak of 3, a line reading 5
											// raises the peak to 5, and a later 4 leaves it at 5.
											SpectrumAnalyzerPeak = Convert.ToInt32(sSerialData2);
											}
										// Counts lines from 1 to 11, so a result is reported on
										// every 11th line, one for each channel's 11 steps.
										if (SpectrumAnalyzerCount == 11)
											{
											SpectrumAnalyzerCount = 0;
											// A single-channel scan reports the peak as text in
											// textBoxScanResult. A multi-channel scan hands it to
											// UpdateScanResultBar through listBoxChannels.
											if (NumScanChannels == 1)
												{
													// For a peak of 5 this text is "5 dBm".
													sSpectrumAnalyzerPeak = Convert.ToString(SpectrumAnalyzerPeak) + " dBm";
													textBoxScanResult.BeginInvoke(new InvokeDelegate(UpdatetextBoxScanResult));
												}
											else if (NumScanChannels > 1)
												{
												listBoxChannels.BeginInvoke(new InvokeDelegate(UpdateScanResultBar));

												}
											}
										sSerialData = "";
										sSerialData3 = "";
                                        // The count rises after the test, so the line that finds
                                        // 11 resets it to 0 and then leaves it at 1.
                                        SpectrumAnalyzerCount++;
                                    }
                                            else if (sSerialData.EndsWith("OK\r\n"))
                                            {
											// After OK, the next multi-channel sweep is started
											// while ChannelScanIndex is still within
											// NumScanChannels. The range and index are moved on
											// elsewhere.
											if (NumScanChannels > 1 && ChannelScanIndex <= NumScanChannels)
												{
												// The next sweep uses the range text in sScanStart
												// and sScanStop, with the last two fields fixed at 1
												// and 1000.
												serialPort1.Write("ATN1 " + sScanStart + " " + sScanStop + " 1 1000\r\n");
												// UpdatecomboBoxChannelScanIndex runs on the combo
												// box's thread each time a new sweep is sent.
												comboBoxChannelScan.BeginInvoke(new InvokeDelegate(UpdatecomboBoxChannelScanIndex));
												}
											sSerialData = "";
											sSerialData3 = "";
                                                Timer2000.Enabled = false;
                                                // sStatus changes here, but no label update is
                                                // queued. The text appears the next time the status
                                                // label is refreshed.
                                                sStatus = "ready to scan";
                                                
                                                Timer2000.Interval = 1500;
                                                Timer2000.Enabled = true;
                                            }
                                            break;
										}
								// Reads RSSI. The "NO CARRIER" reply to a previous step starts the
								// query: S224 on the 400 MHz radio and S123 on the 900 MHz radio.
								case 201://----------Read RSSI
									{
									// The "NO CARRIER" reply only triggers the query. Its buffer
									// is cleared, and the register reply is handled on a later
									// pass by the branches below.
									if (sSerialData.Contains ("CARRIER") && sSerialData.EndsWith("OK\r\n"))
										{
										// Both 400 MHz type strings, the one from state 11 and the
										// one from the relay path, select S224.
										if (sRadioType == "400 MHz" || sRadioType == "400 MHz A32x")
											{
											serialPort1.Write("ATS224?\r\n");
											sSerialData = "";
											sSerialData3 = "";
											// timerRSSI is stopped while the query is out. This
											// method never starts it again.
											timerRSSI.Enabled = false;
											}
										else if (sRadioType == "900 MHz")
											{
											serialPort1.Write("ATS123?\r\n");
											sSerialData = "";
											sSerialData3 = "";
											timerRSSI.Enabled = false;
											}
										}
									else if (sSerialData.Contains("ATS224") && sSerialData.EndsWith("OK\r\n"))
										{
										// Works on a copy, and builds the joined text in
										// sSerialData3, which the trigger branch emptied.
										sSerialData2 = sSerialData;
										char[] cSplitCharacters = new Char[] { 'T', 'K', 'O', '\n', '\r', 'S', '?', 'A' };
										string[] sSplitString = sSerialData2.Split(cSplitCharacters);
										int iCounter = 0;
										while (iCounter < sSplitString.Length)
											{
											string sCurrentString = sSplitString[iCounter];
											if (sCurrentString.Trim() != "")
												{
												sSerialData3 = sSerialData3 + sSplitString[iCounter];
												}
											iCounter = iCounter + 1;
											}
										// Drops the register number "224", leaving the signal
										// value or, when there is none, "N/".
										sSerialData3 = sSerialData3.Remove(0, 3);

										// After the split, "N/A" shrinks to "N/", because 'A' is a
										// separator. No signal is then shown as -120 dBm.
										if (sSerialData3 == "N/")
											{
											sRSSI = "-120 dBm";
											sSerialData3 = "";
											sSerialData = "";
											textBoxRSSIStatus.BeginInvoke(new InvokeDelegate(UpdatetextBoxRSSIStatus));
											}
										else
											{
											// Any other value is shown as received, with " dBm"
											// added.
											sRSSI = sSerialData3 + " dBm";
											sSerialData3 = "";
											sSerialData = "";
											textBoxRSSIStatus.BeginInvoke(new InvokeDelegate(UpdatetextBoxRSSIStatus));
											}
										}
									else if (sSerialData.Contains("ATS123") && sSerialData.EndsWith("OK\r\n"))
										{
										sSerialData2 = sSerialData;
										char[] cSplitCharacters = new Char[]{'T', 'K', 'O', '\n', '\r', 'S', '?', 'A'};
										string[] sSplitString = sSerialData2.Split (cSplitCharacters);

										int iCounter = 0;
										while (iCounter < sSplitString.Length)
											{
											string sCurrentString = sSplitString [iCounter];
											if (sCurrentString.Trim() != "")
												{
												sSerialData3 = sSerialData3 + sSplitString[iCounter];
												}

											iCounter++;
											}
										// Drops the register number "123", leaving the signal
										// value.
										sSerialData3 = sSerialData3.Remove (0, 3);

										// This compares against "N/". With the same split as for
										// S224, "N/A" becomes "N/" here as well, as long as the
										// 3-digit register prefix was removed correctly.
										if (sSerialData3 == "N/")
											{
											sRSSI = "-120 dBm";
											sSerialData3 = "";
											sSerialData = "";
											textBoxRSSIStatus.BeginInvoke(new InvokeDelegate(UpdatetextBoxRSSIStatus));
											}
										else
											{
											sRSSI = sSerialData3 + " dBm";
											sSerialData3 = "";
											sSerialData = "";
											textBoxRSSIStatus.BeginInvoke(new InvokeDelegate(UpdatetextBoxRSSIStatus));
											}
										}
										break;
									}
								// Channel loading. The echo of the ATP0= entry command triggers
								// the dealer password, and the "Channel" prompt moves on to state
								// 203.
								case 202://-----Calibration
										{
										// The echoed "ATP0=" line, with its CRLF, starts the next
										// step. It may sit anywhere in the buffer.
										if (sSerialData.Contains("ATP0=\r\n"))
											{
											sSerialData = "";
											// The text is written as given, with no line ending
											// added.
											serialPort1.Write("deal%er");
											Timer2000.Enabled = false;
											State = 203;
											Timer2000.Interval = 1500;
											Timer2000.Enabled = true;
											}
										break;
										}
								case 203://-----Calibration
										{
										// Any buffer holding "Channel" moves the chain on,
										// whatever follows it.
										if (sSerialData.Contains("Channel"))
											{
											State = 204;
											sSerialData = "";
											// Clears table slots 0 to 63 before writing the chosen
											// region. Each entry is written as index, frequency in
											// Hz, and two fields that are both 2.
											for (int k = 0; k < 64; k++)
												{
												// Example: for k = 3 the write is "3\r0\r0\r0\r",
												// that is the slot number followed by three zero
												// fields, each closed by a CR.
												serialPort1.Write(Convert.ToString(k) + "\r0\r0\r0\r");
													}
												// sChannelList is compared with the exact list
												// names. The US list fills slots 0 to 12 and the
												// Canadian list slots 0 to 19. Nothing more is
												// written to the higher slots after the zeroes
												// above.
												if (sChannelList == "US Channels")
													{
													serialPort1.Write("0\r461025000\r2\r2\r");
													serialPort1.Write("1\r461075000\r2\r2\r");
													serialPort1.Write("2\r461100000\r2\r2\r");
													serialPort1.Write("3\r462125000\r2\r2\r");
													serialPort1.Write("4\r462375000\r2\r2\r");
													serialPort1.Write("5\r462400000\r2\r2\r");
													serialPort1.Write("6\r464500000\r2\r2\r");
													serialPort1.Write("7\r464550000\r2\r2\r");
													serialPort1.Write("8\r464600000\r2\r2\r");
													serialPort1.Write("9\r464625000\r2\r2\r");
													serialPort1.Write("10\r464650000\r2\r2\r");
													serialPort1.Write("11\r464725000\r2\r2\r");
													serialPort1.Write("12\r464750000\r2\r2\r");
													}
												else if(sChannelList == "Canadian Channels")
													{
													serialPort1.Write("0\r440287500\r2\r2\r");
													serialPort1.Write("1\r440312500\r2\r2\r");
													serialPort1.Write("2\r440337500\r2\r2\r");
													serialPort1.Write("3\r440350000\r2\r2\r");
													serialPort1.Write("4\r440375000\r2\r2\r");
													serialPort1.Write("5\r440400000\r2\r2\r");
													serialPort1.Write("6\r440425000\r2\r2\r");
													serialPort1.Write("7\r440450000\r2\r2\r");
													serialPort1.Write("8\r440475000\r2\r2\r");
													serialPort1.Write("9\r440500000\r2\r2\r");
													serialPort1.Write("10\r445287500\r2\r2\r");
													serialPort1.Write("11\r445312500\r2\r2\r");
													serialPort1.Write("12\r445337500\r2\r2\r");
													serialPort1.Write("13\r445350000\r2\r2\r");
													serialPort1.Write("14\r445375000\r2\r2\r");
													serialPort1.Write("15\r445400000\r2\r2\r");
													serialPort1.Write("16\r445425000\r2\r2\r");
													serialPort1.Write("17\r445450000\r2\r2\r");
													serialPort1.Write("18\r445475000\r2\r2\r");
													serialPort1.Write("19\r445500000\r2\r2\r");
													}
											// ESC leaves the table editor and AT&W stores it. If
											// sChannelList matches neither region, only the
											// cleared table is saved.
											serialPort1.Write(((char)27).ToString());
											serialPort1.Write("AT&W" + "\r\n");
											// sRSSI is set to the name of the channel list. This
											// changes what the RSSI display shows the next time it
											// is refreshed.
											sRSSI = sChannelList;
											sChannelLoadStatus = "LOADING....Please Wait";
											labelChannelLoadStatus.BeginInvoke(new InvokeDelegate(UpdatelabelChannelLoadStatus));
											// State is set to 204 again, as at the top of this
											// branch. All the table writes above go out in this
											// one call, without waiting for any prompt between
											// entries.
											State = 204;
											Timer2000.Interval = 1500;
											Timer2000.Enabled = true;
											}
										break;
										}
								case 204://-----Calibration
										{
										// Contains is used rather than EndsWith, so any OK in the
										// buffer, whether from AT&W or from an earlier table step,
										// ends the wait.
										if (sSerialData.Contains("OK"))
											{
											// No case handles 205, so later replies build up until
											// State is changed outside this method.
											State = 205;
											sSerialData = "";
											sChannelLoadStatus = "Channels loaded successfully";
											labelChannelLoadStatus.BeginInvoke(new InvokeDelegate(UpdatelabelChannelLoadStatus));
											Timer2000.Interval = 1500;
											Timer2000.Enabled = true;
											}
										break;
										}
								// States 400 to 403 query the 400 MHz radio through the receiver's
								// relay commands ($JRELAY to PORTC): mode, then power, then
								// frequency. After that it switches to passthrough and connects,
								// and the AT read-back follows.
								case 400:
									{
									// State 400 does not restart Timer2000. The timeout started in
									// the state that came before it keeps running while this step
									// waits.
									if (sSerialData.Contains ("MODE") == true && sSerialData.EndsWith ("\r\n")) 
										{
										// State is moved on first. The rest of this block only
										// uses the buffer already received.
										State = 401;
										sStatus = "Radio is 400 MHz";
										sRadioType = "400 MHz A32x";
										// As states 13 and 50 do for the AT radios, the found
										// radio makes DISCONNECT usable again.
										ButtonConnect.BeginInvoke(new InvokeDelegate(UpdateButtonConnectEnabled));
										labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
										textBoxCurrentRadioType.BeginInvoke(new InvokeDelegate(UpdateRadioType));
										labelCurrentTxFreq.BeginInvoke(new InvokeDelegate(UpdateCurrentRadioTypeIs400));
											// The mode names are tested in the order PC1, PC3,
											// HGPS, and the first one found wins. If none is
											// found, the mode fields keep their earlier text.
											if (sSerialData.Contains("PC1"))
												{
												sEditRadioMode = "PC1";
										sCurrentMode = "PC1";
										}
										else if (sSerialData.Contains("PC3"))
											{
											sEditRadioMode = "PC3";
										sCurrentMode = "PC3";
										}
											else if (sSerialData.Contains("HGPS"))
												{
												sEditRadioMode = "HGPS";
										sCurrentMode = "HGPS";
										}
										sSerialData = "";
											// The relay path does not query the network mode. It
											// is always shown as Base/Rover.
											sCurrentNetworkMode = "Base/Rover";
											textBoxCurrentMode.BeginInvoke(new InvokeDelegate(UpdateCurrentModeText));
										// The POWER query goes out after the buffer is cleared, so
										// state 401 sees only what arrives after it.
										serialPort1.Write("$JRELAY,PORTC,$JRADIO,POWER\r\n");
										sSerialData = "";
										sStatus = "Querying Tx Power";
										labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
										}
									break;
									}
								case 401:
										{
										if (sSerialData.Contains ("POWER") == true && sSerialData.EndsWith ("\r\n")) 
											{
											State = 402;
											// The relay POWER reply is read as 2 characters at a
											// fixed offset of 20.
											sSerialData = sSerialData.Substring(20, 2);
											// sCurrentTxPower is the same field that state 18
											// fills for the AT route, so one text box shows the
											// power from either route.
											sCurrentTxPower = sSerialData;
											sSerialData = "";
											textBoxCurrentTxPower.BeginInvoke(new InvokeDelegate(UpdateCurrentTxPowerText));
											serialPort1.Write("$JRELAY,PORTC,$JRADIO,FREQUENCY\r\n");
											Timer2000.Interval = 1500;
											// Unlike state 400, this step restarts the 1.5 s
											// timeout, here for the FREQUENCY query.
											Timer2000.Enabled = true;
											sStatus = "Checking Radio Frequency";
											labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
											}
										break;
										}
								case 402:
										{
										if (sSerialData.Contains ("FREQUENCY") == true && sSerialData.EndsWith ("\r\n")) 
											{
											State = 403;
											// The relay FREQUENCY reply is read as 10 characters
											// at a fixed offset of 24. The same value is used for
											// both TX and RX.
											sSerialData = sSerialData.Substring(24, 10);
											sCurrentTxFreq = sSerialData;
											sCurrentRxFreq = sSerialData;
											sSerialData = "";
											textBoxCurrentTxFreq.BeginInvoke(new InvokeDelegate(UpdateCurrentTxFreqText));
											textBoxCurrentRxFreq.BeginInvoke(new InvokeDelegate(UpdateCurrentRxFreqText));
											// With mode, power and frequency stored, the display
											// and the edit selections are refreshed together, as
											// state 18 does for the AT route.
											textBoxCurrentNetworkMode.BeginInvoke(new InvokeDelegate(UpdateCurrentNetworkModeText));
											comboBoxEditMode.BeginInvoke(new InvokeDelegate(UpdateEditModeIndex));
											comboBoxEditTxPower.BeginInvoke(new InvokeDelegate(UpdateEditTxPowerIndex));
											comboBoxEditNetworkMode.BeginInvoke(new InvokeDelegate(UpdateEditNetworkModeIndex));
											buttonConfigure.BeginInvoke(new InvokeDelegate(UpdateConfigEnable));
											// State 403 waits for the reply to this passthrough
											// command.
											serialPort1.Write("$JRELAY,PORTC,$JRADIO,PASSTHROUGH,1\r\n");
											// Timer2000 is switched off before the interval is
											// set, so the 1.5 s count starts from this write.
											Timer2000.Enabled = false;
											Timer2000.Interval = 1500;
											Timer2000.Enabled = true;
											sStatus = "Accessing command mode";
											labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
											}
										break;
										}
								case 403:
										{
											// The "$>" prompt confirms passthrough. $JCONN,C then
											// connects, and the wait moves to State 404, which is
											// handled elsewhere.
											if (sSerialData.EndsWith("$>" + "\r\n"))
											{
											State = 404;
											sSerialData = "";
											sStatus = "Entering command mode";
											labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
											serialPort1.Write("$JCONN,C\r\n");
                                            // The timer is started through BeginInvoke on the UI
                                            // thread, while the other states set Timer2000
                                            // directly from this thread.
                                            labelStatus.BeginInvoke(new InvokeDelegate(EnableTimer2000));
                                        }
											break;
										}
                                case 405:
                                    {
                                        // State 405 joins the relay path to the AT read-back.
                                        // After "NO CARRIER" ... OK it goes to the ATP0? channel
                                        // and dealer table parse in state 19.
                                        if (sSerialData.Contains("NO CARRIER") == true && sSerialData.EndsWith("OK\r\n"))
                                        {
                                            sStatus = "Ready to Configure";
                                            labelStatus.BeginInvoke(new InvokeDelegate(UpdatelabelStatus));
                                            // From state 19 the read-back runs on through the
                                            // serial number in state 20 and the firmware in state
                                            // 21. Both routes therefore end with the same table,
                                            // serial and version reads.
                                            State = 19;
                                            sSerialData = "";
                                            serialPort1.Write("ATP0?\r\n");
                                            Timer2000.Enabled = false;
                                            Timer2000.Interval = 1500;
                                            Timer2000.Enabled = true;
                                        }

                                        break;
                                    }

                            }

                    }

                }
				}
			}
            catch (InvalidOperationException)
            { }
            // A reply too short for its state's fixed offsets, or not a number where one is read,
            // ends this call too, so the serial thread lives on.
            catch (ArgumentOutOfRangeException)
            { }
            catch (FormatException)
            { }
            catch (OverflowException)
            { }
        }
    }
}
