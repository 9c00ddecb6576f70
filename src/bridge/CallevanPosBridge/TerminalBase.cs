/*
 * Drives every terminal type through one state machine and one error policy. Each public operation
 * wraps an abstract On hook of the subclass, checks the state it needs and updates the state on
 * success. Every operation goes through Run, which logs it, records any exception in AllErrors and
 * returns a failure value instead of throwing, so callers test the result and read AllErrors.
 * Subclasses ask the POS for confirmations, referral codes and cashback through events, and
 * defaults apply when nobody handles them. Calls go in the order Connect, Login or SharedLogin,
 * transactions, Logout and Close; Dispose closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace Callevan.Pos.Bridge
{
    public abstract class TerminalBase : IDisposable
    {
        /// <summary>
        /// Set by Cancel, reset when SharedLogin starts, and waited on between its login attempts.
        /// </summary>
        private readonly ManualResetEvent _cancelled = new ManualResetEvent(false);
        /// <summary>
        /// The most recent transaction's detail, kept apart from TransactionDetail so that Clear
        /// and lookups leave it for GetPostTransactionDetail.
        /// </summary>
        private TransactionDetail _lastTransaction = new TransactionDetail();

        protected TerminalBase(int defaultPort, TerminalCapabilities capabilities)
        {
            AllErrors = new List<Exception>();
            TransactionDetail = new TransactionDetail();
            // Port starts at the terminal type's default port; the caller fills in the other
            // settings.
            TerminalConfiguration = new TerminalConfiguration { Port = defaultPort };
            TerminalCapabilities = capabilities;
        }

        public event EventHandler<StatusUpdateEventArgs> StatusUpdate;

        public event EventHandler<ConfirmationRequestEventArgs> ConfirmationRequest;

        public event EventHandler<ProcessReferralEventArgs> ProcessReferral;

        public event EventHandler<CashbackEventArgs> Cashback;

        public event EventHandler<TimeoutEventArgs> Timeout;

        public List<Exception> AllErrors { get; private set; }

        public TransactionDetail TransactionDetail { get; protected set; }

        public TerminalConfiguration TerminalConfiguration { get; private set; }

        public TerminalCapabilities TerminalCapabilities { get; private set; }

        public string TerminalVersion { get; private set; }

        public TerminalState TerminalState { get; protected set; }

        /// <summary>
        /// Resets errors and detail before a new operation; _lastTransaction is kept, so a
        /// post-transaction lookup still works afterwards.
        /// </summary>
        public void Clear()
        {
            AllErrors.Clear();
            TransactionDetail = new TransactionDetail();
        }

        public bool Connect()
        {
            // Closing first logs out and drops any earlier connection, so a failed OnConnect
            // leaves the state Disconnected.
            Close();
            return Run("Connect", () =>
            {
                OnConnect();
                TerminalState = TerminalState.Connected;
                return true;
            }, false);
        }

        public bool Login()
        {
            return Run("Login", LoginToTerminal, false);
        }

        /// <summary>
        /// Retries login while another POS holds the device, about once a second, until it
        /// succeeds, the Timeout handler gives up, or Cancel is called.
        /// </summary>
        public bool SharedLogin()
        {
            return Run("Shared login", () =>
            {
                _cancelled.Reset();
                // Connect records its own error and returns false, and this login then fails
                // without trying.
                if (TerminalState == TerminalState.Disconnected && !Connect())
                    return false;

                var started = DateTime.Now;
                var count = 0;
                while (true)
                {
                    try
                    {
                        // A successful attempt leaves the loop with true; an exception raised
                        // while the state is not InUse escapes to Run and fails the login.
                        return LoginToTerminal();
                    }
                    catch (Exception ex) when (TerminalState == TerminalState.InUse)
                    {
                        Log("Waiting: " + ex.Message);
                    }

                    // With SharedLoginTimeout 30000, Timeout fires after 30 s and, once count is
                    // 1, again after 60 s, so each interval gets one event.
                    if (DateTime.Now - started >= TimeSpan.FromMilliseconds((count + 1.0) * TerminalConfiguration.SharedLoginTimeout))
                    {
                        // Count starts at 1. Continue defaults to false, so without a handler the
                        // first timeout gives up.
                        var args = new TimeoutEventArgs { Source = TimeoutSource.SharedLogin, Count = ++count, TotalDuration = DateTime.Now - started };
                        if (Timeout != null)
                            Timeout(this, args);
                        if (!args.Continue)
                            throw new TimeoutException(String.Format("Shared login gave up after {0:0} seconds: the terminal is in use by another POS.", args.TotalDuration.TotalSeconds));
                    }

                    // Waits one second between attempts but wakes at once when Cancel is called.
                    if (_cancelled.WaitOne(1000))
                        throw new OperationCanceledException("Shared login cancelled.");
                }
            }, false);
        }

        /// <summary>
        /// Only SharedLogin waits on this event; other operations run to completion.
        /// </summary>
        public void Cancel()
        {
            Log("Cancel");
            _cancelled.Set();
        }

        public bool Logout()
        {
            return Run("Logout", () =>
            {
                // Fails unless logged in; a successful logout leaves the connection open.
                RequireState(TerminalState.LoggedIn);
                OnLogout();
                TerminalState = TerminalState.Connected;
                return true;
            }, false);
        }

        public void Close()
        {
            // Logs out first so the device hears it before the connection closes. OnClose runs
            // even when already disconnected, and errors are recorded, not thrown.
            if (TerminalState == TerminalState.LoggedIn)
                Logout();
            Run("Close", () =>
            {
                OnClose();
                TerminalState = TerminalState.Disconnected;
                return true;
            }, false);
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Returns Failed when not logged in or when the hook throws.
        /// </summary>
        public TransactionResult StartTransaction(TransactionType transactionType, int amount)
        {
            return Run(String.Format("{0} of {1}", transactionType, amount), () =>
            {
                RequireState(TerminalState.LoggedIn);
                var result = OnStartTransaction(transactionType, amount);
                // Reached only when the hook returns, so a failed transaction leaves the previous
                // one as the lookup target.
                _lastTransaction = TransactionDetail;
                return result;
            }, TransactionResult.Failed);
        }

        public bool ReconcileTotals()
        {
            return Run("Reconcile totals", () =>
            {
                RequireState(TerminalState.LoggedIn);
                OnReconcileTotals();
                return true;
            }, false);
        }

        public bool UpdateFirmware()
        {
            return Run("Update firmware", () =>
            {
                // Any state but Disconnected passes, so a logged-in terminal may update too.
                RequireState(TerminalState.Connected);
                OnUpdateFirmware();
                return true;
            }, false);
        }

        public bool Pair(string deviceId, string pairingCode)
        {
            return Run("Pair", () =>
            {
                // Connects when needed but does not log in.
                if (TerminalState == TerminalState.Disconnected && !Connect())
                    return false;
                OnPair(deviceId, pairingCode);
                return true;
            }, false);
        }

        public List<DiscoveredTerminal> DiscoverTerminals(int timeout)
        {
            // An empty list can mean no devices answered or the discovery failed, so check
            // AllErrors.
            return Run("Discover terminals", () => OnDiscoverTerminals(timeout), new List<DiscoveredTerminal>());
        }

        /// <summary>
        /// No state check: the default lookup uses the remote API, not the device connection.
        /// </summary>
        public bool GetTransactionDetail(string merchantId, string terminalId, int receiptNumber, int amount)
        {
            return Run("Get transaction detail", () =>
            {
                TransactionDetail = OnGetTransactionDetail(merchantId, terminalId, receiptNumber, amount);
                return true;
            }, false);
        }

        /// <summary>
        /// Looks up the last transaction and copies only the cross-reference and tracking token
        /// onto it. That object becomes TransactionDetail, so both fields now refer to one object.
        /// </summary>
        public bool GetPostTransactionDetail(bool wait)
        {
            return Run("Get post transaction detail", () =>
            {
                var transaction = _lastTransaction;
                // Reuses LoginTimeout as the wait limit; 10000 allows about ten attempts a second
                // apart.
                var deadline = DateTime.Now.AddMilliseconds(TerminalConfiguration.LoginTimeout);
                while (true)
                {
                    try
                    {
                        var detail = OnGetTransactionDetail(transaction.MerchantId, transaction.TerminalId, transaction.ReceiptNumber, transaction.Amount);
                        transaction.CrossReference = detail.CrossReference;
                        transaction.CardTrackingToken = detail.CardTrackingToken;
                        TransactionDetail = transaction;
                        return true;
                    }
                    catch (KeyNotFoundException ex) when (wait && DateTime.Now < deadline)
                    {
                        Log("Waiting: " + ex.Message);
                        Thread.Sleep(1000);
                    }
                }
            }, false);
        }

        protected abstract void OnConnect();

        protected abstract string OnLogin();

        protected abstract void OnLogout();

        protected abstract void OnClose();

        protected abstract TransactionResult OnStartTransaction(TransactionType transactionType, int amount);

        protected abstract void OnReconcileTotals();

        protected abstract void OnUpdateFirmware();

        protected virtual void OnPair(string deviceId, string pairingCode)
        {
            // Run turns this into a false result and an entry in AllErrors.
            throw new NotSupportedException("This terminal does not pair.");
        }

        protected virtual List<DiscoveredTerminal> OnDiscoverTerminals(int timeout)
        {
            throw new NotSupportedException("This terminal does not support discovery.");
        }

        protected virtual TransactionDetail OnGetTransactionDetail(string merchantId, string terminalId, int receiptNumber, int amount)
        {
            // The query is appended straight to CallevanApiUrl, so that base must end in a slash.
            // Null identifiers are sent as empty values.
            var url = String.Format("{0}transactions?merchantId={1}&terminalId={2}&receiptNumber={3}&amount={4}", TerminalConfiguration.CallevanApiUrl, Uri.EscapeDataString(merchantId ?? String.Empty), Uri.EscapeDataString(terminalId ?? String.Empty), receiptNumber, amount);
            Log("Sent: GET " + url);
            using (var client = new WebClient())
            {
                // The API key goes in an ApiKey request header.
                client.Headers["ApiKey"] = TerminalConfiguration.CallevanApiKey;
                try
                {
                    var json = client.DownloadString(url);
                    Log("Received: " + json);
                    return TransactionDetail.FromJson(json);
                }
                catch (WebException ex) when (ex.Response is HttpWebResponse)
                {
                    var response = (HttpWebResponse)ex.Response;
                    var message = String.Format("Callevan API: {0}", new StreamReader(response.GetResponseStream()).ReadToEnd());
                    // Not found becomes KeyNotFoundException, so GetPostTransactionDetail can wait
                    // for the record to appear. Other HTTP errors are rethrown with the response
                    // body, and failures without an HTTP response pass through unchanged.
                    if (response.StatusCode == HttpStatusCode.NotFound)
                        throw new KeyNotFoundException(message);
                    throw new WebException(message, ex);
                }
            }
        }

        /// <summary>
        /// Handlers run synchronously on the thread doing the terminal operation.
        /// </summary>
        protected void RaiseStatusUpdate(TerminalStatus status, string message)
        {
            Log(String.Format("Status {0}: {1}", status, message));
            if (StatusUpdate != null)
                StatusUpdate(this, new StatusUpdateEventArgs { Status = status, Message = message });
        }

        /// <summary>
        /// Continue starts false, so without a handler the confirmation is refused.
        /// </summary>
        protected bool RequestConfirmation(ConfirmationType confirmationType)
        {
            var args = new ConfirmationRequestEventArgs { ConfirmationType = confirmationType };
            if (ConfirmationRequest != null)
                ConfirmationRequest(this, args);
            return args.Continue;
        }

        /// <summary>
        /// Starts empty and maps null to empty, so without a handler the referral is refused.
        /// </summary>
        protected string RequestReferral()
        {
            var args = new ProcessReferralEventArgs { AuthorisationCode = String.Empty };
            if (ProcessReferral != null)
                ProcessReferral(this, args);
            return args.AuthorisationCode ?? String.Empty;
        }

        /// <summary>
        /// Continue starts true, so cashback is accepted unless a handler refuses.
        /// </summary>
        protected bool RequestCashback(int amount)
        {
            var args = new CashbackEventArgs { Amount = amount, Continue = true };
            if (Cashback != null)
                Cashback(this, args);
            return args.Continue;
        }

        /// <summary>
        /// Writes nothing unless debug logging is on. There is one file per local date, and each
        /// line holds the time, the concrete class name and the message.
        /// </summary>
        protected void Log(string message)
        {
            if (!TerminalConfiguration.EnableDebugLogging)
                return;
            Directory.CreateDirectory(TerminalConfiguration.DebugLogPath);
            var path = Path.Combine(TerminalConfiguration.DebugLogPath, String.Format("CallevanPosBridge-{0:yyyy-MM-dd}.log", DateTime.Now));
            File.AppendAllText(path, String.Format("[{0:HH:mm:ss.fff}] {1}: {2}{3}", DateTime.Now, GetType().Name, message, Environment.NewLine));
        }

        /// <summary>
        /// Accepts Connected or InUse, since only Disconnected is rejected, and keeps the version
        /// string the hook returns.
        /// </summary>
        private bool LoginToTerminal()
        {
            RequireState(TerminalState.Connected);
            TerminalVersion = OnLogin();
            TerminalState = TerminalState.LoggedIn;
            return true;
        }

        /// <summary>
        /// Only two rules: any state but Disconnected meets a Connected requirement, and a LoggedIn
        /// requirement needs exactly LoggedIn.
        /// </summary>
        private void RequireState(TerminalState state)
        {
            if (TerminalState == TerminalState.Disconnected)
                throw new InvalidOperationException("Not connected to the terminal: connect first.");
            if (state == TerminalState.LoggedIn && TerminalState != TerminalState.LoggedIn)
                throw new InvalidOperationException("Not logged in to the terminal: log in first.");
        }

        /// <summary>
        /// Returns failure if the action throws. Every exception type is caught and logged, and the
        /// result is logged through its ToString.
        /// </summary>
        private T Run<T>(string operation, Func<T> action, T failure)
        {
            Log(operation);
            var result = failure;
            try
            {
                result = action();
            }
            catch (Exception ex)
            {
                AllErrors.Add(ex);
                Log(String.Format("{0} error: {1}", operation, ex.Message));
            }
            Log(String.Format("{0} result: {1}", operation, result));
            return result;
        }
    }
}
