/*
 * Simulates a payment terminal in memory with no device behind it. Login needs only a non-empty
 * username. The last two digits of a transaction's amount in minor units choose its outcome and
 * raise the same referral, confirmation and cashback requests a device would. Each transaction
 * takes the next receipt number, is copied into a journal with a cross-reference and a card
 * tracking token, and adds to sale or refund totals when approved. Reconciliation reports those
 * totals as a receipt status and zeroes them, firmware update raises the version shown at login,
 * and lookups search the journal instead of the remote API.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Callevan.Pos.Bridge.Terminal
{
    public class Simulator : TerminalBase
    {
        public const int DefaultPort = 22000;
        public const string MerchantId = "SIMMERCHANT01";
        private const string CardNumber = "4761739001010010";
        /// <summary>
        /// Cashback offered on a sale whose amount ends in 04; 2000 is shown as 20.00.
        /// </summary>
        private const int CashbackAmount = 2000;

        private readonly string _terminalId;
        /// <summary>
        /// Independent copies of every transaction, approved or not, searched by
        /// OnGetTransactionDetail.
        /// </summary>
        private readonly List<TransactionDetail> _journal = new List<TransactionDetail>();
        /// <summary>
        /// Incremented before use, so the first transaction gets receipt 1.
        /// </summary>
        private int _receiptNumber;
        private int _firmwareVersion = 1;
        private int _salesCount;
        private int _salesTotal;
        private int _refundsCount;
        private int _refundsTotal;

        public Simulator(string terminalId = "SIM00001")
            : base(DefaultPort, new TerminalCapabilities { SupportsReconciliation = true, SupportsFirmwareUpdate = true })
        {
            _terminalId = terminalId;
        }

        protected override void OnConnect()
        {
        }

        protected override string OnLogin()
        {
            if (String.IsNullOrEmpty(TerminalConfiguration.Username))
                throw new InvalidOperationException("Login refused: a username is required.");
            // After two firmware updates this returns "Simulator 1.3".
            return String.Format("Simulator 1.{0}", _firmwareVersion);
        }

        protected override void OnLogout()
        {
        }

        protected override void OnClose()
        {
        }

        protected override TransactionResult OnStartTransaction(TransactionType transactionType, int amount)
        {
            // Checked before any status is raised, so a bad amount produces no events, no receipt
            // number and no journal entry.
            if (amount <= 0)
                throw new ArgumentOutOfRangeException("amount", amount, "The amount must be more than zero.");

            RaiseStatusUpdate(TerminalStatus.PresentCard, String.Format("{0} {1:0.00}: present card", transactionType, amount / 100m));
            RaiseStatusUpdate(TerminalStatus.Authorising, "Authorising");
            var receiptNumber = ++_receiptNumber;
            // A six-digit code derived from receipt and amount; receipt 1 with amount 1250 gives
            // 7919 + 1250 = 9169, formatted "009169".
            var authorisationCode = String.Format("{0:D6}", (receiptNumber * 7919 + amount) % 1000000);
            var result = TransactionResult.Approved;
            // The last two digits pick the scenario: 01 declines, 02 asks for a referral, 03 asks
            // for signature confirmation, 04 offers cashback on a sale, and any other ending is
            // approved. For example, 1502 goes to referral.
            switch (amount % 100)
            {
                case 1:
                    result = TransactionResult.Declined;
                    break;
                case 2:
                    authorisationCode = RequestReferral();
                    // Without a handler, or with one that leaves the code empty, the referral is
                    // declined.
                    if (authorisationCode.Length == 0)
                        result = TransactionResult.Declined;
                    break;
                case 3:
                    if (!RequestConfirmation(ConfirmationType.SignatureAccepted))
                        result = TransactionResult.Declined;
                    break;
                case 4:
                    // A refund ending in 04 asks nothing and stays approved; a refused cashback
                    // cancels the sale.
                    if (transactionType == TransactionType.Sale && !RequestCashback(CashbackAmount))
                        result = TransactionResult.Cancelled;
                    break;
            }

            // Replaces the detail the caller reads. Only an approved result keeps its
            // authorisation code, and the message is the result in upper case, such as DECLINED.
            TransactionDetail = new TransactionDetail
            {
                MerchantId = MerchantId,
                TerminalId = _terminalId,
                ReceiptNumber = receiptNumber,
                Amount = amount,
                AuthorisationCode = result == TransactionResult.Approved ? authorisationCode : String.Empty,
                AuthorisationMessage = result.ToString().ToUpperInvariant(),
                CardInputMethod = "Contactless",
                CardType = "Visa",
                CardDescription = "VISA ************" + CardNumber.Substring(12),
                ExpiryDate = "12/29",
                StartDate = "01/24"
            };
            // The JSON round trip gives the journal its own object, so the cross-reference and
            // tracking token set below reach the caller only through a later lookup.
            var entry = TransactionDetail.FromJson(TransactionDetail.ToJson());
            entry.CrossReference = String.Format("{0}-{1:D6}", _terminalId, receiptNumber);
            using (var md5 = MD5.Create())
            {
                // An MD5 hash is 16 bytes, exactly what the Guid constructor takes, and the same
                // card number always gives the same token.
                entry.CardTrackingToken = new Guid(md5.ComputeHash(Encoding.ASCII.GetBytes(CardNumber)));
            }
            _journal.Add(entry);

            // Only approved transactions count; an approved transaction that is not a sale counts
            // as a refund.
            if (result == TransactionResult.Approved && transactionType == TransactionType.Sale)
            {
                _salesCount++;
                _salesTotal += amount;
            }
            else if (result == TransactionResult.Approved)
            {
                _refundsCount++;
                _refundsTotal += amount;
            }

            // The receipt reaches the POS as a Receipt status whose text holds type, amount,
            // merchant, terminal, receipt number, message and code on separate lines.
            if (TerminalConfiguration.PrintReceiptsOnTerminal)
                RaiseStatusUpdate(TerminalStatus.Receipt, String.Format("{0} {1:0.00}{2}Merchant: {3}{2}Terminal: {4}{2}Receipt: {5}{2}{6} {7}", transactionType.ToString().ToUpperInvariant(), amount / 100m, Environment.NewLine, MerchantId, _terminalId, receiptNumber, TransactionDetail.AuthorisationMessage, TransactionDetail.AuthorisationCode));
            RaiseStatusUpdate(TerminalStatus.Complete, result.ToString());
            return result;
        }

        protected override void OnReconcileTotals()
        {
            RaiseStatusUpdate(TerminalStatus.Receipt, String.Format("RECONCILIATION{0}Merchant: {1}{0}Terminal: {2}{0}Sales: {3} totalling {4:0.00}{0}Refunds: {5} totalling {6:0.00}", Environment.NewLine, MerchantId, _terminalId, _salesCount, _salesTotal / 100m, _refundsCount, _refundsTotal / 100m));
            // Totals are zeroed after the report, so the next reconciliation covers only later
            // transactions.
            _salesCount = _salesTotal = _refundsCount = _refundsTotal = 0;
        }

        protected override void OnUpdateFirmware()
        {
            _firmwareVersion++;
        }

        protected override TransactionDetail OnGetTransactionDetail(string merchantId, string terminalId, int receiptNumber, int amount)
        {
            // All four fields must match; a right receipt number with a wrong amount is not found.
            var entry = _journal.FirstOrDefault(t => t.MerchantId == merchantId && t.TerminalId == terminalId && t.ReceiptNumber == receiptNumber && t.Amount == amount);
            // KeyNotFoundException is the exception GetPostTransactionDetail retries on when asked
            // to wait.
            if (entry == null)
                throw new KeyNotFoundException("Transaction not found.");
            return entry;
        }
    }
}
