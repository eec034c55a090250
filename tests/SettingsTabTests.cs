/*
 * Tests the module tabs of the main window. Each test connects in the constructor and disconnects
 * in Dispose. A test changes a Form1 control through Ui, Enter or Click, then polls the module
 * through QUARIRIXClass reads with WaitFor(ui: false) until the write has arrived. Most tests end
 * by restoring the defaults that StartTests writes, baud index 3 and address 1, so later tests in
 * the collection start from the same state.
 */
using System;
using System.IO;
using System.Linq;
using QUARIRIX;
using Xunit;
using static QUARIRIX.Tests.ModuleFixture;

namespace QUARIRIX.Tests
{
    // The module settings, event actions, PWM and watchdog tabs.
    [Collection("module")]
    public class SettingsTabTests : IDisposable
    {
        public SettingsTabTests()
        {
            Connect();
        }

        public void Dispose()
        {
            Disconnect();
        }

        [Fact]
        public void TheProgramFollowsANewBaudAndAddressAndSavesThem()
        {
            // The program follows the module's new baud rate, so comboBox2 (the port setting) must
            // move to the same index.
            Ui(() => Form1.SelfRef.comboBox3.SelectedIndex = 4);
            WaitFor(() => Form1.SelfRef.comboBox2.SelectedIndex == 4);
            Enter(Form1.SelfRef, Form1.SelfRef.textBox14, "5");
            WaitFor(() => Form1.SelfRef.textBox1.Text == "5");

            // Index 4 opens the port at 38400, and the module itself reports baud code 4 and
            // address 5.
            Assert.Equal(38400, ModbusClass.BaudRate);
            Assert.Equal(5, QUARIRIXClass.addressSL);
            QUARIRIXClass.DeviceStruct d;
            Assert.Equal(0, QUARIRIXClass.GetDeviceInfo(out d));
            Assert.Equal(4, d.BaudRate);
            Assert.Equal(5, d.AddressSL);
            // The second and third lines of the settings file hold the baud index and the address.
            WaitFor(() => Lines(StartTests.SettingFile).Skip(1).Take(2).SequenceEqual(new[] { "4", "5" }));

            // Restores the defaults so the following tests can still reach the module.
            Ui(() => Form1.SelfRef.comboBox3.SelectedIndex = 3);
            WaitFor(() => Form1.SelfRef.comboBox2.SelectedIndex == 3);
            Enter(Form1.SelfRef, Form1.SelfRef.textBox14, "1");
            WaitFor(() => Form1.SelfRef.textBox1.Text == "1");
        }

        [Fact]
        public void SerialNumberNameAndRestartAreWritten()
        {
            Enter(Form1.SelfRef, Form1.SelfRef.textBox2, "7654321");
            Enter(Form1.SelfRef, Form1.SelfRef.textBox8, "Насос");
            Click(Form1.SelfRef.button6);
            Click(Form1.SelfRef.button3);

            QUARIRIXClass.DeviceStruct d = new QUARIRIXClass.DeviceStruct();
            String name = null;
            Byte[] restart = null;
            // The name is checked up to a NUL because the module pads it. In a Modbus
            // read-holding-registers reply, byte 4 is the low byte of register 103.
            WaitFor(() => QUARIRIXClass.GetDeviceInfo(out d) == 0 && d.SerialNumber == 7654321
                && QUARIRIXClass.GetDeviceName(out name) == 0 && name.StartsWith("Насос\0", StringComparison.Ordinal)
                && ModbusClass.DataSendPort(ModbusClass.READ_HOLDING_REGISTERS(1, 103, 1), out restart) == 0 && restart[4] == 1, ui: false);

            Enter(Form1.SelfRef, Form1.SelfRef.textBox2, "1234567");
            Enter(Form1.SelfRef, Form1.SelfRef.textBox8, "Модуль реле");
            WaitFor(() => QUARIRIXClass.GetDeviceName(out name) == 0 && name.StartsWith("Модуль реле\0", StringComparison.Ordinal), ui: false);
        }

        [Fact]
        public void EventActionsAreWrittenInTheLayoutTheWindowReadsBack()
        {
            QUARIRIXClass.DeviceAction deviceOn = 0, error = 0;
            Byte scriptDeviceOn = 0, scriptError = 0, scriptCommand = 0;
            // Wraps the event-action read as a condition that WaitFor can poll.
            Func<Boolean> read = () => QUARIRIXClass.GetActionByEvent(out deviceOn, out scriptDeviceOn, out error, out scriptError, out scriptCommand) == 0;

            Ui(() => Form1.SelfRef.comboBox5.SelectedIndex = 6);
            WaitFor(() => read() && deviceOn == QUARIRIXClass.DeviceAction.UserScriptLoop && scriptDeviceOn == 1, ui: false);
            Ui(() => Form1.SelfRef.comboBox6.SelectedIndex = 3);
            WaitFor(() => read() && error == QUARIRIXClass.DeviceAction.UserScript && scriptError == 1, ui: false);
            Ui(() => Form1.SelfRef.comboBox7.SelectedIndex = 2);
            // deviceOn must still be UserScriptLoop, so writing the command action leaves the
            // other actions as they were.
            WaitFor(() => read() && scriptCommand == 2 && deviceOn == QUARIRIXClass.DeviceAction.UserScriptLoop, ui: false);

            Ui(() => Form1.SelfRef.comboBox5.SelectedIndex = 1);
            WaitFor(() => read() && deviceOn == QUARIRIXClass.DeviceAction.ToUserState, ui: false);
            Ui(() => Form1.SelfRef.comboBox6.SelectedIndex = 0);
            WaitFor(() => read() && error == QUARIRIXClass.DeviceAction.NotAction, ui: false);
            Ui(() => Form1.SelfRef.comboBox7.SelectedIndex = 0);
            WaitFor(() => read() && scriptCommand == 0, ui: false);
        }

