/*
 * Tests the form itself, using the Terminal Simulator and the device types: which buttons each
 * type enables, the settings saved under the current user's registry key, choosing a type from a
 * port, and the result and display text of each operation. Each test opens the form through
 * FormHarness, so the form is disconnected and closed at the end even when an assertion fails.
 * Most tests need no device and check the Simulator's answers on the form.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Callevan.Pos.Bridge.Tests
{
    public class FormTests
    {
        [Fact]
        public void ButtonsFollowTheCapabilitiesAndSettingsSurviveARestart()
        {
            using (var settings = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Callevan\PosBridge\TerminalTestForm"))
            {
                // Removes the saved Kinetic Smart port so that switching to that type must show
                // its default, 7000. Passing false stops DeleteValue from throwing when the value
                // is absent.
                settings.DeleteValue("KineticSmart_Port", false);
            }
            using (var form = new FormHarness("PAX WebLink", "8080"))
            {
                // PAX WebLink enables pairing but not reconciliation.
                Assert.True(form.Find("groupPairing").Enabled);
                Assert.False(form.Find("buttonReconcile").Enabled);
                ((ComboBox)form.Find("comboTerminal")).SelectedItem = "Kinetic Smart";
                // Changing the type re-evaluates the buttons: the Kinetic Smart enables discovery
                // but neither Update nor pairing.
                Assert.True(form.Find("buttonDiscoverDevices").Enabled);
                Assert.False(form.Find("buttonUpdate").Enabled);
                Assert.False(form.Find("groupPairing").Enabled);
                Assert.Equal("7000", form.Find("textPort").Text);
                ((ComboBox)form.Find("comboTerminal")).SelectedItem = "Terminal Simulator";
                Assert.True(form.Find("buttonUpdate").Enabled);
                ((ComboBox)form.Find("comboTerminal")).SelectedItem = "Spire SPx";
                // The type and host left here are expected back in the new form below.
                form.Type("textHostName", "spire-host");
            }
            // A new Main that is never shown is expected to start with the saved type and host
            // name.
            using (var restarted = new Callevan.Pos.Bridge.stub.Main())
            {
                Assert.Equal("Spire SPx", restarted.Controls.Find("comboTerminal", true)[0].Text);
                Assert.Equal("spire-host", restarted.Controls.Find("textHostName", true)[0].Text);
            }
        }

        [Fact]
        public void AutoSelectsTheTypeOfThePort()
        {
            using (var form = new FormHarness("Spire SPx", "9000"))
            {
                form.Type("textAutoPort", "22000");
                // Port 22000 picks the Terminal Simulator and 8080 picks PAX WebLink, and the
                // pairing group follows the new type.
                form.Click("buttonAutoPort");
                Assert.Equal("Terminal Simulator", form.Find("comboTerminal").Text);
                form.Type("textAutoPort", "8080");
                form.Click("buttonAutoPort");
                Assert.Equal("PAX WebLink", form.Find("comboTerminal").Text);
                Assert.True(form.Find("groupPairing").Enabled);
            }
            // The factory rejects a port that matches no terminal type.
            Assert.Throws<ArgumentException>(() => TerminalFactory.Create(1234));
        }

        [Fact]
        public void AssemblyInfoShowsBothAssemblies()
        {
            using (var form = new FormHarness("Terminal Simulator"))
            {
                form.Click("buttonBridgeDetails");
                // Bridge Details is expected to list both the stub form's assembly and the bridge
                // library with its version.
                Assert.Contains("CallevanPosBridge.stub", form.Display);
                Assert.Contains("Callevan.Pos.Bridge, Version=", form.Display);
            }
        }

        [Fact]
        public void LoginWithoutAUsernameFails()
        {
            using (var form = new FormHarness("Terminal Simulator"))
            {
                form.Type("textUsername", String.Empty);
                form.Click("buttonConnect");
                // Connect still works without a username, but login fails and says why.
                Assert.Equal("False", form.Click("buttonLogin"));
                Assert.Contains("username is required", form.Display);
            }
        }

        [Fact]
        public void SaleAndRefundAreApprovedWithTheirDetail()
        {
            using (var form = new FormHarness("Terminal Simulator"))
            {
                Assert.Equal("True", form.Click("buttonConnect"));
                Assert.Equal("True", form.Click("buttonLogin"));
                Assert.Contains("Terminal Version: Simulator 1.", form.Display);
                Assert.Equal("Terminal State: LoggedIn", form.Click("buttonTerminalState"));
                Assert.Equal("Approved", form.Click("buttonSale"));
                Assert.Contains("Card Type: Visa", form.Display);
                Assert.Equal("Approved", form.Click("buttonRefund"));
                Assert.Contains("Auth Message: APPROVED", form.Display);
                Assert.Equal("True", form.Click("buttonLogoff"));
                Assert.Equal("SUCCESS", form.Click("buttonDisconnect"));
                Assert.Equal("Terminal State: Disconnected", form.Click("buttonTerminalState"));
                // After disconnecting, the state reads Disconnected and Cancel still reports
                // Cancel Requested.
                Assert.Equal("Cancel Requested", form.Click("buttonCancel"));
            }
        }

        [Fact]
        public void AnAmountOfZeroFails()
        {
            using (var form = new FormHarness("Terminal Simulator"))
            {
                form.Click("buttonConnect");
                form.Click("buttonLogin");
                form.Type("textAmount", "0");
                // An amount of zero fails with a message rather than being sent for approval.
                Assert.Equal("Failed", form.Click("buttonSale"));
                Assert.Contains("amount must be more than zero", form.Display);
            }
        }

        [Fact]
        public void ASaleBeforeLoginFailsSayingWhy()
        {
            using (var form = new FormHarness("Terminal Simulator"))
            {
                // Each failure names the missing step: first the connection, then the login.
                Assert.Equal("Failed", form.Click("buttonSale"));
                Assert.Contains("Not connected", form.Display);
                form.Click("buttonConnect");
                Assert.Equal("Failed", form.Click("buttonSale"));
                Assert.Contains("Not logged in", form.Display);
            }
        }

        [Fact]
        public void LoginStressTestPassesFiveTimes()
        {
            using (var form = new FormHarness("Terminal Simulator"))
            {
                Assert.Equal("Complete", form.Click("buttonStress"));
                // Splitting on the line gives one more piece than there are matches, so 6 pieces
                // mean 5 clean passes.
                Assert.Equal(5, form.Display.Split(new[] { "C:True, L:True, O:True, D: True" }, StringSplitOptions.None).Length - 1);
                Assert.Contains("None", form.Display);
            }
        }

        [Fact]
        public void LoginSaleLogout()
        {
            using (var form = new FormHarness("Terminal Simulator"))
            {
                Assert.Equal("Approved", form.Click("buttonFullTransaction"));
                // The full transaction logs in, sells and logs out, leaving the terminal
                // connected.
                Assert.Equal("Terminal State: Connected", form.Click("buttonTerminalState"));
            }
        }

        [Fact]
        public void SharedLoginConnectsAndLogsIn()
        {
            using (var form = new FormHarness("Terminal Simulator"))
            {
                form.Click("buttonSharedLogin");
                // Shared Login runs in the background, so the test waits for the button label to
                // come back before reading the result.
                form.WaitFor("buttonSharedLogin", "Shared Login");
                Assert.Equal("True", form.Find("textCommandResult").Text);
                Assert.Equal("Terminal State: LoggedIn", form.Click("buttonTerminalState"));
            }
        }

        [Fact]
        public void ReconcileAndCallTmsSucceed()
        {
            using (var form = new FormHarness("Terminal Simulator"))
            {
                form.Click("buttonConnect");
                // Update is accepted once connected, before any login.
                Assert.Equal("True", form.Click("buttonUpdate"));
                form.Click("buttonLogin");
                Assert.Equal("True", form.Click("buttonReconcile"));
                Assert.Contains("None", form.Display);
            }
        }

        [Fact]
        public void GetPostDataAndGetDataFillTheDetail()
        {
            using (var form = new FormHarness("Terminal Simulator"))
            {
                form.Click("buttonConnect");
                form.Click("buttonLogin");
                form.Click("buttonSale");
                Assert.Equal("True", form.Click("buttonGetData"));
                Assert.Contains("Cross Reference: SIM00001-", form.Display);
                Assert.DoesNotContain("Tracking Token: 00000000-", form.Display);

                form.Type("textLookupMerchantId", Terminal.Simulator.MerchantId);
                form.Type("textLookupTerminalId", "SIM00001");
                form.Type("textLookupReceiptNumber", "1");
                form.Type("textLookupAmount", "1000");
                Assert.Equal("True", form.Click("buttonLookupGetData"));
                // Receipt 1 gives SIM00001-000001; receipt 99 below is expected to be missing.
                Assert.Contains("Cross Reference: SIM00001-000001", form.Display);
                form.Type("textLookupReceiptNumber", "99");
                Assert.Equal("False", form.Click("buttonLookupGetData"));
                Assert.Contains("Transaction not found", form.Display);
            }
        }
    }
}
