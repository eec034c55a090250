/*
 * Calls QUARIRIXClass directly over a port opened with ModbusClass, after the window is
 * disconnected. It checks device data, switch counters and the result codes of refused or failed
 * requests. A second stub on another port, started with extra options, gives replies the main stub
 * is not set up for.
 */
using System;
using QUARIRIX;
using Xunit;
using static QUARIRIX.Tests.ModuleFixture;

namespace QUARIRIX.Tests
{
    // QUARIRIXClass against the module's stand-in: the register groups no window test reaches, and the error paths.
    [Collection("module")]
    public class ModuleTests : IDisposable
    {
        /// <summary>
        /// The window's connection is dropped first so the test can open the port itself; 1 is the
        /// stub's address.
        /// </summary>
        public ModuleTests()
        {
            Disconnect();
            Assert.True(ModbusClass.OpenPort(Port, 19200));
            QUARIRIXClass.addressSL = 1;
        }

        public void Dispose()
        {
            // Reset here because one test switches to address 9.
            QUARIRIXClass.addressSL = 1;
            ModbusClass.ClosePort();
        }

        [Fact]
        public void DeviceInfoIsReadAndAnotherModificationIsRefused()
        {
            QUARIRIXClass.DeviceStruct d;
            Assert.Equal(0, QUARIRIXClass.GetDeviceInfo(out d));
            Assert.Equal(1234567, d.SerialNumber);
            Assert.Equal("1.05.0258", d.SoftwareVersion);
            Assert.Equal("15.03.2024", d.SoftwareDate);
            Assert.Equal(1, d.AddressSL);
            Assert.Equal(3, d.BaudRate);

            // A module started with modification 2 is refused with code 11.
            Assert.Equal(11, DeviceInfoOnOtherModule("--modification", "2"));
        }

        // GetDeviceInfo against a second stand-in on /dev/ttyUSB8 started with the given options;
        // the port is then opened on the first stand-in again.
        private static Byte DeviceInfoOnOtherModule(params String[] options)
        {
            // Only one port is open through ModbusClass, so the main port is closed first and
            // reopened afterwards. The finally block closes and kills the second stub even when an
            // assert fails.
            ModbusClass.ClosePort();
            System.Diagnostics.Process other = StartStub("/dev/ttyUSB8", options);
            Byte result;
            try
            {
                Assert.True(ModbusClass.OpenPort("/dev/ttyUSB8", 19200));
                QUARIRIXClass.DeviceStruct d;
                result = QUARIRIXClass.GetDeviceInfo(out d);
            }
            finally
            {
                ModbusClass.ClosePort();
                other.Kill();
            }
            Assert.True(ModbusClass.OpenPort(Port, 19200));
            return result;
        }

        [Fact]
        public void SwitchesAreCountedToTheLimitAndServiceCommandOneClearsThem()
        {
            Set("0 0", "104 1", "26 0", "27 2");
            UInt16 status, relayInfo;
            Int64 limit;
            Int64[] count;

            // Mask 0x005 turns on relays 1 and 3, and each is counted once.
            Assert.Equal(0, QUARIRIXClass.SetRelayStatus(0x005));
            Assert.Equal(0, QUARIRIXClass.GetRelayStatus(out status));
            Assert.Equal(0x005, status);
            Assert.Equal(0, QUARIRIXClass.GetRelaySwitchCount(out count));
            Assert.Equal(new Int64[] { 1, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, count);

            // 0x004 turns relay 1 off, which is its second switch and reaches the limit 2 read
            // back; relay info then flags bit 0 only.
            Assert.Equal(0, QUARIRIXClass.SetRelayStatus(0x004));
            Assert.Equal(0, QUARIRIXClass.GetRelayInfo(out relayInfo, out limit));
            Assert.Equal(0x001, relayInfo);
            Assert.Equal(2, limit);

            Assert.Equal(0, QUARIRIXClass.ServiceCommand(1));
            Assert.Equal(0, QUARIRIXClass.GetRelaySwitchCount(out count));
            Assert.All(count, c => Assert.Equal(0, c));
            // The stub is shared by all tests, so these two registers are written again before the
            // test ends.
            Set("26 1", "27 34464");
        }

        [Fact]
        public void AnExceptionAWrongAddressAndAnOutOfRangeValueGiveTheirCodes()
        {
            // Index 7 is past the 0..6 range of baud indexes.
            Assert.Equal(8, QUARIRIXClass.SetBaudRate(7));

            Byte state, init, prescaler, initPrescaler;
            UInt16 resolution, time, initResolution, initTime;
            Assert.Equal(10, QUARIRIXClass.SetPWMParametrs(0, 100, 10));
            Assert.Equal(0, QUARIRIXClass.GetPWM(out state, out init, out prescaler, out resolution, out time, out initPrescaler, out initResolution, out initTime));
            // The refused value 100 did not replace the resolution, which still reads at least
            // 4095.
            Assert.True(resolution >= 4095);

            // An exception code outside 1..4 (6, module busy) is no success.
            Assert.Equal(5, DeviceInfoOnOtherModule("--busy"));

            // The stub answers as address 1, so a request to address 9 ends in code 4.
            QUARIRIXClass.addressSL = 9;
            UInt16 status;
            Assert.Equal(4, QUARIRIXClass.GetRelayStatus(out status));
        }
    }
}
