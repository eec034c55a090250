/*
 * Clicks the relay tab's buttons in a connected window. It checks the window, and the module read
 * directly through QUARIRIXClass, for relay states, switch counters and stored states. Dispose
 * disconnects, so each test leaves the window free.
 */
using System;
using System.Linq;
using QUARIRIX;
using Xunit;
using static QUARIRIX.Tests.ModuleFixture;

namespace QUARIRIX.Tests
{
    // The relay tab.
    [Collection("module")]
    public class RelayTabTests : IDisposable
    {
        public void Dispose()
        {
            Disconnect();
        }

        [Fact]
        public void ARelayButtonSwitchesItsRelayAndEachSwitchIsCounted()
        {
            Set("0 0", "104 1");
            Connect();
            Click(Form1.SelfRef.relayButton[0]);
            WaitFor(() => Form1.SelfRef.relayButton[0].BackColor == Interface.blueColor);
            Click(Form1.SelfRef.relayButton[2]);
            // Relays 1 and 3 are now on, so the mask read back is 0x005, with bits 0 and 2 set.
            WaitFor(() => Form1.SelfRef.relayButton[2].BackColor == Interface.blueColor && Form1.SelfRef.relayTextBox[2].Text == "1");

            UInt16 status;
            Assert.Equal(0, QUARIRIXClass.GetRelayStatus(out status));
            Assert.Equal(0x005, status);
            Assert.Equal("1", Ui(() => Form1.SelfRef.relayTextBox[0].Text));

            Click(Form1.SelfRef.relayButton[0]);
            // Switching relay 1 off is its second switch.
            WaitFor(() => Form1.SelfRef.relayButton[0].BackColor == Interface.grayColor && Form1.SelfRef.relayTextBox[0].Text == "2");
        }

        [Fact]
        public void ResetClearsTheSwitchCounters()
        {
            Connect();
            Set("0 3");
            // Waits until the poll shows a count before the reset, so the zeros afterwards are not
            // just the old values.
            WaitFor(() => Form1.SelfRef.relayTextBox[0].Text != "0");
            Click(Form1.SelfRef.button4);
            WaitFor(() => Form1.SelfRef.relayTextBox.All(t => t.Text == "0"));

            Int64[] count;
            Assert.Equal(0, QUARIRIXClass.GetRelaySwitchCount(out count));
            Assert.All(count, c => Assert.Equal(0, c));
        }

        [Fact]
        public void ThePresentRelaysAreStoredAsThePowerOnAndTheErrorState()
        {
            Set("0 6", "59 0", "60 0");
            Connect();
            Click(Form1.SelfRef.button15);
            Click(Form1.SelfRef.button16);

            // Initialised because the lambda captures them; ui: false runs the port call on the
            // test thread.
            UInt16 deviceOn = 0, error = 0;
            WaitFor(() => QUARIRIXClass.GetRelayStateForDeviceOnAndError(out deviceOn, out error) == 0 && deviceOn == 6 && error == 6, ui: false);
        }
    }
}
