/*
 * Shows serial output from the radio in a read-only terminal and raises the user's input as
 * events. DataReceived runs on the serial thread and only adds characters to a locked buffer. The
 * first character into an empty buffer queues one ShowReceived on the control's thread, which
 * empties the whole buffer into the terminal. Keys typed in the terminal go out through
 * OnUserRequest, and Enter in the command box sends the whole line through OnUserStringRequest.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace RemoteControl
{
    public delegate void UserStringRequestEventHandler(object sender, string s);

    /// <summary>
    /// Terminal to the radio: shows what the radio sends, raises each key typed into it, and
    /// raises a whole line from the command box when Enter is pressed.
    /// </summary>
    public class AdvancedRadioControl : UserControl
    {
        private TextBox textBoxTerminal;
        private TextBox textBoxCommand;
        /// <summary>
        /// Shared by the serial thread and the control's thread, which both lock on this builder
        /// before touching it.
        /// </summary>
        private readonly StringBuilder received = new StringBuilder();

        public event KeyPressEventHandler OnUserRequest;
        public event UserStringRequestEventHandler OnUserStringRequest;

        public AdvancedRadioControl()
        {
            textBoxTerminal = new TextBox();
            textBoxCommand = new TextBox();
            SuspendLayout();
            textBoxTerminal.Name = "textBoxTerminal";
            textBoxTerminal.Multiline = true;
            textBoxTerminal.ReadOnly = true;
            textBoxTerminal.ScrollBars = ScrollBars.Vertical;
            textBoxTerminal.BackColor = Color.Black;
            textBoxTerminal.ForeColor = Color.Lime;
            textBoxTerminal.Font = new Font(FontFamily.GenericMonospace, 9F);
            textBoxTerminal.Dock = DockStyle.Fill;
            textBoxTerminal.KeyPress += new KeyPressEventHandler(textBoxTerminal_KeyPress);
            textBoxCommand.Name = "textBoxCommand";
            textBoxCommand.Dock = DockStyle.Bottom;
            textBoxCommand.KeyDown += new KeyEventHandler(textBoxCommand_KeyDown);
            Controls.Add(textBoxTerminal);
            Controls.Add(textBoxCommand);
            Name = "AdvancedRadioControl";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Called from the serial thread for each character the radio sends; the characters
        /// gathered until the terminal's thread takes them are shown together.
        /// </summary>
        public void DataReceived(char c)
        {
            lock (received)
            {
                received.Append(c);
                // A length above 1 means a ShowReceived is already queued. For example, if 'A' and
                // 'B' arrive before it runs, 'A' queues it, 'B' returns here, and the terminal
                // shows "AB" at once.
                if (received.Length > 1) return;
            }
            BeginInvoke(new MethodInvoker(ShowReceived));
        }

        private void ShowReceived()
        {
            string text;
            lock (received)
            {
                text = received.ToString();
                // Emptied under the lock so the next character queues a fresh show.
                received.Length = 0;
            }
            textBoxTerminal.AppendText(text);
        }

        private void textBoxTerminal_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (OnUserRequest != null) OnUserRequest(this, e);
            // Stops the key from reaching the terminal box, so the terminal shows only what
            // DataReceived appends.
            e.Handled = true;
        }

        private void textBoxCommand_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            // An empty command box still sends a lone "\r".
            if (OnUserStringRequest != null) OnUserStringRequest(this, textBoxCommand.Text + "\r");
            textBoxCommand.Clear();
            e.SuppressKeyPress = true;
        }
    }
}
