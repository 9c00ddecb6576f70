/*
 * Wraps the bridge's Main form so tests can drive it by control name. The constructor shows the
 * form and fills in the terminal type, host, port, username and API key. Click presses a button
 * and returns the result box, WaitFor polls for work that finishes in the background, and Dispose
 * disconnects before closing.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Callevan.Pos.Bridge.stub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Callevan.Pos.Bridge.Tests
{
    internal sealed class FormHarness : IDisposable
    {
        private readonly Main _form = new Main();

        /// <summary>
        /// FormTests shows that port 22000 belongs to the Terminal Simulator.
        /// </summary>
        public FormHarness(string terminalType, string port = "22000")
        {
            _form.Show();
            ((ComboBox)Find("comboTerminal")).SelectedItem = terminalType;
            ((CheckBox)Find("checkDebugLogs")).Checked = false;
            Type("textHostName", "localhost");
            Type("textPort", port);
            Type("textUsername", "alice");
            Type("textApiKey", DeviceTests.ApiKey);
        }

        public string Display
        {
            get { return Find("textDisplay").Text; }
        }

        public Control Find(string name)
        {
            // Searches all nested controls; an unknown name throws because the returned array is
            // empty.
            return _form.Controls.Find(name, true)[0];
        }

        public void Type(string name, string text)
        {
            Find(name).Text = text;
        }

        public string Click(string button)
        {
            ((Button)Find(button)).PerformClick();
            // Read straight after PerformClick, so it holds a result only for handlers that finish
            // synchronously.
            return Find("textCommandResult").Text;
        }

        public void WaitFor(string button, string text, int seconds = 20)
        {
            var deadline = DateTime.Now.AddSeconds(seconds);
            while (Find(button).Text != text && DateTime.Now < deadline)
            {
                // DoEvents runs queued UI updates so that background work can change the button;
                // at the deadline the loop just returns.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            // Disconnects first so the device is free for the next test.
            Click("buttonDisconnect");
            _form.Close();
        }
    }
}
