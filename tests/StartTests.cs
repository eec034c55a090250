/*
 * Tests start-up by calling FileIO.ApplicationInitializationThread directly. They cover the
 * warning and default settings written when the data directory is empty, settings that come back
 * after a save, and the refusal of an edited settings file. SettingFile is also read by the other
 * test classes.
 */
using System;
using System.IO;
using System.Linq;
using QUARIRIX;
using Xunit;
using static QUARIRIX.Tests.ModuleFixture;

namespace QUARIRIX.Tests
{
    // Settings and schedules at the start, through FileIO's own entry.
    [Collection("module")]
    public class StartTests
    {
        public static readonly String SettingFile = DataDir + "/setting.dat";

        [Fact]
        public void MissingSettingsGiveTheWarningAndTheDefaultsAreWritten()
        {
            // Empties the data directory so start-up finds no settings and no schedules.
            foreach (String file in Directory.GetFiles(DataDir))
            {
                File.Delete(file);
            }
            FileIO.ApplicationInitializationThread();

            WaitMessage("Внимание");
            // The defaults are a port placeholder, baud index 3, address 1 and a fourth value of
            // 1.
            Assert.Equal(new[] { "COM-порт", "3", "1", "1" }, File.ReadAllLines(SettingFile).Take(4));
            // Start-up writes four files in all when none exist.
            Assert.Equal(4, Directory.GetFiles(DataDir).Length);
            Assert.Equal(3, Ui(() => Form1.SelfRef.comboBox2.SelectedIndex));
            Assert.Equal("1", Ui(() => Form1.SelfRef.textBox1.Text));
            Assert.Contains(Port, Ui(() => Form1.SelfRef.comboBox1.Items.Cast<String>().ToList()));
        }

        [Fact]
        public void SavedSettingsComeBackAndAChangedValueWithTheOldChecksumIsRefused()
        {
            Main.SaveSetting(() =>
            {
                Main.applicationSettingStruct.PortName = Port;
                Main.applicationSettingStruct.BaudRate = 2;
                Main.applicationSettingStruct.AddressSL = 5;
            });
            // Saving runs in the background, so the test waits until the third line holds the new
            // address 5.
            WaitFor(() => Lines(SettingFile).ElementAtOrDefault(2) == "5");
            FileIO.ApplicationInitializationThread();

            Assert.Empty(CloseMessages());
            Assert.Equal("5", Ui(() => Form1.SelfRef.textBox1.Text));
            Assert.Equal(2, Ui(() => Form1.SelfRef.comboBox2.SelectedIndex));
            Assert.Equal(Port, Ui(() => Form1.SelfRef.comboBox1.SelectedItem));

            String[] lines = File.ReadAllLines(SettingFile);
            // Only the address line is edited; the rest of the file, including the check it
            // stores, is left as written, so start-up must refuse it and rewrite the defaults.
            lines[2] = "1";
            File.WriteAllLines(SettingFile, lines);
            FileIO.ApplicationInitializationThread();

            Assert.Contains("Внимание", CloseMessages());
            Assert.Equal(new[] { "COM-порт", "3", "1", "1" }, File.ReadAllLines(SettingFile).Take(4));
        }
    }
}
