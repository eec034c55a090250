/*
 * Drives Form1 as a user would, by setting controls and posting clicks through the fixture
 * helpers. It checks what the window shows against the stub's registers, the settings file and the
 * serial port. The tests share one window and one stub, so each test leaves the window
 * disconnected, or reopens it with StartForm after closing it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QUARIRIX;
using Xunit;
using static QUARIRIX.Tests.ModuleFixture;

namespace QUARIRIX.Tests
{
    // The main window.
    [Collection("module")]
    public class MainWindowTests
    {
        [Fact]
        public void ConnectShowsTheModuleAndSavesTheLineAndDisconnectClearsIt()
        {
            // After the register line "0 5", relay 3 (button index 2) shows on and relay 2 shows
            // off, which matches mask 5 with bits 0 and 2 set.
            Set("0 5");
            Connect();

            Assert.Equal("1234567", Ui(() => Form1.SelfRef.label16.Text));
            Assert.Equal("1.05.0258(15.03.2024)", Ui(() => Form1.SelfRef.label14.Text));
            Assert.StartsWith("Модуль реле", Ui(() => Form1.SelfRef.label12.Text));
            Assert.Equal(Interface.blueColor, Ui(() => Form1.SelfRef.relayButton[2].BackColor));
            Assert.Equal(Interface.grayColor, Ui(() => Form1.SelfRef.relayButton[1].BackColor));
            // Polled until the first three lines are the port, the baud index 3 chosen in Connect
            // and address 1, because Lines returns an empty array while the file cannot be read.
            WaitFor(() => Lines(StartTests.SettingFile).Take(3).SequenceEqual(new[] { Port, "3", "1" }));

            Disconnect();
            Assert.Equal(String.Empty, Ui(() => Form1.SelfRef.label16.Text));
            Assert.False(ModbusClass.serialPort.IsOpen);
        }

        [Fact]
        public void ABadAddressIsRefusedAndAWrongOneEndsInTheFailurePath()
        {
            // Address 0 lies outside 1..247 and draws a warning. Address 9 is not the stub's
            // address 1, so that connection fails, and the button must return to "Подключение"
            // with the port closed.
            Ui(() => Form1.SelfRef.textBox1.Text = "0");
            Click(Form1.SelfRef.button1);
            WaitMessage("Внимание");

            Ui(() => Form1.SelfRef.comboBox1.SelectedItem = Port);
            Ui(() => Form1.SelfRef.textBox1.Text = "9");
            Click(Form1.SelfRef.button1);
            WaitMessage("Внимание");
            WaitFor(() => Form1.SelfRef.button1.Enabled && Form1.SelfRef.comboBox1.Enabled);
            Assert.Equal("Подключение", Ui(() => Form1.SelfRef.button1.Text));
            Assert.False(ModbusClass.serialPort.IsOpen);
        }

        [Fact]
        public void ThePollShowsWhatChangesOnTheModule()
        {
            Set("0 0");
            Connect();
            Set("0 2", "75 3");
            // The poll must show the new register values within 3 seconds, with no click.
            WaitFor(() => Form1.SelfRef.relayButton[1].BackColor == Interface.blueColor && Form1.SelfRef.textBox9.Text == "3", 3);
            Disconnect();
        }

        [Fact]
        public void TheSearchFindsTheModuleAndCanBeCancelled()
        {
            Ui(() =>
            {
                Form1.SelfRef.comboBox1.SelectedItem = Port;
                Form1.SelfRef.comboBox2.SelectedIndex = 3;
                Form1.SelfRef.textBox1.Text = "7";
                Form1.SelfRef.FindDevice(1, 2);
            });
            // The first search starts with 7 in textBox1, finds the stub and writes its address 1
            // there.
            WaitMessage("Поиск модулей", 10);
            Assert.Equal("1", Ui(() => Form1.SelfRef.textBox1.Text));

            Ui(() => Form1.SelfRef.FindDevice(2, 100));
            // Each Form7 constructor sets Form7.SelfRef, so this pause lets the second search's
            // wait window replace the reference before its cancel button is pressed.
            Thread.Sleep(1500);
            Ui(() => Form7.SelfRef.button1.PerformClick());
            WaitMessage("Поиск модулей", 5);
            WaitFor(() => Form1.SelfRef.button2.Enabled);
        }

        [Fact]
        public void ClosingEndsTheThreadsAndClosesThePort()
        {
            Connect();
            Ui(() => Form1.SelfRef.Close());

            Assert.False(ModbusClass.serialPort.IsOpen);
            // Once the window is closed, both StopAllThread calls must return 0 with no time to
            // wait.
            Assert.Equal(0, FileIO.StopAllThread(TimeSpan.Zero));
            Assert.Equal(0, Interface.StopAllThread(TimeSpan.Zero));
            StartForm();
        }

        [Fact]
        public void TheUpdateOfferShowsBothVersionsAndTheLink()
        {
            // Posted like Click, so the test thread is not held while the offer window is open;
            // the window is then found through Application.OpenForms.
            Form1.SelfRef.BeginInvoke((Action)(() => Interface.UpdateApplicationInterface("1.05", "1.06", "http://localhost/update")));
            WaitFor(() => Application.OpenForms.OfType<Form6>().Any());
            Ui(() =>
            {
                Form6 form6 = Application.OpenForms.OfType<Form6>().First();
                Assert.Equal("1.05", form6.label3.Text);
                Assert.Equal("1.06", form6.label4.Text);
                Assert.Equal("http://localhost/update", form6.linkLabel1.Text);
                form6.Close();
            });
        }
    }
}
