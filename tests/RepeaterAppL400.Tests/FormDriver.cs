/*
 * Runs the real form inside the test process against a serial device created by socat, and gives
 * the tests user-level actions on it. The constructor starts the device and then builds and shows
 * the form. Each action (Select, Click, Tab) changes a control and then pumps the message loop so
 * that handlers run. WaitFor pumps in 50 ms steps until a condition holds, or else fails with the
 * status and State. Controls and private fields are reached by name through reflection on
 * RepeaterAppL400, and parallel runs are disabled because every driver uses the same port path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RepeaterAppL400.Tests
{
    /// <summary>
    /// Puts the radio stand-in (or a silent device) behind a pseudo-terminal on /dev/ttyUSB0,
    /// opens the form as Main creates it, and works it as a user does, letting its events run.
    /// </summary>
    sealed class FormDriver : IDisposable
    {
        public const string Port = "/dev/ttyUSB0";
        Process device;
        public RepeaterAppL400 Form;
        /// <summary>
        /// Every labelStatus text in the order it was set, filled by the handler that OpenForm
        /// attaches; tests may clear it.
        /// </summary>
        public readonly List<string> Statuses = new List<string>();

        /// <param name="model">900, p400, 400 or a32x; null for a port where nothing answers.</param>
        public FormDriver(string model)
        {
            StartDevice(model);
            OpenForm();
        }

        public void StartDevice(string model)
        {
            // A stale link from an earlier run is removed so that the wait below sees only the new
            // one.
            File.Delete(Port);
            string radio = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RadioStandIn.exe");
            // With no model, socat pipes the port into cat, which reads and drops everything, so
            // the form never gets a reply.
            string other = model == null ? "SYSTEM:\"cat >/dev/null\"" : "EXEC:\"mono " + radio + " " + model + "\"";
            // raw,echo=0 stops the pty from echoing or translating the bytes the form writes.
            device = Process.Start(new ProcessStartInfo("socat", "PTY,link=" + Port + ",raw,echo=0 " + other) { UseShellExecute = false });
            // Waits up to 100 × 50 ms = 5 s for socat to create the link, then 300 ms more before
            // the form opens the port.
            for (int i = 0; i < 100 && !File.Exists(Port); i++) Thread.Sleep(50);
            Thread.Sleep(300);
        }

        public void OpenForm()
        {
            Form = new RepeaterAppL400();
            // The handler is attached before Show so that statuses set while the form loads are
            // recorded too.
            Control("labelStatus").TextChanged += delegate { Statuses.Add(Text("labelStatus")); };
            Form.Show();
            Pump(300);
        }

        public T Get<T>(string field)
        {
            // Searches public and non-public instance fields by name; an unknown name makes
            // GetField return null and the call throw.
            return (T)typeof(RepeaterAppL400).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public Control Control(string name) { return Get<Control>(name); }
        public string Text(string name) { return Control(name).Text; }
        public ComboBox Combo(string name) { return Get<ComboBox>(name); }
        /// <summary>
        /// The terminal text box is found by name among AdvancedRadioControl's direct children
        /// only.
        /// </summary>
        public string Terminal { get { return Control("AdvancedRadioControl").Controls.Find("textBoxTerminal", false)[0].Text; } }

        public void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                // DoEvents runs queued handlers and timer ticks; the 5 ms sleep keeps the loop
                // from spinning at full speed.
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public void WaitFor(Func<bool> done, int seconds, string what)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                // The deadline is checked only while done is false, and the message includes the
                // current status and State to show where the form stopped.
                Assert.True(DateTime.Now < end, "waited " + seconds + " s for " + what + "; status \"" + Text("labelStatus") + "\", State " + Get<int>("State"));
                Pump(50);
            }
        }

        public void Click(string button)
        {
            ((Button)Control(button)).PerformClick();
            Pump(100);
        }

        public void Select(string combo, string item)
        {
            var box = Combo(combo);
            // IndexOf needs the string to equal an entry; setting SelectedIndex raises the change
            // events even when the box is disabled.
            int index = box.Items.IndexOf(item);
            Assert.True(index >= 0, item + " is not in " + combo);
            box.SelectedIndex = index;
            Pump(100);
        }

        public void Tab(int index)
        {
            ((TabControl)Control("tabControl1")).SelectedIndex = index;
            Pump(100);
        }

        /// <summary>Chooses the port, clicks CONNECT and waits until the read-back has ended (State 22).</summary>
        public void Connect(int seconds = 20)
        {
            Select("comboBoxCommPort", Port);
            Click("ButtonConnect");
            WaitForReadBack(seconds);
        }

        public void WaitForReadBack(int seconds)
        {
            WaitFor(() => Get<int>("State") == 22, seconds, "the read-back");
            // The extra 200 ms lets events queued by the final read run before the tests look at
            // the controls.
            Pump(200);
        }

        /// <summary>Answers the next message box with the given button, as a user clicking it.</summary>
        public void AnswerNextMessageBox(DialogResult answer)
        {
            // A Windows Forms timer ticks on the UI thread, so it also fires inside the message
            // box's modal loop; every 200 ms it looks for a modal form other than the main one.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form && f.Modal);
                if (box == null) return;
                // Disposing the timer first makes the answer one-shot; setting DialogResult on a
                // modal form closes it with that result.
                timer.Dispose();
                box.DialogResult = answer;
            };
            timer.Start();
        }

        public void Dispose()
        {
            // The form is already disposed when a test has clicked Exit or closed it, and Close is
            // then skipped.
            if (!Form.IsDisposed) Form.Close();
            Form.Dispose();
            StopDevice();
        }

        public void StopDevice()
        {
            // Only a running socat is killed; the driver then waits for it and removes the link so
            // the next driver starts clean.
            if (!device.HasExited) device.Kill();
            device.WaitForExit();
            File.Delete(Port);
        }
    }
}
