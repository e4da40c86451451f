using System;
using System.Windows.Forms;

namespace RepeaterAppL400
{
    // Runs a parameterless update on the form's thread (Control.BeginInvoke).
    public delegate void InvokeDelegate();

    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new RepeaterAppL400());
        }
    }
}
