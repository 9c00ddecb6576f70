/*
 * Starts the stub's Windows Forms UI on a single-threaded apartment thread, and offers a helper
 * that runs an action on the thread that owns a control.
 */
using System;
using System.Windows.Forms;

namespace Callevan.Pos.Bridge.stub
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Main());
        }

        public static void SafeInvoke<T>(T control, Action<T> action) where T : Control
        {
            if (control.InvokeRequired)
                control.Invoke(new Action(() => action(control)));
            else
                action(control);
        }
    }
}
