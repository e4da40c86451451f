using System;
using System.IO;
using System.Threading;

namespace RepeaterAppL400
{
    public partial class RepeaterAppL400
    {
        /// <summary>
        /// Mono's SerialPort never raises DataReceived, so under Mono a background thread hands
        /// waiting bytes to serialPort1_DataReceived while the form lives. On .NET Framework the
        /// event fires and this does nothing.
        /// </summary>
        private void StartSerialPolling()
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            var poller = new Thread(delegate ()
            {
                while (!IsDisposed)
                {
                    try
                    {
                        if (serialPort1.IsOpen && serialPort1.BytesToRead > 0)
                            serialPort1_DataReceived(serialPort1, null);
                    }
                    catch (InvalidOperationException) { }   // the port was closed under it
                    catch (IOException) { }
                    Thread.Sleep(10);
                }
            });
            poller.IsBackground = true;
            poller.Start();
        }
    }
}
