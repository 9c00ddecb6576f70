/*
 * Exercises the Simulator terminal directly through its events and return values. xUnit creates a
 * new instance for each test, so the constructor gives every test its own simulator, connected and
 * logged in as "alice", and records each StatusUpdate in _statuses as "Status: Message". The
 * amount in pence decides the outcome, and tests answer the referral, confirmation and cashback
 * prompts by setting fields on the event arguments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Callevan.Pos.Bridge.Terminal;
using Xunit;

namespace Callevan.Pos.Bridge.Tests
{
    public class SimulatorTests
    {
        private readonly Simulator _terminal = new Simulator();
        private readonly List<string> _statuses = new List<string>();

        public SimulatorTests()
        {
            _terminal.TerminalConfiguration.Username = "alice";
            // The colon lets tests split off the status name.
            _terminal.StatusUpdate += (sender, e) => _statuses.Add(String.Format("{0}: {1}", e.Status, e.Message));
            _terminal.Connect();
            _terminal.Login();
        }

        [Fact]
        public void TheStatesGuardTheOperations()
        {
            // A fresh, unconnected simulator. Each of the four refused calls adds one error, in
            // order.
            var terminal = new Simulator();
            Assert.False(terminal.Login());
            Assert.False(terminal.UpdateFirmware());
            terminal.Connect();
            Assert.False(terminal.Logout());
            Assert.False(terminal.ReconcileTotals());
            // The failed calls leave the state at Connected.
            Assert.Equal(TerminalState.Connected, terminal.TerminalState);
            Assert.Collection(terminal.AllErrors,
                e => Assert.Contains("Not connected", e.Message),
                e => Assert.Contains("Not connected", e.Message),
                e => Assert.Contains("Not logged in", e.Message),
                e => Assert.Contains("Not logged in", e.Message));
            terminal.Clear();
            Assert.Empty(terminal.AllErrors);
        }

        [Theory]
        [InlineData(TransactionType.Sale, 1001, TransactionResult.Declined)]
        [InlineData(TransactionType.Sale, -5, TransactionResult.Failed)]
        [InlineData(TransactionType.Refund, 1004, TransactionResult.Approved)]
        public void ThePenceChooseTheOutcome(TransactionType transactionType, int amount, TransactionResult expected)
        {
            var asked = false;
            _terminal.Cashback += (sender, e) => asked = true;
            Assert.Equal(expected, _terminal.StartTransaction(transactionType, amount));
            Assert.False(asked);
        }

        [Theory]
        [InlineData("6666", TransactionResult.Approved)]
        [InlineData("", TransactionResult.Declined)]
        public void AReferralApprovesWithTheCodeGiven(string code, TransactionResult expected)
        {
            // 1002 starts a referral: a code approves and an empty one declines, and either is
            // kept in the transaction detail.
            _terminal.ProcessReferral += (sender, e) => e.AuthorisationCode = code;
            Assert.Equal(expected, _terminal.StartTransaction(TransactionType.Refund, 1002));
            Assert.Equal(code, _terminal.TransactionDetail.AuthorisationCode);
        }

        [Theory]
        [InlineData(true, TransactionResult.Approved)]
        [InlineData(false, TransactionResult.Declined)]
        public void ASignatureNeedsConfirmation(bool confirmed, TransactionResult expected)
        {
            // 1003 asks for a signature; Continue is true only for SignatureAccepted when the case
            // confirms.
            _terminal.ConfirmationRequest += (sender, e) => e.Continue = confirmed && e.ConfirmationType == ConfirmationType.SignatureAccepted;
            Assert.Equal(expected, _terminal.StartTransaction(TransactionType.Sale, 1003));
        }

        [Theory]
        [InlineData(true, TransactionResult.Approved)]
        [InlineData(false, TransactionResult.Cancelled)]
        public void RefusedCashbackCancelsTheSale(bool accepted, TransactionResult expected)
        {
            // Refusing the cashback offered on a 1004 sale cancels the whole sale.
            _terminal.Cashback += (sender, e) => e.Continue = accepted && e.Amount > 0;
            Assert.Equal(expected, _terminal.StartTransaction(TransactionType.Sale, 1004));
        }

        [Fact]
        public void TheReceiptIsReportedOnlyWhenPrintingOnTheTerminal()
        {
            _terminal.StartTransaction(TransactionType.Sale, 1000);
            // Without printing, a sale reports only these three status names.
            Assert.Equal(new[] { "PresentCard", "Authorising", "Complete" }, _statuses.ConvertAll(s => s.Split(':')[0]));
            _terminal.TerminalConfiguration.PrintReceiptsOnTerminal = true;
            _terminal.StartTransaction(TransactionType.Sale, 1000);
            // The second sale gets receipt number 2, and its text starts with SALE 10.00 for 1000
            // pence.
            Assert.Contains(_statuses, s => s.StartsWith("Receipt: SALE 10.00") && s.Contains("Receipt: 2"));
        }

        [Fact]
        public void ReconciliationReportsThePeriodAndStartsANewOne()
        {
            _terminal.StartTransaction(TransactionType.Sale, 1000);
            _terminal.StartTransaction(TransactionType.Sale, 2500);
            _terminal.StartTransaction(TransactionType.Sale, 1001);
            _terminal.StartTransaction(TransactionType.Refund, 300);
            Assert.True(_terminal.ReconcileTotals());
            // 1000 + 2500 = 3500 pence gives 35.00 over 2 sales; the declined 1001 is not counted,
            // and the 300 refund gives 3.00.
            Assert.Contains("Sales: 2 totalling 35.00" + Environment.NewLine + "Refunds: 1 totalling 3.00", _statuses[_statuses.Count - 1]);
            Assert.True(_terminal.ReconcileTotals());
            // Reconciling starts a new period, so an immediate second reconciliation reports no
            // sales and no refunds.
            Assert.Contains("Sales: 0 totalling 0.00" + Environment.NewLine + "Refunds: 0 totalling 0.00", _statuses[_statuses.Count - 1]);
        }

        [Fact]
        public void TheJournalAnswersPostDataAndLookups()
        {
            // Before any sale there is no post data.
            Assert.False(_terminal.GetPostTransactionDetail(false));
            _terminal.StartTransaction(TransactionType.Sale, 1000);
            Assert.Equal(Guid.Empty, _terminal.TransactionDetail.CardTrackingToken);
            // The card tracking token is filled in only when post data is fetched.
            Assert.True(_terminal.GetPostTransactionDetail(false));
            var token = _terminal.TransactionDetail.CardTrackingToken;
            Assert.NotEqual(Guid.Empty, token);
            _terminal.StartTransaction(TransactionType.Sale, 2000);
            _terminal.GetPostTransactionDetail(false);
            // A second sale with the same card keeps the token, and its cross reference carries
            // receipt 2.
            Assert.Equal(token, _terminal.TransactionDetail.CardTrackingToken);
            Assert.Equal("SIM00001-000002", _terminal.TransactionDetail.CrossReference);

            Assert.True(_terminal.GetTransactionDetail(Simulator.MerchantId, "SIM00001", 1, 1000));
            Assert.Equal("SIM00001-000001", _terminal.TransactionDetail.CrossReference);
            // The amount must match too: receipt 1 was for 1000, so 2000 is not found.
            Assert.False(_terminal.GetTransactionDetail(Simulator.MerchantId, "SIM00001", 1, 2000));
            Assert.Contains("Transaction not found", _terminal.AllErrors[_terminal.AllErrors.Count - 1].Message);
        }

        [Fact]
        public void AFirmwareUpdateRaisesTheVersion()
        {
            var version = _terminal.TerminalVersion;
            Assert.True(_terminal.UpdateFirmware());
            // The new version is read when logging in again after the update.
            _terminal.Login();
            Assert.NotEqual(version, _terminal.TerminalVersion);
        }

        [Fact]
        public void TheDebugLogIsWrittenOnlyWhenEnabled()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            _terminal.TerminalConfiguration.DebugLogPath = folder;
            _terminal.StartTransaction(TransactionType.Sale, 1000);
            // While logging is off, nothing is created, not even the folder.
            Assert.False(Directory.Exists(folder));
            _terminal.TerminalConfiguration.EnableDebugLogging = true;
            // The failing zero sale writes the request, the error and the result to the log.
            _terminal.StartTransaction(TransactionType.Sale, 0);
            var log = File.ReadAllText(Directory.GetFiles(folder)[0]);
            Assert.Contains("Sale of 0", log);
            Assert.Contains("The amount must be more than zero", log);
            Assert.Contains("Sale of 0 result: Failed", log);
            _terminal.StartTransaction(TransactionType.Sale, 1000);
            // Later entries are added to the same first file.
            Assert.Contains("Status Authorising", File.ReadAllText(Directory.GetFiles(folder)[0]));
            Directory.Delete(folder, true);
        }
    }
}
