/*
 * A Windows Forms test harness drives one TerminalBase instance at a time through connect, login,
 * sale, refund, reconcile, pairing, firmware update and lookup calls, showing each call's result
 * and the terminal's collected errors. The terminal-type combo box, or the Auto button, builds the
 * instance. SaveTerminalConfig and LoadTerminalConfig swap the per-type settings kept in Registry
 * under keys prefixed by the terminal's type name, and move the five event handlers from the old
 * instance to the new one. Most button handlers clear the screen, call one terminal method, then
 * show the result and CompileErrors output, turning any exception into a CRITICAL ERROR display.
 * Shared login alone runs on a worker thread and reaches controls only through Program.SafeInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Versioning;
using System.Text;
using System.Windows.Forms;
using Callevan.Pos.Bridge;

namespace Callevan.Pos.Bridge.stub
{
    /// <summary>
    /// Main form. Every terminal command goes through _terminal, so the form does nothing useful
    /// until a terminal type has been selected, which the constructor triggers indirectly through
    /// the combo box.
    /// </summary>
    public class Main : Form
    {
        /// <summary>
        /// The currently selected terminal. It is replaced by comboTerminal_SelectedIndexChanged or
        /// buttonAutoPort_Click, and is null only between SaveTerminalConfig disposing the old
        /// instance and the new one being assigned.
        /// </summary>
        private TerminalBase _terminal;
        private IContainer components;
        private TextBox textDisplay;
        private Button buttonConnect;
        private GroupBox groupDisplay;
        private GroupBox groupCommands;
        private TextBox textCommandResult;
        private Label labelResult;
        private Button buttonDisconnect;
        private Button buttonLogoff;
        private Button buttonLogin;
        private Button buttonSale;
        private GroupBox groupConfig;
        private TextBox textPort;
        private TextBox textHostName;
        private Label labelHostname;
        private Button buttonRefund;
        private CheckBox checkTerminalPrinter;
        private TextBox textAmount;
        private Label labelAmount;
        private Button buttonStress;
        private Button buttonReconcile;
        private Button buttonGetData;
        private CheckBox checkVerbose;
        private CheckBox checkDetail;
        private Button buttonSharedLogin;
        private TextBox textPassword;
        private Label labelPassword;
        private Button buttonUpdate;
        private CheckBox checkDebugLogs;
        private TextBox textLogPath;
        private Label labelLogPath;
        private Button buttonFullTransaction;
        private GroupBox groupAdditionalData;
        private TextBox textApiKey;
        private Label labelApiKey;
        private Button buttonLookupGetData;
        private TextBox textLookupAmount;
        private Label labelLookupAmount;
        private TextBox textLookupReceiptNumber;
        private Label labelLookupReceiptNumber;
        private TextBox textLookupTerminalId;
        private Label labelLookupTerminalId;
        private TextBox textLookupMerchantId;
        private Label labelLookupMerchantId;
        private Label labelVersion;
        private Button buttonBridgeDetails;
        private GroupBox groupTerminal;
        private ComboBox comboTerminal;
        private Label labelTerminal;
        private Button buttonDiscoverDevices;
        private TextBox textUsername;
        private Label labelUsername;
        private Button buttonTerminalState;
        private Button buttonCancel;
        private GroupBox groupPairing;
        private Button buttonPair;
        private Label labelPairingDeviceId;
        private TextBox textPairingDeviceId;
        private TextBox textPairingCode;
        private Label labelPairingCode;
        private Label labelPairingNote;
        private TextBox textAutoPort;
        private Button buttonAutoPort;

        /// <summary>
        /// Restores the global settings from Registry, using the designer values as fallbacks. The
        /// unprefixed Host, Port, Username, Password and PairingDeviceId values are loaded before
        /// the combo selection, so LoadTerminalConfig can use them as defaults when the chosen type
        /// has no saved value of its own. The port is the exception, because LoadTerminalConfig
        /// defaults it to empty.
        /// </summary>
        public Main()
        {
            InitializeComponent();
            textPairingDeviceId.Text = Registry.GetString("PairingDeviceId", textPairingDeviceId.Text);
            textHostName.Text = Registry.GetString("Host", textHostName.Text);
            textPort.Text = Registry.GetString("Port", textPort.Text);
            textUsername.Text = Registry.GetString("Username", textUsername.Text);
            textPassword.Text = Registry.GetString("Password", textPassword.Text);

            textLogPath.Text = Registry.GetString("LogPath", textLogPath.Text);
            textApiKey.Text = Registry.GetString("ApiKey", textApiKey.Text);

            textLookupMerchantId.Text = Registry.GetString("MerchantId", textLookupMerchantId.Text);
            textLookupTerminalId.Text = Registry.GetString("TerminalId", textLookupTerminalId.Text);
            checkTerminalPrinter.Checked = Registry.GetBool("PrintReceipts", checkTerminalPrinter.Checked);
            checkDebugLogs.Checked = Registry.GetBool("EnableLogs", checkDebugLogs.Checked);

            // Setting SelectedItem moves the combo off its initial index of -1, which raises
            // SelectedIndexChanged, and that handler creates _terminal and loads its settings. A
            // stored name that matches no item leaves SelectedItem null, and the fallback to index
            // 0 then raises the same event for the simulator.
            comboTerminal.SelectedItem = Registry.GetString("TerminalType", comboTerminal.Items[0].ToString());
            if (comboTerminal.SelectedItem == null)
                comboTerminal.SelectedIndex = 0;

            try
            {
                // The version is written with a leading v, for example v1.2.0.0. Any failure
                // leaves the designer's "Version" text in place.
                labelVersion.Text = String.Format("v{0}", Assembly.GetExecutingAssembly().GetName().Version);
            }
            catch
            {
                // Ignore
            }
        }

        /// <summary>
        /// Saves the same type-prefixed connection fields as SaveTerminalConfig, but without
        /// detaching handlers or disposing the terminal, then writes the global settings and the
        /// selected type name. The constructor reads that type name back on the next start.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_terminal != null)
            {
                var typeName = _terminal.GetType().Name;
                Registry.SetString(typeName + "_PairingDeviceId", textPairingDeviceId.Text);
                Registry.SetString(typeName + "_Host", textHostName.Text);
                Registry.SetString(typeName + "_Port", textPort.Text);
                Registry.SetString(typeName + "_Username", textUsername.Text);
                Registry.SetString(typeName + "_Password", textPassword.Text);
            }

            Registry.SetString("LogPath", textLogPath.Text);
            Registry.SetString("ApiKey", textApiKey.Text);

            Registry.SetString("MerchantId", textLookupMerchantId.Text);
            Registry.SetString("TerminalId", textLookupTerminalId.Text);
            Registry.SetBool("PrintReceipts", checkTerminalPrinter.Checked);
            Registry.SetBool("EnableLogs", checkDebugLogs.Checked);
            Registry.SetString("TerminalType", comboTerminal.SelectedItem.ToString());
        }

        /// <summary>
        /// Empties both output boxes and calls Refresh so the cleared state is painted before a
        /// blocking terminal call starts.
        /// </summary>
        private void ClearScreen()
        {
            textCommandResult.Text = String.Empty;
            textDisplay.Text = String.Empty;
            Refresh();
        }

        /// <summary>
        /// Lists every entry in _terminal.AllErrors under an "[Errors]" heading, or "None" when the
        /// list is empty. The Verbose checkbox chooses between each entry's full ToString text and
        /// its Message alone. Because the list builds up until something clears it, the output can
        /// include errors from earlier commands.
        /// </summary>
        private string CompileErrors()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("[Errors]");
            if (_terminal.AllErrors.Count == 0)
            {
                sb.AppendLine("None");
            }
            else
            {
                foreach (var err in _terminal.AllErrors)
                {
                    sb.AppendLine(checkVerbose.Checked ? err.ToString() : err.Message);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Always writes a timestamped line holding the authorisation code, for example "[14:03:22]
        /// 123456". The full field list follows only when the Transaction detail checkbox is
        /// ticked, and it ends with a blank line.
        /// </summary>
        private string CompileTransactionDetail()
        {
            var sb = new StringBuilder();
            sb.AppendLine(String.Format("[{0:HH:mm:ss}] {1}", DateTime.Now, _terminal.TransactionDetail.AuthorisationCode));
            if (checkDetail.Checked)
            {
                sb.AppendLine("  Cross Reference: " + _terminal.TransactionDetail.CrossReference);
                sb.AppendLine("  Auth Code: " + _terminal.TransactionDetail.AuthorisationCode);
                sb.AppendLine("  Auth Message: " + _terminal.TransactionDetail.AuthorisationMessage);
                sb.AppendLine(string.Format("  Input Method: {0}", _terminal.TransactionDetail.CardInputMethod));
                sb.AppendLine(string.Format("  Card Type: {0}", _terminal.TransactionDetail.CardType));
                sb.AppendLine("  Card Description: " + _terminal.TransactionDetail.CardDescription);
                sb.AppendLine("  Expiry Date: " + _terminal.TransactionDetail.ExpiryDate);
                sb.AppendLine("  Start Date: " + _terminal.TransactionDetail.StartDate);
                sb.AppendLine(String.Format("  Tracking Token: {0:D}", _terminal.TransactionDetail.CardTrackingToken));
                sb.AppendLine();
            }

            return sb.ToString();
        }

        /// <summary>
        /// Copies every configuration field from the form into the terminal. Convert.ToInt32 throws
        /// on a non-numeric port, so callers must wrap this in their try block. The login and
        /// shared-login timeouts are fixed values, and the shared one is twelve times the plain
        /// one.
        /// </summary>
        private void ConfigureTerminal()
        {
            _terminal.TerminalConfiguration.Hostname = textHostName.Text;
            _terminal.TerminalConfiguration.Port = Convert.ToInt32(textPort.Text);
            _terminal.TerminalConfiguration.PrintReceiptsOnTerminal = checkTerminalPrinter.Checked;
            _terminal.TerminalConfiguration.Username = textUsername.Text;
            _terminal.TerminalConfiguration.Password = textPassword.Text;
            _terminal.TerminalConfiguration.EnableDebugLogging = checkDebugLogs.Checked;
            _terminal.TerminalConfiguration.DebugLogPath = textLogPath.Text;
            _terminal.TerminalConfiguration.LoginTimeout = 5000;
            _terminal.TerminalConfiguration.SharedLoginTimeout = 60000;
            _terminal.TerminalConfiguration.CallevanApiKey = textApiKey.Text;
        }

        /// <summary>
        /// Leaves the event arguments untouched, so the terminal proceeds with whatever defaults
        /// CashbackEventArgs carries.
        /// </summary>
        private static void terminal_Cashback(object sender, CashbackEventArgs e)
        {
            // For now just accept the transaction
        }

        /// <summary>
        /// Blocks the raising call on a Yes/No box titled with the confirmation type, for example
        /// "Signature?". Only Yes sets Continue to true.
        /// </summary>
        private static void terminal_ConfirmationRequest(object sender, ConfirmationRequestEventArgs e)
        {
            e.Continue = MessageBox.Show(String.Format("{0}?", e.ConfirmationType), "Confirmation required", MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        private static void terminal_ProcessReferral(object sender, ProcessReferralEventArgs e)
        {
            // Example: If you press Yes an auth code will be returned
            e.AuthorisationCode = MessageBox.Show("Authorise referral?", "Referral", MessageBoxButtons.YesNo) == DialogResult.Yes ? "6666" : String.Empty;
        }

        /// <summary>
        /// Shows the status in the result box and the message in the display. Every control access
        /// goes through Program.SafeInvoke, as SharedLoginAsync's does, so this handler does not
        /// depend on the thread that raises StatusUpdate.
        /// </summary>
        private void terminal_StatusUpdate(object sender, StatusUpdateEventArgs e)
        {
            Program.SafeInvoke(textCommandResult, d => d.Text = e.Status.ToString());
            Program.SafeInvoke(textDisplay, d => d.Text = e.Message);
            Program.SafeInvoke(this, x => x.Refresh());
        }

        /// <summary>
        /// Builds a multi-line prompt such as "Timeout occurred during Login." followed by a blank
        /// line, then "Timeout count: 2", "Duration: 30 seconds", another blank line and
        /// "Continue?". Answering No sets Continue to false.
        /// </summary>
        private static void terminal_Timeout(object sender, TimeoutEventArgs e)
        {
            // Check with the user to see if they want to continue waiting
            e.Continue = MessageBox.Show(String.Format("Timeout occurred during {0:G}.{1}{2}Timeout count: {3}{4}Duration: {5} seconds{6}{7}Continue?", e.Source, Environment.NewLine, Environment.NewLine, e.Count, Environment.NewLine, e.TotalDuration.TotalSeconds, Environment.NewLine, Environment.NewLine), "Confirmation required", MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        /// <summary>
        /// Resets the terminal, pushes the current form configuration, then connects. The order
        /// matters because Connect uses the hostname and port written by ConfigureTerminal. A bad
        /// port number surfaces as a CRITICAL ERROR before any connection attempt.
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            try
            {
                ClearScreen();
                _terminal.Clear();
                ConfigureTerminal();

                bool result = _terminal.Connect();
                textCommandResult.Text = result.ToString();
                textDisplay.Text = CompileErrors();
            }
            catch (Exception ex)
            {
                textCommandResult.Text = "CRITICAL ERROR";
                textDisplay.Text = ex.ToString();
            }
        }

        /// <summary>
        /// Clears only the error list, not the whole terminal, and refreshes just the printer flag
        /// and credentials. Host and port stay as they were at the last Connect. The display shows
        /// the terminal version followed by the errors.
        /// </summary>
        private void buttonLogin_Click(object sender, EventArgs e)
        {
            try
            {
                ClearScreen();
                _terminal.AllErrors.Clear();
                _terminal.TerminalConfiguration.PrintReceiptsOnTerminal = checkTerminalPrinter.Checked;
                _terminal.TerminalConfiguration.Username = textUsername.Text;
                _terminal.TerminalConfiguration.Password = textPassword.Text;
                bool result = _terminal.Login();
                textCommandResult.Text = result.ToString();
                textDisplay.Text = "Terminal Version: " + _terminal.TerminalVersion + Environment.NewLine + Environment.NewLine;
                textDisplay.Text += CompileErrors();
            }
            catch (Exception ex)
            {
                textCommandResult.Text = "CRITICAL ERROR";
                textDisplay.Text = ex.ToString();
            }
        }

        /// <summary>
        /// The button's caption doubles as a state flag. "Shared Login" means idle, so a click
        /// switches the caption to "Cancel" and starts the worker thread. Any other caption means a
        /// login is running, so a click asks the terminal to cancel it. SharedLoginAsync puts the
        /// caption back in its finally block.
        /// </summary>
        private void buttonSharedLogin_Click(object sender, EventArgs e)
        {
            if (buttonSharedLogin.Text == "Shared Login")
            {
                buttonSharedLogin.Text = "Cancel";
                ClearScreen();
                _terminal.Clear();
                ConfigureTerminal();

                // Shared Login could run for a minute or so, this will prevent the UI from freezing up
                System.Threading.Thread thread = new System.Threading.Thread(SharedLoginAsync);
                thread.Start();
            }
            else
            {
                _terminal.Cancel();
            }
        }

        /// <summary>
        /// Runs on the worker thread started by buttonSharedLogin_Click. WinForms controls may only
        /// be touched from the thread that created them, so every read of a checkbox or text box
        /// and every write of a result goes through Program.SafeInvoke.
        /// </summary>
        private void SharedLoginAsync()
        {
            try
            {
                Program.SafeInvoke(checkTerminalPrinter, d => _terminal.TerminalConfiguration.PrintReceiptsOnTerminal = d.Checked);
                Program.SafeInvoke(textUsername, d => _terminal.TerminalConfiguration.Username = d.Text);
                Program.SafeInvoke(textPassword, d => _terminal.TerminalConfiguration.Password = d.Text);

                bool result = _terminal.SharedLogin();
                Program.SafeInvoke(textCommandResult, d => d.Text = result.ToString());
                Program.SafeInvoke(textDisplay, d => d.Text = "Terminal Version: " + _terminal.TerminalVersion + Environment.NewLine + Environment.NewLine);
                // Appends to the text set on the previous line, so the version heading comes
                // before the error list, as it does in buttonLogin_Click.
                Program.SafeInvoke(textDisplay, d => d.Text = d.Text + CompileErrors());
            }
            catch (Exception ex)
            {
                Program.SafeInvoke(textCommandResult, d => d.Text = "CRITICAL ERROR");
                Program.SafeInvoke(textDisplay, d => d.Text = ex.ToString());
            }
            finally
            {
                // Runs on success, failure and cancel alike, so the next click always starts a new
                // shared login rather than sending another cancel.
                Program.SafeInvoke(buttonSharedLogin, d => d.Text = @"Shared Login");
            }
        }

        /// <summary>
        /// Nothing is cleared first, so the errors shown are whatever earlier commands left behind.
        /// The state is printed with the G format, which gives its name.
        /// </summary>
        private void buttonTerminalState_Click(object sender, EventArgs e)
        {
            try
            {
                textCommandResult.Text = String.Format("Terminal State: {0:G}", _terminal.TerminalState);
                textDisplay.Text = CompileErrors();
            }
            catch (Exception ex)
            {
                textCommandResult.Text = "CRITICAL ERROR";
                textDisplay.Text = ex.ToString();
            }
        }

        /// <summary>
        /// Int32.Parse runs after the screen and terminal are cleared, so an empty or non-numeric
        /// amount, such as "10.00", still wipes the previous output before the CRITICAL ERROR is
        /// shown. The designer default amount is 1000.
        /// </summary>
        private void buttonSale_Click(object sender, EventArgs e)
        {
            try
            {
                ClearScreen();
                _terminal.Clear();

                TransactionResult result = _terminal.StartTransaction(TransactionType.Sale, Int32.Parse(textAmount.Text));
                textCommandResult.Text = result.ToString();
                textDisplay.Text = CompileTransactionDetail() + Environment.NewLine + Environment.NewLine + CompileErrors();
            }
            catch (Exception ex)
            {
                textCommandResult.Text = "CRITICAL ERROR";
                textDisplay.Text = ex.ToString();
            }
        }

        /// <summary>
        /// Identical to buttonSale_Click apart from TransactionType.Refund. Any change to the
        /// amount handling or output layout should be made in both.
        /// </summary>
        private void buttonRefund_Click(object sender, EventArgs e)
        {
            try
            {
                ClearScreen();
                _terminal.Clear();

                TransactionResult result = _terminal.StartTransaction(TransactionType.Refund, Int32.Parse(textAmount.Text));
                textCommandResult.Text = result.ToString();
                textDisplay.Text = CompileTransactionDetail() + Environment.NewLine + Environment.NewLine + CompileErrors();
            }
            catch (Exception ex)
            {
                textCommandResult.Text = "CRITICAL ERROR";
                textDisplay.Text = ex.ToString();
            }
        }

        /// <summary>
        /// Sends the cancel without clearing anything, so the display is replaced only by the
        /// current error list.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                _terminal.Cancel();
                textCommandResult.Text = @"Cancel Requested";
                textDisplay.Text = CompileErrors();
            }
            catch (Exception ex)
            {
                textCommandResult.Text = "CRITICAL ERROR";
                textDisplay.Text = ex.ToString();
            }
        }

        /// <summary>
        /// Leaves the terminal's state alone so the detail from the last transaction can still be
        /// read. The elapsed time is the TimeSpan between the two DateTime.Now readings and prints
        /// in hh:mm:ss form with fractional seconds, for example 00:00:01.2500000.
        /// </summary>
        private void buttonGetData_Click(object sender, EventArgs e)
        {
            try
            {
                ClearScreen();
                DateTime start = DateTime.Now;

                bool result = _terminal.GetPostTransactionDetail(true);
                textCommandResult.Text = result.ToString();
                textDisplay.Text = String.Format("{0}{1}Call completed in: {2}{3}{4}{5}", CompileErrors(), Environment.NewLine, DateTime.Now - start, Environment.NewLine, Environment.NewLine, CompileTransactionDetail());
            }
            catch (Exception ex)
            {
                textCommandResult.Text = "CRITICAL ERROR";
                textDisplay.Text = ex.ToString();
            }
        }

        /// <summary>
        /// Reconciliation uses the existing connection and login. The button is disabled by
        /// LoadTerminalConfig for types that do not support it.
        /// </summary>
        private void buttonReconcile_Click(object sender, EventArgs e)
        {
            try
            {
                ClearScreen();
                _terminal.Clear();

                bool result = _terminal.ReconcileTotals();
                textCommandResult.Text = result.ToString();
                textDisplay.Text = CompileErrors();
            }
            catch (Exception ex)
            {
                textCommandResult.Text = "CRITICAL ERROR";
                textDisplay.Text = ex.ToString();
            }
        }

        /// <summary>
        /// Repeats connect, login, logout and close five times on one configured terminal, writing
        /// one line per round such as "C:True, L:True, O:True, D: True". The D entry is written as
        /// True whatever Close does, and a throw in any round stops the loop and shows only that
        /// exception.
        /// </summary>
        private void buttonStress_Click(object sender, EventArgs e)
        {
            try
            {
                ClearScreen();
                _terminal.Clear();
                ConfigureTerminal();

                _terminal.TerminalConfiguration.PrintReceiptsOnTerminal = checkTerminalPrinter.Checked;
                _terminal.TerminalConfiguration.Username = textUsername.Text;
                _terminal.TerminalConfiguration.Password = textPassword.Text;

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < 5; ++i)
                {
                    sb.Append("C:" + _terminal.Connect());
                    sb.Append(", L:" + _terminal.Login());
                    sb.Append(", O:" + _terminal.Logout());
                    _terminal.Close();
                    sb.AppendLine(", D: True");
                }

                textCommandResult.Text = @"Complete";
                textDisplay.Text = String.Format("{0}{1}{2}", sb, Environment.NewLine, CompileErrors());
            }
            catch (Exception ex)
            {
                textCommandResult.Text = "CRITICAL ERROR";
                textDisplay.Text = ex.ToString();
            }
        }

        /// <summary>
        /// Logs out over the existing connection and shows the boolean result with any errors.
        /// </summary>
        private void buttonLogoff_Click(object sender, EventArgs e)
        {
            try
            {
                ClearScreen();
                _terminal.Clear();

                bool result = _terminal.Logout();
                textCommandResult.Text = result.ToString();
                textDisplay.Text = CompileErrors();
            }
            catch (Exception ex)
            {
                textCommandResult.Text = "CRITICAL ERROR";
                textDisplay.Text = ex.ToString();
            }
        }

        /// <summary>
        /// Shows SUCCESS whenever Close returns without throwing. Closing is not reported as a
        /// boolean, so only the error list can show a problem.
        /// </summary>
        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            try
            {
                ClearScreen();
                _terminal.Clear();
                _terminal.Close();
                textCommandResult.Text = @"SUCCESS";
                textDisplay.Text = CompileErrors();
            }
            catch (Exception ex)
            {
                textCommandResult.Text = "CRITICAL ERROR";
                textDisplay.Text = ex.ToString();
            }
        }

        /// <summary>
        /// The button is enabled by LoadTerminalConfig only when the terminal reports firmware
        /// update support.
        /// </summary>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                ClearScreen();
                _terminal.Clear();

                bool result = _terminal.UpdateFirmware();
                textCommandResult.Text = result.ToString();
                textDisplay.Text = CompileErrors();
            }
            catch (Exception ex)
            {
                textCommandResult.Text = "CRITICAL ERROR";
                textDisplay.Text = ex.ToString();
            }
        }

        /// <summary>
        /// Runs the full connect, login, sale and logout sequence, turning each failed step into an
        /// exception so the later steps are skipped. Only TransactionResult.Failed counts as a
        /// failed sale; any other result goes on to Logout and is shown. Unlike most handlers, the
        /// catch also appends CompileErrors so the terminal's own reason appears next to the step
        /// message.
        /// </summary>
        private void buttonFullTransaction_Click(object sender, EventArgs e)
        {
            try
            {
                ClearScreen();
                _terminal.Clear();
                ConfigureTerminal();

                if (!_terminal.Connect())
                    throw new Exception("Terminal.Connect() Failed.");

                if (!_terminal.Login())
                    throw new Exception("Terminal.Login() Failed.");

                TransactionResult result;
                if ((result = _terminal.StartTransaction(TransactionType.Sale, Int32.Parse(textAmount.Text))) == TransactionResult.Failed)
                    throw new Exception("Terminal.StartTransaction() Failed.");

                if (!_terminal.Logout())
                    throw new Exception("Terminal.Logout() Failed.");

                textCommandResult.Text = result.ToString();
                textDisplay.Text = CompileTransactionDetail() + Environment.NewLine + Environment.NewLine + CompileErrors();
            }
            catch (Exception ex)
            {
                textCommandResult.Text = "CRITICAL ERROR";
                textDisplay.Text = String.Format("{0}{1}{2}{3}", ex, Environment.NewLine, Environment.NewLine, CompileErrors());
            }
        }

        /// <summary>
        /// Sends the merchant and terminal IDs as raw text but parses the receipt number and amount
        /// as integers. An empty or non-numeric value in either field throws before the lookup and
        /// lands in the catch with the error list.
        /// </summary>
        private void buttonLookupGetData_Click(object sender, EventArgs e)
        {
            try
            {
                ClearScreen();
                _terminal.Clear();
                ConfigureTerminal();

                var result = _terminal.GetTransactionDetail(textLookupMerchantId.Text, textLookupTerminalId.Text, int.Parse(textLookupReceiptNumber.Text), int.Parse(textLookupAmount.Text));

                textCommandResult.Text = result.ToString();
                textDisplay.Text = CompileTransactionDetail() + Environment.NewLine + Environment.NewLine + CompileErrors();
            }
            catch (Exception ex)
            {
                textCommandResult.Text = "CRITICAL ERROR";
                textDisplay.Text = String.Format("{0}{1}{2}{3}", ex, Environment.NewLine, Environment.NewLine, CompileErrors());
            }
        }

        /// <summary>
        /// Prints the same block for two assemblies: this executable, then the one that defines
        /// TerminalBase. Each block gives the name, full name, version, code base, runtime and GAC
        /// flag. The Target line appears only when the assembly carries a TargetFrameworkAttribute,
        /// and a null assembly name prints as an empty line.
        /// </summary>
        private void buttonBridgeDetails_Click(object sender, EventArgs e)
        {
            var sb = new StringBuilder();

            var assembly = Assembly.GetExecutingAssembly();
            sb.AppendLine(assembly.GetName().Name ?? "");
            sb.AppendLine("FullName: " + assembly.FullName);
            sb.AppendLine(String.Format("Version: {0}", assembly.GetName().Version));
            sb.AppendLine("CodeBase: " + assembly.CodeBase);
            sb.AppendLine("Runtime: " + assembly.ImageRuntimeVersion);
            var targetFrameWork = assembly.GetCustomAttributes(typeof(TargetFrameworkAttribute), true);
            if (targetFrameWork.Length != 0)
            {
                var attribute = (TargetFrameworkAttribute)targetFrameWork.First();
                sb.AppendLine("Target: " + attribute.FrameworkDisplayName);
            }
            sb.AppendLine(String.Format("GAC?: {0}", assembly.GlobalAssemblyCache));

            sb.AppendLine();

            assembly = Assembly.GetAssembly(typeof(TerminalBase));
            sb.AppendLine(assembly.GetName().Name ?? "");
            sb.AppendLine("FullName: " + assembly.FullName);
            sb.AppendLine(String.Format("Version: {0}", assembly.GetName().Version));
            sb.AppendLine("CodeBase: " + assembly.CodeBase);
            sb.AppendLine("Runtime: " + assembly.ImageRuntimeVersion);
            targetFrameWork = assembly.GetCustomAttributes(typeof(TargetFrameworkAttribute), true);
            if (targetFrameWork.Length != 0)
            {
                var attribute = (TargetFrameworkAttribute)targetFrameWork.First();
                sb.AppendLine("Target: " + attribute.FrameworkDisplayName);
            }
            sb.AppendLine(String.Format("GAC?: {0}", assembly.GlobalAssemblyCache));

            textDisplay.Text = sb.ToString();
        }

        /// <summary>
        /// Refresh paints the "Discovering devices..." text before DiscoverTerminals blocks the UI
        /// thread. Host and port are filled only while the host box is empty, so with an empty host
        /// and two devices found, the first device's host and port fill the fields and the second
        /// is only listed.
        /// </summary>
        private void buttonDiscoverDevices_Click(object sender, EventArgs e)
        {
            if (_terminal.TerminalCapabilities.SupportsDeviceDiscovery)
            {
                textDisplay.Text = @"Discovering devices...";
                Refresh();
                var devices = _terminal.DiscoverTerminals(8000);
                textDisplay.Text = @"Discovered devices" + Environment.NewLine + Environment.NewLine;
                foreach (var terminal in devices)
                {
                    // Configure the terminal with the first found device
                    if (String.IsNullOrWhiteSpace(textHostName.Text))
                    {
                        textHostName.Text = terminal.Hostname;
                        textPort.Text = String.Format("{0}", terminal.Port);
                    }
                    textDisplay.Text += String.Format("{0} - {1} - {2} - {3}{4}", terminal.Name, terminal.Hostname, terminal.Port, terminal.SerialNumber, Environment.NewLine);
                }
            }
            else
            {
                textDisplay.Text = @"Device discovery not supported";
            }
        }

        /// <summary>
        /// Returns before ConfigureTerminal when the terminal needs no pairing, so the
        /// configuration is left untouched. Otherwise the form's host and port are pushed first,
        /// because Pair is given only the device ID and code.
        /// </summary>
        private void buttonPair_Click(object sender, EventArgs e)
        {
            try
            {
                ClearScreen();
                _terminal.Clear();

                if (!_terminal.TerminalCapabilities.RequiresPairing)
                {
                    textCommandResult.Text = @"Terminal does not require pairing";
                    return;
                }

                ConfigureTerminal();

                bool result = _terminal.Pair(textPairingDeviceId.Text, textPairingCode.Text);
                textCommandResult.Text = result ? @"Paired" : @"Not Paired";
                // After a successful pair the credentials are read back from TerminalConfiguration
                // into the text boxes, so the next ConfigureTerminal, Login or settings save uses
                // them instead of the old text.
                if (result)
                {
                    // Update the screen with the new credentials
                    textUsername.Text = _terminal.TerminalConfiguration.Username;
                    textPassword.Text = _terminal.TerminalConfiguration.Password;
                }

                textDisplay.Text = CompileErrors();
            }
            catch (Exception ex)
            {
                textCommandResult.Text = "CRITICAL ERROR";
                textDisplay.Text = ex.ToString();
            }
        }

        /// <summary>
        /// The new terminal is created before SaveTerminalConfig disposes the old one, so a bad
        /// port or a failed TerminalFactory.Create leaves the current terminal in place. The combo
        /// is disabled while its index is set, so comboTerminal_SelectedIndexChanged returns early
        /// instead of replacing the terminal. The indexes 0 to 3 follow the order of the combo
        /// items in InitializeComponent. A type name that matches none leaves the combo showing its
        /// previous selection.
        /// </summary>
        private void buttonAutoPort_Click(object sender, EventArgs e)
        {
            try
            {
                var terminal = TerminalFactory.Create(Int32.Parse(textAutoPort.Text));
                SaveTerminalConfig();
                _terminal = terminal;

                comboTerminal.Enabled = false;

                var deviceType = _terminal.GetType().Name;
                if (deviceType == "Simulator")
                {
                    comboTerminal.SelectedIndex = 0;
                }
                else if (deviceType == "KineticSmart")
                {
                    comboTerminal.SelectedIndex = 1;
                }
                else if (deviceType == "PaxWebLink")
                {
                    comboTerminal.SelectedIndex = 2;
                }
                else if (deviceType == "SpireSPx")
                {
                    comboTerminal.SelectedIndex = 3;
                }

                LoadTerminalConfig();
            }
            catch
            {
                MessageBox.Show(@"Unable to determine terminal type from port: " + textAutoPort.Text, @"Auto select failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                comboTerminal.Enabled = true;
            }
        }

        /// <summary>
        /// A disabled combo acts as a re-entry guard. buttonAutoPort_Click relies on it, and the
        /// handler disables the combo itself while swapping terminals. Any item text not listed,
        /// including "Terminal Simulator", falls to the default case. If construction throws, the
        /// old terminal has already been disposed by SaveTerminalConfig.
        /// </summary>
        private void comboTerminal_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!comboTerminal.Enabled)
                return;

            try
            {
                comboTerminal.Enabled = false;

                SaveTerminalConfig();

                switch (comboTerminal.SelectedItem.ToString())
                {
                    case "Kinetic Smart":
                        _terminal = new Terminal.KineticSmart();
                        break;
                    case "PAX WebLink":
                        _terminal = new Terminal.PaxWebLink();
                        break;
                    case "Spire SPx":
                        _terminal = new Terminal.SpireSPx();
                        break;
                    default:
                        _terminal = new Terminal.Simulator();
                        break;
                }

                LoadTerminalConfig();
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"Failed to select terminal type. " + ex.Message, @"Terminal select failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                comboTerminal.Enabled = true;
            }
        }

        /// <summary>
        /// Writes the connection fields under keys made from the runtime type name, for example
        /// KineticSmart_Host. It then detaches the five handlers before disposing, so the old
        /// instance no longer calls into the form, and nulls the field. Callers must assign a new
        /// terminal and call LoadTerminalConfig afterwards.
        /// </summary>
        private void SaveTerminalConfig()
        {
            if (_terminal != null)
            {
                var typeName = _terminal.GetType().Name;
                Registry.SetString(typeName + "_PairingDeviceId", textPairingDeviceId.Text);
                Registry.SetString(typeName + "_Host", textHostName.Text);
                Registry.SetString(typeName + "_Port", textPort.Text);
                Registry.SetString(typeName + "_Username", textUsername.Text);
                Registry.SetString(typeName + "_Password", textPassword.Text);
                _terminal.Cashback -= terminal_Cashback;
                _terminal.ConfirmationRequest -= terminal_ConfirmationRequest;
                _terminal.ProcessReferral -= terminal_ProcessReferral;
                _terminal.StatusUpdate -= terminal_StatusUpdate;
                _terminal.Timeout -= terminal_Timeout;
                _terminal.Dispose();
                _terminal = null;
            }
        }

        private void LoadTerminalConfig()
        {
            var typeName = _terminal.GetType().Name;
            textPairingDeviceId.Text = Registry.GetString(typeName + "_PairingDeviceId", textPairingDeviceId.Text);
            textHostName.Text = Registry.GetString(typeName + "_Host", textHostName.Text);
            textPort.Text = Registry.GetString(typeName + "_Port", String.Empty);
            textUsername.Text = Registry.GetString(typeName + "_Username", textUsername.Text);
            textPassword.Text = Registry.GetString(typeName + "_Password", textPassword.Text);

            buttonDiscoverDevices.Enabled = _terminal.TerminalCapabilities.SupportsDeviceDiscovery;
            buttonReconcile.Enabled = _terminal.TerminalCapabilities.SupportsReconciliation;
            buttonUpdate.Enabled = _terminal.TerminalCapabilities.SupportsFirmwareUpdate;

            // Only enable pairing if required
            groupPairing.Enabled = _terminal.TerminalCapabilities.RequiresPairing;
            // Clearing the pairing fields for types that do not need pairing also means the next
            // SaveTerminalConfig stores them empty for this type.
            if (!groupPairing.Enabled)
            {
                textPairingDeviceId.Text = String.Empty;
                textPairingCode.Text = String.Empty;
            }

            // Apply a default port if required
            if (String.IsNullOrWhiteSpace(textPort.Text))
                textPort.Text = String.Format("{0:#0}", _terminal.TerminalConfiguration.Port);

            // Attach event handlers
            _terminal.Cashback += terminal_Cashback;
            // Handlers are attached only after the settings are loaded, and SaveTerminalConfig
            // removes exactly these five, so each handler stays attached once to the current
            // terminal.
            _terminal.ConfirmationRequest += terminal_ConfirmationRequest;
            _terminal.ProcessReferral += terminal_ProcessReferral;
            _terminal.StatusUpdate += terminal_StatusUpdate;
            _terminal.Timeout += terminal_Timeout;
        }

        /// <summary>
        /// Releases the designer component container when disposing, then lets Form release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, their layout and default values, such as port 22000, amount 1000,
        /// auto port 8080 and the checked printer, debug-log, detail and verbose boxes. It also
        /// wires every Click handler, the combo's SelectedIndexChanged and FormClosing. The combo
        /// item text must match the strings in comboTerminal_SelectedIndexChanged, and the item
        /// order must match the indexes in buttonAutoPort_Click. The handler wiring happens here,
        /// before the constructor sets the selection that creates the first terminal.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.textDisplay = new System.Windows.Forms.TextBox();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.groupDisplay = new System.Windows.Forms.GroupBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.checkDetail = new System.Windows.Forms.CheckBox();
            this.checkVerbose = new System.Windows.Forms.CheckBox();
            this.textCommandResult = new System.Windows.Forms.TextBox();
            this.labelResult = new System.Windows.Forms.Label();
            this.groupCommands = new System.Windows.Forms.GroupBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonTerminalState = new System.Windows.Forms.Button();
            this.buttonFullTransaction = new System.Windows.Forms.Button();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.buttonStress = new System.Windows.Forms.Button();
            this.buttonSharedLogin = new System.Windows.Forms.Button();
            this.buttonGetData = new System.Windows.Forms.Button();
            this.buttonReconcile = new System.Windows.Forms.Button();
            this.labelAmount = new System.Windows.Forms.Label();
            this.textAmount = new System.Windows.Forms.TextBox();
            this.buttonRefund = new System.Windows.Forms.Button();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.buttonLogoff = new System.Windows.Forms.Button();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.buttonSale = new System.Windows.Forms.Button();
            this.buttonBridgeDetails = new System.Windows.Forms.Button();
            this.groupConfig = new System.Windows.Forms.GroupBox();
            this.labelUsername = new System.Windows.Forms.Label();
            this.textUsername = new System.Windows.Forms.TextBox();
            this.textApiKey = new System.Windows.Forms.TextBox();
            this.labelApiKey = new System.Windows.Forms.Label();
            this.checkDebugLogs = new System.Windows.Forms.CheckBox();
            this.textLogPath = new System.Windows.Forms.TextBox();
            this.labelLogPath = new System.Windows.Forms.Label();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.checkTerminalPrinter = new System.Windows.Forms.CheckBox();
            this.textPort = new System.Windows.Forms.TextBox();
            this.textHostName = new System.Windows.Forms.TextBox();
            this.labelHostname = new System.Windows.Forms.Label();
            this.groupAdditionalData = new System.Windows.Forms.GroupBox();
            this.buttonLookupGetData = new System.Windows.Forms.Button();
            this.textLookupAmount = new System.Windows.Forms.TextBox();
            this.labelLookupAmount = new System.Windows.Forms.Label();
            this.textLookupReceiptNumber = new System.Windows.Forms.TextBox();
            this.labelLookupReceiptNumber = new System.Windows.Forms.Label();
            this.textLookupTerminalId = new System.Windows.Forms.TextBox();
            this.labelLookupTerminalId = new System.Windows.Forms.Label();
            this.textLookupMerchantId = new System.Windows.Forms.TextBox();
            this.labelLookupMerchantId = new System.Windows.Forms.Label();
            this.groupTerminal = new System.Windows.Forms.GroupBox();
            this.textAutoPort = new System.Windows.Forms.TextBox();
            this.buttonDiscoverDevices = new System.Windows.Forms.Button();
            this.comboTerminal = new System.Windows.Forms.ComboBox();
            this.labelTerminal = new System.Windows.Forms.Label();
            this.groupPairing = new System.Windows.Forms.GroupBox();
            this.labelPairingNote = new System.Windows.Forms.Label();
            this.buttonPair = new System.Windows.Forms.Button();
            this.labelPairingDeviceId = new System.Windows.Forms.Label();
            this.textPairingDeviceId = new System.Windows.Forms.TextBox();
            this.textPairingCode = new System.Windows.Forms.TextBox();
            this.labelPairingCode = new System.Windows.Forms.Label();
            this.buttonAutoPort = new System.Windows.Forms.Button();
            this.groupDisplay.SuspendLayout();
            this.groupCommands.SuspendLayout();
            this.groupConfig.SuspendLayout();
            this.groupAdditionalData.SuspendLayout();
            this.groupTerminal.SuspendLayout();
            this.groupPairing.SuspendLayout();
            this.SuspendLayout();
            // 
            // textDisplay
            // 
            this.textDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textDisplay.Location = new System.Drawing.Point(6, 43);
            this.textDisplay.Multiline = true;
            this.textDisplay.Name = "textDisplay";
            this.textDisplay.Size = new System.Drawing.Size(818, 210);
            this.textDisplay.TabIndex = 2;
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(6, 19);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(120, 23);
            this.buttonConnect.TabIndex = 1;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // groupDisplay
            // 
            this.groupDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDisplay.Controls.Add(this.labelVersion);
            this.groupDisplay.Controls.Add(this.checkDetail);
            this.groupDisplay.Controls.Add(this.checkVerbose);
            this.groupDisplay.Controls.Add(this.textDisplay);
            this.groupDisplay.Controls.Add(this.textCommandResult);
            this.groupDisplay.Controls.Add(this.labelResult);
            this.groupDisplay.Location = new System.Drawing.Point(12, 379);
            this.groupDisplay.Name = "groupDisplay";
            this.groupDisplay.Size = new System.Drawing.Size(830, 283);
            this.groupDisplay.TabIndex = 4;
            this.groupDisplay.TabStop = false;
            this.groupDisplay.Text = "Display";
            // 
            // labelVersion
            // 
            this.labelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(7, 260);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(42, 13);
            this.labelVersion.TabIndex = 3;
            this.labelVersion.Text = "Version";
            // 
            // checkDetail
            // 
            this.checkDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkDetail.AutoSize = true;
            this.checkDetail.Checked = true;
            this.checkDetail.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDetail.Location = new System.Drawing.Point(599, 260);
            this.checkDetail.Name = "checkDetail";
            this.checkDetail.Size = new System.Drawing.Size(116, 17);
            this.checkDetail.TabIndex = 4;
            this.checkDetail.Text = "Transaction detail?";
            this.checkDetail.UseVisualStyleBackColor = true;
            // 
            // checkVerbose
            // 
            this.checkVerbose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkVerbose.AutoSize = true;
            this.checkVerbose.Checked = true;
            this.checkVerbose.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkVerbose.Location = new System.Drawing.Point(723, 260);
            this.checkVerbose.Name = "checkVerbose";
            this.checkVerbose.Size = new System.Drawing.Size(100, 17);
            this.checkVerbose.TabIndex = 5;
            this.checkVerbose.Text = "Verbose errors?";
            this.checkVerbose.UseVisualStyleBackColor = true;
            // 
            // textCommandResult
            // 
            this.textCommandResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textCommandResult.Location = new System.Drawing.Point(107, 19);
            this.textCommandResult.Name = "textCommandResult";
            this.textCommandResult.Size = new System.Drawing.Size(716, 20);
            this.textCommandResult.TabIndex = 1;
            // 
            // labelResult
            // 
            this.labelResult.AutoSize = true;
            this.labelResult.Location = new System.Drawing.Point(6, 21);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(90, 13);
            this.labelResult.TabIndex = 0;
            this.labelResult.Text = "Command Result:";
            // 
            // groupCommands
            // 
            this.groupCommands.Controls.Add(this.buttonCancel);
            this.groupCommands.Controls.Add(this.buttonTerminalState);
            this.groupCommands.Controls.Add(this.buttonFullTransaction);
            this.groupCommands.Controls.Add(this.buttonUpdate);
            this.groupCommands.Controls.Add(this.buttonStress);
            this.groupCommands.Controls.Add(this.buttonSharedLogin);
            this.groupCommands.Controls.Add(this.buttonGetData);
            this.groupCommands.Controls.Add(this.buttonReconcile);
            this.groupCommands.Controls.Add(this.labelAmount);
            this.groupCommands.Controls.Add(this.textAmount);
            this.groupCommands.Controls.Add(this.buttonRefund);
            this.groupCommands.Controls.Add(this.buttonDisconnect);
            this.groupCommands.Controls.Add(this.buttonLogoff);
            this.groupCommands.Controls.Add(this.buttonLogin);
            this.groupCommands.Controls.Add(this.buttonSale);
            this.groupCommands.Controls.Add(this.buttonConnect);
            this.groupCommands.Location = new System.Drawing.Point(446, 136);
            this.groupCommands.Name = "groupCommands";
            this.groupCommands.Size = new System.Drawing.Size(396, 237);
            this.groupCommands.TabIndex = 3;
            this.groupCommands.TabStop = false;
            this.groupCommands.Text = "Terminal Commands";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(63, 107);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(120, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonTerminalState
            // 
            this.buttonTerminalState.Location = new System.Drawing.Point(267, 19);
            this.buttonTerminalState.Name = "buttonTerminalState";
            this.buttonTerminalState.Size = new System.Drawing.Size(120, 23);
            this.buttonTerminalState.TabIndex = 0;
            this.buttonTerminalState.Text = "Terminal State?";
            this.buttonTerminalState.UseVisualStyleBackColor = true;
            this.buttonTerminalState.Click += new System.EventHandler(this.buttonTerminalState_Click);
            // 
            // buttonFullTransaction
            // 
            this.buttonFullTransaction.Location = new System.Drawing.Point(267, 194);
            this.buttonFullTransaction.Name = "buttonFullTransaction";
            this.buttonFullTransaction.Size = new System.Drawing.Size(120, 23);
            this.buttonFullTransaction.TabIndex = 15;
            this.buttonFullTransaction.Text = "Login, Sale, Logout";
            this.buttonFullTransaction.UseVisualStyleBackColor = true;
            this.buttonFullTransaction.Click += new System.EventHandler(this.buttonFullTransaction_Click);
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Location = new System.Drawing.Point(132, 136);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(120, 23);
            this.buttonUpdate.TabIndex = 11;
            this.buttonUpdate.Text = "Call TMS (Update)";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // buttonStress
            // 
            this.buttonStress.Location = new System.Drawing.Point(267, 165);
            this.buttonStress.Name = "buttonStress";
            this.buttonStress.Size = new System.Drawing.Size(120, 23);
            this.buttonStress.TabIndex = 14;
            this.buttonStress.Text = "Login Stress Test";
            this.buttonStress.UseVisualStyleBackColor = true;
            this.buttonStress.Click += new System.EventHandler(this.buttonStress_Click);
            // 
            // buttonSharedLogin
            // 
            this.buttonSharedLogin.Location = new System.Drawing.Point(189, 48);
            this.buttonSharedLogin.Name = "buttonSharedLogin";
            this.buttonSharedLogin.Size = new System.Drawing.Size(120, 23);
            this.buttonSharedLogin.TabIndex = 3;
            this.buttonSharedLogin.Text = "Shared Login";
            this.buttonSharedLogin.UseVisualStyleBackColor = true;
            this.buttonSharedLogin.Click += new System.EventHandler(this.buttonSharedLogin_Click);
            // 
            // buttonGetData
            // 
            this.buttonGetData.Location = new System.Drawing.Point(189, 107);
            this.buttonGetData.Name = "buttonGetData";
            this.buttonGetData.Size = new System.Drawing.Size(120, 23);
            this.buttonGetData.TabIndex = 9;
            this.buttonGetData.Text = "Get Post Data";
            this.buttonGetData.UseVisualStyleBackColor = true;
            this.buttonGetData.Click += new System.EventHandler(this.buttonGetData_Click);
            // 
            // buttonReconcile
            // 
            this.buttonReconcile.Location = new System.Drawing.Point(6, 136);
            this.buttonReconcile.Name = "buttonReconcile";
            this.buttonReconcile.Size = new System.Drawing.Size(120, 23);
            this.buttonReconcile.TabIndex = 10;
            this.buttonReconcile.Text = "Reconcile";
            this.buttonReconcile.UseVisualStyleBackColor = true;
            this.buttonReconcile.Click += new System.EventHandler(this.buttonReconcile_Click);
            // 
            // labelAmount
            // 
            this.labelAmount.AutoSize = true;
            this.labelAmount.Location = new System.Drawing.Point(267, 82);
            this.labelAmount.Name = "labelAmount";
            this.labelAmount.Size = new System.Drawing.Size(46, 13);
            this.labelAmount.TabIndex = 4;
            this.labelAmount.Text = "Amount:";
            // 
            // textAmount
            // 
            this.textAmount.Location = new System.Drawing.Point(319, 79);
            this.textAmount.Name = "textAmount";
            this.textAmount.Size = new System.Drawing.Size(68, 20);
            this.textAmount.TabIndex = 5;
            this.textAmount.Text = "1000";
            this.textAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonRefund
            // 
            this.buttonRefund.Location = new System.Drawing.Point(132, 77);
            this.buttonRefund.Name = "buttonRefund";
            this.buttonRefund.Size = new System.Drawing.Size(120, 23);
            this.buttonRefund.TabIndex = 7;
            this.buttonRefund.Text = "Refund";
            this.buttonRefund.UseVisualStyleBackColor = true;
            this.buttonRefund.Click += new System.EventHandler(this.buttonRefund_Click);
            // 
            // buttonDisconnect
            // 
            this.buttonDisconnect.Location = new System.Drawing.Point(6, 194);
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Size = new System.Drawing.Size(120, 23);
            this.buttonDisconnect.TabIndex = 13;
            this.buttonDisconnect.Text = "Disconnect";
            this.buttonDisconnect.UseVisualStyleBackColor = true;
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
            // 
            // buttonLogoff
            // 
            this.buttonLogoff.Location = new System.Drawing.Point(63, 165);
            this.buttonLogoff.Name = "buttonLogoff";
            this.buttonLogoff.Size = new System.Drawing.Size(120, 23);
            this.buttonLogoff.TabIndex = 12;
            this.buttonLogoff.Text = "Logoff";
            this.buttonLogoff.UseVisualStyleBackColor = true;
            this.buttonLogoff.Click += new System.EventHandler(this.buttonLogoff_Click);
            // 
            // buttonLogin
            // 
            this.buttonLogin.Location = new System.Drawing.Point(63, 48);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(120, 23);
            this.buttonLogin.TabIndex = 2;
            this.buttonLogin.Text = "Login";
            this.buttonLogin.UseVisualStyleBackColor = true;
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // buttonSale
            // 
            this.buttonSale.Location = new System.Drawing.Point(6, 77);
            this.buttonSale.Name = "buttonSale";
            this.buttonSale.Size = new System.Drawing.Size(120, 23);
            this.buttonSale.TabIndex = 6;
            this.buttonSale.Text = "Sale";
            this.buttonSale.UseVisualStyleBackColor = true;
            this.buttonSale.Click += new System.EventHandler(this.buttonSale_Click);
            // 
            // buttonBridgeDetails
            // 
            this.buttonBridgeDetails.Location = new System.Drawing.Point(701, 18);
            this.buttonBridgeDetails.Name = "buttonBridgeDetails";
            this.buttonBridgeDetails.Size = new System.Drawing.Size(120, 23);
            this.buttonBridgeDetails.TabIndex = 3;
            this.buttonBridgeDetails.Text = "Assembly Info";
            this.buttonBridgeDetails.UseVisualStyleBackColor = true;
            this.buttonBridgeDetails.Click += new System.EventHandler(this.buttonBridgeDetails_Click);
            // 
            // groupConfig
            // 
            this.groupConfig.Controls.Add(this.labelUsername);
            this.groupConfig.Controls.Add(this.textUsername);
            this.groupConfig.Controls.Add(this.textApiKey);
            this.groupConfig.Controls.Add(this.labelApiKey);
            this.groupConfig.Controls.Add(this.checkDebugLogs);
            this.groupConfig.Controls.Add(this.textLogPath);
            this.groupConfig.Controls.Add(this.labelLogPath);
            this.groupConfig.Controls.Add(this.textPassword);
            this.groupConfig.Controls.Add(this.labelPassword);
            this.groupConfig.Controls.Add(this.checkTerminalPrinter);
            this.groupConfig.Controls.Add(this.textPort);
            this.groupConfig.Controls.Add(this.textHostName);
            this.groupConfig.Controls.Add(this.labelHostname);
            this.groupConfig.Location = new System.Drawing.Point(12, 136);
            this.groupConfig.Name = "groupConfig";
            this.groupConfig.Size = new System.Drawing.Size(422, 129);
            this.groupConfig.TabIndex = 1;
            this.groupConfig.TabStop = false;
            this.groupConfig.Text = "Configuration";
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(6, 52);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(58, 13);
            this.labelUsername.TabIndex = 4;
            this.labelUsername.Text = "Username:";
            // 
            // textUsername
            // 
            this.textUsername.Location = new System.Drawing.Point(81, 49);
            this.textUsername.Name = "textUsername";
            this.textUsername.Size = new System.Drawing.Size(120, 20);
            this.textUsername.TabIndex = 5;
            this.textUsername.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textApiKey
            // 
            this.textApiKey.Location = new System.Drawing.Point(81, 99);
            this.textApiKey.Name = "textApiKey";
            this.textApiKey.Size = new System.Drawing.Size(186, 20);
            this.textApiKey.TabIndex = 12;
            this.textApiKey.Text = "YOUR-API-KEY";
            // 
            // labelApiKey
            // 
            this.labelApiKey.AutoSize = true;
            this.labelApiKey.Location = new System.Drawing.Point(6, 102);
            this.labelApiKey.Name = "labelApiKey";
            this.labelApiKey.Size = new System.Drawing.Size(48, 13);
            this.labelApiKey.TabIndex = 11;
            this.labelApiKey.Text = "API Key:";
            // 
            // checkDebugLogs
            // 
            this.checkDebugLogs.AutoSize = true;
            this.checkDebugLogs.Checked = true;
            this.checkDebugLogs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDebugLogs.Location = new System.Drawing.Point(279, 78);
            this.checkDebugLogs.Name = "checkDebugLogs";
            this.checkDebugLogs.Size = new System.Drawing.Size(114, 17);
            this.checkDebugLogs.TabIndex = 10;
            this.checkDebugLogs.Text = "Enable debug logs";
            this.checkDebugLogs.UseVisualStyleBackColor = true;
            // 
            // textLogPath
            // 
            this.textLogPath.Location = new System.Drawing.Point(81, 75);
            this.textLogPath.Name = "textLogPath";
            this.textLogPath.Size = new System.Drawing.Size(186, 20);
            this.textLogPath.TabIndex = 9;
            this.textLogPath.Text = "C:\\Logs\\CallevanBridge\\";
            // 
            // labelLogPath
            // 
            this.labelLogPath.AutoSize = true;
            this.labelLogPath.Location = new System.Drawing.Point(6, 78);
            this.labelLogPath.Name = "labelLogPath";
            this.labelLogPath.Size = new System.Drawing.Size(53, 13);
            this.labelLogPath.TabIndex = 8;
            this.labelLogPath.Text = "Log Path:";
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(279, 49);
            this.textPassword.Name = "textPassword";
            this.textPassword.Size = new System.Drawing.Size(120, 20);
            this.textPassword.TabIndex = 7;
            this.textPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(207, 52);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(56, 13);
            this.labelPassword.TabIndex = 6;
            this.labelPassword.Text = "Password:";
            // 
            // checkTerminalPrinter
            // 
            this.checkTerminalPrinter.AutoSize = true;
            this.checkTerminalPrinter.Checked = true;
            this.checkTerminalPrinter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkTerminalPrinter.Location = new System.Drawing.Point(279, 25);
            this.checkTerminalPrinter.Name = "checkTerminalPrinter";
            this.checkTerminalPrinter.Size = new System.Drawing.Size(141, 17);
            this.checkTerminalPrinter.TabIndex = 3;
            this.checkTerminalPrinter.Text = "Print receipts on terminal";
            this.checkTerminalPrinter.UseVisualStyleBackColor = true;
            // 
            // textPort
            // 
            this.textPort.Location = new System.Drawing.Point(207, 23);
            this.textPort.Name = "textPort";
            this.textPort.Size = new System.Drawing.Size(60, 20);
            this.textPort.TabIndex = 2;
            this.textPort.Text = "22000";
            this.textPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textHostName
            // 
            this.textHostName.Location = new System.Drawing.Point(81, 23);
            this.textHostName.Name = "textHostName";
            this.textHostName.Size = new System.Drawing.Size(120, 20);
            this.textHostName.TabIndex = 1;
            this.textHostName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelHostname
            // 
            this.labelHostname.AutoSize = true;
            this.labelHostname.Location = new System.Drawing.Point(6, 26);
            this.labelHostname.Name = "labelHostname";
            this.labelHostname.Size = new System.Drawing.Size(32, 13);
            this.labelHostname.TabIndex = 0;
            this.labelHostname.Text = "Host:";
            // 
            // groupAdditionalData
            // 
            this.groupAdditionalData.Controls.Add(this.buttonLookupGetData);
            this.groupAdditionalData.Controls.Add(this.textLookupAmount);
            this.groupAdditionalData.Controls.Add(this.labelLookupAmount);
            this.groupAdditionalData.Controls.Add(this.textLookupReceiptNumber);
            this.groupAdditionalData.Controls.Add(this.labelLookupReceiptNumber);
            this.groupAdditionalData.Controls.Add(this.textLookupTerminalId);
            this.groupAdditionalData.Controls.Add(this.labelLookupTerminalId);
            this.groupAdditionalData.Controls.Add(this.textLookupMerchantId);
            this.groupAdditionalData.Controls.Add(this.labelLookupMerchantId);
            this.groupAdditionalData.Location = new System.Drawing.Point(12, 272);
            this.groupAdditionalData.Margin = new System.Windows.Forms.Padding(2);
            this.groupAdditionalData.Name = "groupAdditionalData";
            this.groupAdditionalData.Padding = new System.Windows.Forms.Padding(2);
            this.groupAdditionalData.Size = new System.Drawing.Size(422, 102);
            this.groupAdditionalData.TabIndex = 2;
            this.groupAdditionalData.TabStop = false;
            this.groupAdditionalData.Text = "Get Transaction Data";
            // 
            // buttonLookupGetData
            // 
            this.buttonLookupGetData.Location = new System.Drawing.Point(283, 73);
            this.buttonLookupGetData.Name = "buttonLookupGetData";
            this.buttonLookupGetData.Size = new System.Drawing.Size(120, 23);
            this.buttonLookupGetData.TabIndex = 8;
            this.buttonLookupGetData.Text = "Get Data";
            this.buttonLookupGetData.UseVisualStyleBackColor = true;
            this.buttonLookupGetData.Click += new System.EventHandler(this.buttonLookupGetData_Click);
            // 
            // textLookupAmount
            // 
            this.textLookupAmount.Location = new System.Drawing.Point(342, 46);
            this.textLookupAmount.Name = "textLookupAmount";
            this.textLookupAmount.Size = new System.Drawing.Size(61, 20);
            this.textLookupAmount.TabIndex = 7;
            this.textLookupAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelLookupAmount
            // 
            this.labelLookupAmount.AutoSize = true;
            this.labelLookupAmount.Location = new System.Drawing.Point(224, 48);
            this.labelLookupAmount.Name = "labelLookupAmount";
            this.labelLookupAmount.Size = new System.Drawing.Size(46, 13);
            this.labelLookupAmount.TabIndex = 6;
            this.labelLookupAmount.Text = "Amount:";
            // 
            // textLookupReceiptNumber
            // 
            this.textLookupReceiptNumber.Location = new System.Drawing.Point(342, 21);
            this.textLookupReceiptNumber.Name = "textLookupReceiptNumber";
            this.textLookupReceiptNumber.Size = new System.Drawing.Size(61, 20);
            this.textLookupReceiptNumber.TabIndex = 3;
            this.textLookupReceiptNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelLookupReceiptNumber
            // 
            this.labelLookupReceiptNumber.AutoSize = true;
            this.labelLookupReceiptNumber.Location = new System.Drawing.Point(224, 24);
            this.labelLookupReceiptNumber.Name = "labelLookupReceiptNumber";
            this.labelLookupReceiptNumber.Size = new System.Drawing.Size(87, 13);
            this.labelLookupReceiptNumber.TabIndex = 2;
            this.labelLookupReceiptNumber.Text = "Receipt Number:";
            // 
            // textLookupTerminalId
            // 
            this.textLookupTerminalId.Location = new System.Drawing.Point(81, 46);
            this.textLookupTerminalId.Name = "textLookupTerminalId";
            this.textLookupTerminalId.Size = new System.Drawing.Size(120, 20);
            this.textLookupTerminalId.TabIndex = 5;
            this.textLookupTerminalId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelLookupTerminalId
            // 
            this.labelLookupTerminalId.AutoSize = true;
            this.labelLookupTerminalId.Location = new System.Drawing.Point(6, 48);
            this.labelLookupTerminalId.Name = "labelLookupTerminalId";
            this.labelLookupTerminalId.Size = new System.Drawing.Size(64, 13);
            this.labelLookupTerminalId.TabIndex = 4;
            this.labelLookupTerminalId.Text = "Terminal ID:";
            // 
            // textLookupMerchantId
            // 
            this.textLookupMerchantId.Location = new System.Drawing.Point(81, 21);
            this.textLookupMerchantId.Name = "textLookupMerchantId";
            this.textLookupMerchantId.Size = new System.Drawing.Size(120, 20);
            this.textLookupMerchantId.TabIndex = 1;
            this.textLookupMerchantId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelLookupMerchantId
            // 
            this.labelLookupMerchantId.AutoSize = true;
            this.labelLookupMerchantId.Location = new System.Drawing.Point(6, 24);
            this.labelLookupMerchantId.Name = "labelLookupMerchantId";
            this.labelLookupMerchantId.Size = new System.Drawing.Size(69, 13);
            this.labelLookupMerchantId.TabIndex = 0;
            this.labelLookupMerchantId.Text = "Merchant ID:";
            // 
            // groupTerminal
            // 
            this.groupTerminal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupTerminal.Controls.Add(this.buttonAutoPort);
            this.groupTerminal.Controls.Add(this.textAutoPort);
            this.groupTerminal.Controls.Add(this.buttonDiscoverDevices);
            this.groupTerminal.Controls.Add(this.buttonBridgeDetails);
            this.groupTerminal.Controls.Add(this.comboTerminal);
            this.groupTerminal.Controls.Add(this.labelTerminal);
            this.groupTerminal.Location = new System.Drawing.Point(12, 12);
            this.groupTerminal.Name = "groupTerminal";
            this.groupTerminal.Size = new System.Drawing.Size(830, 55);
            this.groupTerminal.TabIndex = 0;
            this.groupTerminal.TabStop = false;
            this.groupTerminal.Text = "TerminalType";
            // 
            // textAutoPort
            // 
            this.textAutoPort.Location = new System.Drawing.Point(440, 20);
            this.textAutoPort.Name = "textAutoPort";
            this.textAutoPort.Size = new System.Drawing.Size(60, 20);
            this.textAutoPort.TabIndex = 13;
            this.textAutoPort.Text = "8080";
            this.textAutoPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonDiscoverDevices
            // 
            this.buttonDiscoverDevices.Location = new System.Drawing.Point(575, 18);
            this.buttonDiscoverDevices.Name = "buttonDiscoverDevices";
            this.buttonDiscoverDevices.Size = new System.Drawing.Size(120, 23);
            this.buttonDiscoverDevices.TabIndex = 2;
            this.buttonDiscoverDevices.Text = "Discover Devices";
            this.buttonDiscoverDevices.UseVisualStyleBackColor = true;
            this.buttonDiscoverDevices.Click += new System.EventHandler(this.buttonDiscoverDevices_Click);
            // 
            // comboTerminal
            // 
            this.comboTerminal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTerminal.FormattingEnabled = true;
            this.comboTerminal.Items.AddRange(new object[] {
            "Terminal Simulator",
            "Kinetic Smart",
            "PAX WebLink",
            "Spire SPx"});
            this.comboTerminal.Location = new System.Drawing.Point(81, 19);
            this.comboTerminal.Name = "comboTerminal";
            this.comboTerminal.Size = new System.Drawing.Size(322, 21);
            this.comboTerminal.TabIndex = 1;
            this.comboTerminal.SelectedIndexChanged += new System.EventHandler(this.comboTerminal_SelectedIndexChanged);
            // 
            // labelTerminal
            // 
            this.labelTerminal.AutoSize = true;
            this.labelTerminal.Location = new System.Drawing.Point(7, 22);
            this.labelTerminal.Name = "labelTerminal";
            this.labelTerminal.Size = new System.Drawing.Size(50, 13);
            this.labelTerminal.TabIndex = 0;
            this.labelTerminal.Text = "Terminal:";
            // 
            // groupPairing
            // 
            this.groupPairing.Controls.Add(this.labelPairingNote);
            this.groupPairing.Controls.Add(this.buttonPair);
            this.groupPairing.Controls.Add(this.labelPairingDeviceId);
            this.groupPairing.Controls.Add(this.textPairingDeviceId);
            this.groupPairing.Controls.Add(this.textPairingCode);
            this.groupPairing.Controls.Add(this.labelPairingCode);
            this.groupPairing.Location = new System.Drawing.Point(12, 73);
            this.groupPairing.Name = "groupPairing";
            this.groupPairing.Size = new System.Drawing.Size(830, 57);
            this.groupPairing.TabIndex = 5;
            this.groupPairing.TabStop = false;
            this.groupPairing.Text = "Device Pairing";
            // 
            // labelPairingNote
            // 
            this.labelPairingNote.AutoSize = true;
            this.labelPairingNote.Location = new System.Drawing.Point(566, 26);
            this.labelPairingNote.Name = "labelPairingNote";
            this.labelPairingNote.Size = new System.Drawing.Size(218, 13);
            this.labelPairingNote.TabIndex = 18;
            this.labelPairingNote.Text = "Note: Have you set the IP address and port?";
            // 
            // buttonPair
            // 
            this.buttonPair.Location = new System.Drawing.Point(440, 21);
            this.buttonPair.Name = "buttonPair";
            this.buttonPair.Size = new System.Drawing.Size(120, 23);
            this.buttonPair.TabIndex = 17;
            this.buttonPair.Text = "Pair";
            this.buttonPair.UseVisualStyleBackColor = true;
            this.buttonPair.Click += new System.EventHandler(this.buttonPair_Click);
            // 
            // labelPairingDeviceId
            // 
            this.labelPairingDeviceId.AutoSize = true;
            this.labelPairingDeviceId.Location = new System.Drawing.Point(6, 26);
            this.labelPairingDeviceId.Name = "labelPairingDeviceId";
            this.labelPairingDeviceId.Size = new System.Drawing.Size(58, 13);
            this.labelPairingDeviceId.TabIndex = 8;
            this.labelPairingDeviceId.Text = "Device ID:";
            // 
            // textPairingDeviceId
            // 
            this.textPairingDeviceId.Location = new System.Drawing.Point(81, 23);
            this.textPairingDeviceId.Name = "textPairingDeviceId";
            this.textPairingDeviceId.Size = new System.Drawing.Size(120, 20);
            this.textPairingDeviceId.TabIndex = 9;
            this.textPairingDeviceId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textPairingCode
            // 
            this.textPairingCode.Location = new System.Drawing.Point(279, 23);
            this.textPairingCode.Name = "textPairingCode";
            this.textPairingCode.Size = new System.Drawing.Size(120, 20);
            this.textPairingCode.TabIndex = 11;
            this.textPairingCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelPairingCode
            // 
            this.labelPairingCode.AutoSize = true;
            this.labelPairingCode.Location = new System.Drawing.Point(207, 26);
            this.labelPairingCode.Name = "labelPairingCode";
            this.labelPairingCode.Size = new System.Drawing.Size(70, 13);
            this.labelPairingCode.TabIndex = 10;
            this.labelPairingCode.Text = "Pairing Code:";
            // 
            // buttonAutoPort
            // 
            this.buttonAutoPort.Location = new System.Drawing.Point(506, 18);
            this.buttonAutoPort.Name = "buttonAutoPort";
            this.buttonAutoPort.Size = new System.Drawing.Size(54, 23);
            this.buttonAutoPort.TabIndex = 14;
            this.buttonAutoPort.Text = "Auto";
            this.buttonAutoPort.UseVisualStyleBackColor = true;
            this.buttonAutoPort.Click += new System.EventHandler(this.buttonAutoPort_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(854, 674);
            this.Controls.Add(this.groupPairing);
            this.Controls.Add(this.groupTerminal);
            this.Controls.Add(this.groupAdditionalData);
            this.Controls.Add(this.groupConfig);
            this.Controls.Add(this.groupCommands);
            this.Controls.Add(this.groupDisplay);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1280, 1024);
            this.MinimumSize = new System.Drawing.Size(416, 480);
            this.Name = "Main";
            this.Text = "Terminal Test Form";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.groupDisplay.ResumeLayout(false);
            this.groupDisplay.PerformLayout();
            this.groupCommands.ResumeLayout(false);
            this.groupCommands.PerformLayout();
            this.groupConfig.ResumeLayout(false);
            this.groupConfig.PerformLayout();
            this.groupAdditionalData.ResumeLayout(false);
            this.groupAdditionalData.PerformLayout();
            this.groupTerminal.ResumeLayout(false);
            this.groupTerminal.PerformLayout();
            this.groupPairing.ResumeLayout(false);
            this.groupPairing.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
