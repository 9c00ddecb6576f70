/*
 * Drives the bridge against networked devices that the static field starts once for the class,
 * either through the test form (FormHarness presses buttons and reads back the result and display
 * boxes) or directly through TerminalBase subclasses. Each test follows one path end to end:
 * connecting and logging in, sales and refunds with their prompts, pairing, discovery, two POS
 * sharing one device, and lookups against the Callevan API. Configure sets the hostname, username
 * and API key that the direct tests need. Connect also asserts that connecting and logging in
 * succeed before it returns the terminal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Callevan.Pos.Bridge.Terminal;
using TerminalStandIn;
using Xunit;

namespace Callevan.Pos.Bridge.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// FormHarness types this key into the form and Configure puts it in the configuration; the
        /// lookup test shows a different key being refused.
        /// </summary>
        public const string ApiKey = "test-api-key";
        /// <summary>
        /// Set in the static initializer, so the devices start before the first test of the class
        /// uses them and stay up for all of them. The pairing test reads its code from the second
        /// entry.
        /// </summary>
        private static readonly List<Device> Devices = TerminalStandIn.Program.Start(ApiKey);

        [Fact]
        public void KineticSmartDoesTheTerminalJobsAndPrintsReceipts()
        {
            // Console output goes into this writer so that the receipt the device prints can be
            // checked once the form has closed.
            var console = new StringWriter();
            Console.SetOut(console);
            using (var form = new FormHarness("Kinetic Smart", "7000"))
            {
                // Click returns textCommandResult, so each expected string is the form's result
                // for that button: True or False for plain operations and the transaction result
                // for sales and refunds.
                Assert.Equal("True", form.Click("buttonConnect"));
                Assert.Equal("True", form.Click("buttonLogin"));
                Assert.Equal("Terminal State: LoggedIn", form.Click("buttonTerminalState"));
                Assert.Equal("Approved", form.Click("buttonSale"));
                Assert.Contains("Card Type: Visa", form.Display);
                Assert.Equal("Approved", form.Click("buttonRefund"));
                Assert.Equal("True", form.Click("buttonReconcile"));
                Assert.Equal("True", form.Click("buttonLogoff"));
                Assert.Equal("SUCCESS", form.Click("buttonDisconnect"));
                // The stress run repeats connect, login, logout and disconnect; the next line
                // checks that none of its reported steps says False.
                Assert.Equal("Complete", form.Click("buttonStress"));
                Assert.DoesNotContain("False", form.Display);
                Assert.Equal("Approved", form.Click("buttonFullTransaction"));
            }
            // This is checked after the using block, so it covers everything printed up to and
            // including Dispose.
            Assert.Contains("Kinetic Smart printed:" + Environment.NewLine + "REFUND 10.00", console.ToString());
        }

        [Fact]
        public void ConnectWithoutADeviceFails()
        {
            // The test expects port 9 to refuse the connection, so Connect reports False and the
            // display shows the refusal.
            using (var form = new FormHarness("Spire SPx", "9"))
            {
                Assert.Equal("False", form.Click("buttonConnect"));
                Assert.Contains("refused", form.Display);
            }
        }

        [Fact]
        public void DiscoveryFindsTheKineticSmart()
        {
            using (var form = new FormHarness("Kinetic Smart", String.Empty))
            {
                // The host name is emptied so the assertions below show that discovery fills it
                // in. Discovery sends DISCOVER over UDP to the type's default port and collects
                // each "name port serialNumber" reply until the timeout.
                form.Type("textHostName", String.Empty);
                form.Click("buttonDiscoverDevices");
                Assert.Contains("Kinetic Smart - 127.0.0.1 - 7000 - SN-KS000001", form.Display);
                // The form copies the found device's address and port into the connection boxes.
                Assert.Equal("127.0.0.1", form.Find("textHostName").Text);
                Assert.Equal("7000", form.Find("textPort").Text);
            }
        }

        [Fact]
        public void PaxWebLinkLogsInOnlyWithTheCredentialsThatPairingIssued()
        {
            using (var form = new FormHarness("PAX WebLink", "8080"))
            {
                form.Click("buttonConnect");
                // Before pairing, the device refuses the login and the form asks the user to pair.
                Assert.Equal("False", form.Click("buttonLogin"));
                Assert.Contains("pair with the terminal", form.Display);
                form.Type("textPairingDeviceId", "till-1");
                form.Type("textPairingCode", "wrong");
                // The device answers a wrong code with ERROR, which Converse turns into an
                // exception, so the form reports Not Paired and shows the message.
                Assert.Equal("Not Paired", form.Click("buttonPair"));
                Assert.Contains("Wrong pairing code", form.Display);
                form.Type("textPairingCode", Devices[1].PairingCode);
                Assert.Equal("Paired", form.Click("buttonPair"));
                // A correct code is answered with OK username password, and OnPair copies both
                // into the configuration, so the issued username replaces "alice" in the form.
                Assert.Equal("pos-till-1", form.Find("textUsername").Text);
                Assert.Equal("True", form.Click("buttonLogin"));
            }
        }

        [Fact]
        public void SpireSPxAnswersAReferralThroughTheDriverAndUpdates()
        {
            using (var terminal = Connect(new SpireSPx()))
            {
                // An amount of 1002 makes the device send REFERRAL. Converse answers with AUTH and
                // the code this handler sets, and the returned transaction detail carries that
                // code.
                terminal.ProcessReferral += (sender, e) => e.AuthorisationCode = "6666";
                Assert.Equal(TransactionResult.Approved, terminal.StartTransaction(TransactionType.Sale, 1002));
                Assert.Equal("6666", terminal.TransactionDetail.AuthorisationCode);
                // The version comes from the LOGIN answer, so the terminal logs in again after the
                // update before the versions are compared.
                var version = terminal.TerminalVersion;
                Assert.True(terminal.UpdateFirmware());
                terminal.Login();
                Assert.NotEqual(version, terminal.TerminalVersion);
            }
        }

        [Fact]
        public void ASecondPosWaitsForTheDeviceInUse()
        {
            // first logs in to the Kinetic Smart and keeps it; second connects to the same device.
            using (var first = Connect(new KineticSmart()))
            using (var second = new KineticSmart())
            {
                Configure(second);
                // At one second, the first SharedLogin below gives up after a single timeout.
                second.TerminalConfiguration.SharedLoginTimeout = 1000;
                second.Connect();
                // The device answers LOGIN with INUSE, which sets the state to InUse before
                // Converse throws.
                Assert.False(second.Login());
                Assert.Equal(TerminalState.InUse, second.TerminalState);

                var timeouts = new List<TimeoutEventArgs>();
                // Handlers stay subscribed for the rest of the test. This one only records, so the
                // first SharedLogin stops at its first timeout.
                second.Timeout += (sender, e) => timeouts.Add(e);
                Assert.False(second.SharedLogin());
                Assert.Equal(1, timeouts[0].Count);
                // Count 1 and at least the 1000 ms set above: one full wait happened before giving
                // up.
                Assert.True(timeouts[0].TotalDuration >= TimeSpan.FromSeconds(1));
                Assert.IsType<TimeoutException>(second.AllErrors[second.AllErrors.Count - 1]);

                // From here on, each timeout asks to keep waiting, so SharedLogin ends only when
                // it is cancelled or the device is freed.
                second.Timeout += (sender, e) => e.Continue = true;
                // SharedLogin blocks this thread, so Cancel is called from a pool thread after 1.5
                // s.
                ThreadPool.QueueUserWorkItem(state => { Thread.Sleep(1500); second.Cancel(); });
                Assert.False(second.SharedLogin());
                Assert.Contains("cancelled", second.AllErrors[second.AllErrors.Count - 1].Message);

                // This time the first POS logs out instead, and the waiting login succeeds.
                ThreadPool.QueueUserWorkItem(state => { Thread.Sleep(1500); first.Logout(); });
                Assert.True(second.SharedLogin());
            }
        }

        [Fact]
        public void SharedLoginOnTheFormWaitsForTheOtherPos()
        {
            using (var other = Connect(new SpireSPx()))
            using (var form = new FormHarness("Spire SPx", "9000"))
            {
                // other holds the Spire SPx. The form's Shared Login runs in the background, and
                // its button reads Cancel while it waits.
                form.Click("buttonSharedLogin");
                // Waits up to two seconds for a label that should not come back while the device
                // is busy. WaitFor does not fail at its deadline, so the next line checks that the
                // button still reads Cancel.
                form.WaitFor("buttonSharedLogin", "Shared Login", 2);
                Assert.Equal("Cancel", form.Find("buttonSharedLogin").Text);
                other.Logout();
                // Logging other out frees the device; the default 20 s wait gives the form time to
                // log in and restore the label.
                form.WaitFor("buttonSharedLogin", "Shared Login");
                Assert.Equal("True", form.Find("textCommandResult").Text);
            }
        }

        [Fact]
        public void GetPostDataAndGetDataAskTheCallevanApi()
        {
            var console = new StringWriter();
            Console.SetOut(console);
            using (var form = new FormHarness("Kinetic Smart", "7000"))
            {
                form.Click("buttonConnect");
                form.Click("buttonLogin");
                form.Click("buttonSale");
                // Receipt numbers are read from what the device printed to the console; the last
                // match belongs to the sale just made.
                var receipts = Regex.Matches(console.ToString(), "Receipt: ([0-9]+)");
                Assert.Equal("True", form.Click("buttonGetData"));
                Assert.Contains("Call completed in", form.Display);
                // GetData fetches the post data of the last transaction from the API; its cross
                // reference starts with the terminal id.
                Assert.Contains("Cross Reference: KS000001-", form.Display);

                form.Type("textLookupMerchantId", Simulator.MerchantId);
                form.Type("textLookupTerminalId", "KS000001");
                form.Type("textLookupReceiptNumber", receipts[receipts.Count - 1].Groups[1].Value);
                form.Type("textLookupAmount", "1000");
                Assert.Equal("True", form.Click("buttonLookupGetData"));
                // The lookup is expected to find the same sale. For example, receipt 3 gives
                // KS000001-000003, because D6 pads the number to six digits.
                Assert.Contains(String.Format("Cross Reference: KS000001-{0:D6}", Int32.Parse(receipts[receipts.Count - 1].Groups[1].Value)), form.Display);
            }
        }

        [Fact]
        public void TheLookupFailsForAMissingTransactionAWrongKeyOrNoService()
        {
            // The terminal is never connected, since each lookup goes to the API and needs only
            // the settings from Configure. Errors build up in order, so each assertion reads its
            // own index.
            var terminal = new KineticSmart();
            Configure(terminal);
            Assert.False(terminal.GetTransactionDetail(Simulator.MerchantId, "KS000001", 99999, 1000));
            Assert.Contains("Transaction not found", terminal.AllErrors[0].Message);
            terminal.TerminalConfiguration.CallevanApiKey = "another key";
            Assert.False(terminal.GetTransactionDetail(Simulator.MerchantId, "KS000001", 1, 1000));
            Assert.Contains("API key refused", terminal.AllErrors[1].Message);
            // Nothing is expected to answer at this URL; only the third error's presence is
            // checked, not its wording.
            terminal.TerminalConfiguration.CallevanApiUrl = "http://localhost:9/";
            Assert.False(terminal.GetTransactionDetail(Simulator.MerchantId, "KS000001", 1, 1000));
            Assert.Equal(3, terminal.AllErrors.Count);
        }

        [Fact]
        public void PostDataWaitsForTheServiceUntilTheLoginTimeout()
        {
            // No sale was made, so no post data appears. With LoginTimeout at 2000, the call is
            // expected to keep asking for at least 2 s and to give up within 4.5 s.
            var terminal = new SpireSPx();
            Configure(terminal);
            terminal.TerminalConfiguration.LoginTimeout = 2000;
            var watch = Stopwatch.StartNew();
            Assert.False(terminal.GetPostTransactionDetail(true));
            Assert.InRange(watch.ElapsedMilliseconds, 2000, 4500);
            Assert.Contains("Transaction not found", terminal.AllErrors[0].Message);
        }

        /// <summary>
        /// The username differs from the form's "alice"; the API key must match the one the devices
        /// were started with.
        /// </summary>
        private static void Configure(TerminalBase terminal)
        {
            terminal.TerminalConfiguration.Hostname = "localhost";
            terminal.TerminalConfiguration.Username = "bob";
            terminal.TerminalConfiguration.CallevanApiKey = ApiKey;
        }

        /// <summary>
        /// Returns the same terminal so that callers can wrap it in a using block; a failed connect
        /// or login fails the test here.
        /// </summary>
        private static TerminalBase Connect(TerminalBase terminal)
        {
            Configure(terminal);
            Assert.True(terminal.Connect());
            Assert.True(terminal.Login());
            return terminal;
        }
    }
}