        [Fact]
        public void PwmStateAndParametersAreWritten()
        {
            Byte state = 0, init = 0, prescaler = 0, initPrescaler;
            UInt16 resolution = 0, time = 0, initResolution, initTime;
            Func<Boolean> read = () => QUARIRIXClass.GetPWM(out state, out init, out prescaler, out resolution, out time, out initPrescaler, out initResolution, out initTime) == 0;

            Ui(() => Form1.SelfRef.comboBox9.SelectedIndex = 2);
            WaitFor(() => read() && state == 1 && init == 1, ui: false);
            // The resolution text is set without Enter, so it is sent together with the prescaler
            // change on the next line.
            Ui(() => Form1.SelfRef.textBox6.Text = "5000");
            Ui(() => Form1.SelfRef.comboBox8.SelectedIndex = 2);
            WaitFor(() => read() && prescaler == 2 && resolution == 5000, ui: false);
            Enter(Form1.SelfRef, Form1.SelfRef.textBox7, "2.5");
            // 2.5 entered in the window is stored as 25, meaning tenths.
            WaitFor(() => read() && time == 25, ui: false);

            Ui(() => Form1.SelfRef.comboBox9.SelectedIndex = 0);
            Ui(() => Form1.SelfRef.comboBox8.SelectedIndex = 0);
            Ui(() => Form1.SelfRef.textBox6.Text = "4095");
            Enter(Form1.SelfRef, Form1.SelfRef.textBox7, "1.0");
            WaitFor(() => read() && state == 0 && prescaler == 0 && resolution == 4095 && time == 10, ui: false);
        }

        [Fact]
        public void ARefusedValueFlashesRedAndSendsNothing()
        {
            // Both values should be refused: 100 for resolution and "x" for time, each shown by a
            // red box.
            Enter(Form1.SelfRef, Form1.SelfRef.textBox6, "100");
            WaitFor(() => Form1.SelfRef.textBox6.BackColor == Interface.redColor);
            Enter(Form1.SelfRef, Form1.SelfRef.textBox7, "x");
            WaitFor(() => Form1.SelfRef.textBox7.BackColor == Interface.redColor);

            Byte state, init, prescaler, initPrescaler;
            UInt16 resolution, time, initResolution, initTime;
            Assert.Equal(0, QUARIRIXClass.GetPWM(out state, out init, out prescaler, out resolution, out time, out initPrescaler, out initResolution, out initTime));
            // The resolution still reads 4095, the value the PWM test restores, so the refused 100
            // was never written.
            Assert.Equal(4095, resolution);
        }

        [Fact]
        public void TheWatchdogIsSetAndTheErrorCounterIsReset()
        {
            Byte state = 0;
            UInt16 time = 0, count = 1;
            Ui(() => Form1.SelfRef.comboBox4.SelectedIndex = 1);
            Enter(Form1.SelfRef, Form1.SelfRef.textBox5, "3.0");
            // 3.0 s is stored as 30 tenths, and comboBox4 index 1 enables the watchdog.
            WaitFor(() => QUARIRIXClass.GetErrorTimerParametrs(out state, out time) == 0 && state == 1 && time == 30, ui: false);

            // Presets the module's error counter to 4, so the reset below is visible both in
            // textBox9 and on the module.
            Set("75 4");
            WaitFor(() => Form1.SelfRef.textBox9.Text == "4", 3);
            Click(Form1.SelfRef.button10);
            WaitFor(() => QUARIRIXClass.GetErrorCount(out count) == 0 && count == 0, ui: false);
            WaitFor(() => Form1.SelfRef.textBox9.Text == "0");

            Ui(() => Form1.SelfRef.comboBox4.SelectedIndex = 0);
            WaitFor(() => QUARIRIXClass.GetErrorTimerParametrs(out state, out time) == 0 && state == 0, ui: false);
        }

        [Fact]
        public void LeavingTheModuleRunningSwitchesTheWatchdogOffAndCloses()
        {
            // Gives the module a running watchdog time before leaving, so a time of 0 afterwards
            // shows the exit switched it off.
            Set("74 30");
            Form1 form1 = Form1.SelfRef;
            Click(form1.button29);
            WaitFor(() => form1.IsDisposed, ui: false);

            StartForm();
            // The port is opened directly at 19200 to read the module without the window.
            Assert.True(ModbusClass.OpenPort(Port, 19200));
            Byte state;
            UInt16 time;
            Assert.Equal(0, QUARIRIXClass.GetErrorTimerParametrs(out state, out time));
            // The port is closed before the last assertion, so a failure there does not leave it
            // open.
            ModbusClass.ClosePort();
            Assert.Equal(0, time);
        }
    }
}
