/*
 * Tests for the schedules window (Form2) and for running a schedule, driven through the fixture's
 * Ui, Set, Connect and WaitFor helpers and the static lists in Main, which each test edits under
 * Main.lockScriptRelayValue. The class belongs to the "module" collection, so xUnit never runs it
 * in parallel with the other test classes that share the module. Dispose runs after every test: it
 * closes any Form2 left open and disconnects. Run starts the chosen schedule with button12,
 * samples the relay status for six seconds and returns whole runs of each mask. Ratio then
 * compares the average lengths of two alternating masks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QUARIRIX;
using Xunit;
using static QUARIRIX.Tests.ModuleFixture;

namespace QUARIRIX.Tests
{
    // The PC schedules window and running a schedule.
    [Collection("module")]
    public class SchedulesTests : IDisposable
    {
        public void Dispose()
        {
            Ui(() =>
            {
                // Only the window tests open Form2, so the run tests reach here with no window and
                // SelfRef is null.
                if (Form2.SelfRef != null)
                {
                    Form2.SelfRef.Close();
                }
            });
            Disconnect();
        }

        /// <summary>
        /// Creates and shows the window on the UI thread, owned by Form1, so that its control
        /// events are raised there.
        /// </summary>
        private static Form2 OpenForm2()
        {
            return Ui(() =>
            {
                Form2 form = new Form2();
                form.Show(Form1.SelfRef);
                return form;
            });
        }

        [Fact]
        public void AnIntervalRecordIsAddedSavedAndReadByTheStartAndWhatTheReaderRefusesIsNot()
        {
            // Clearing the list first means the only records the window lists are the ones this
            // test adds.
            lock (Main.lockScriptRelayValue)
            {
                Main.scriptIntervalList.Clear();
            }
            Form2 form2 = OpenForm2();
            Ui(() =>
            {
                // Checking radioButton2 first guarantees that radioButton1 changes state when it
                // is checked next.
                form2.radioButton2.Checked = true;
                form2.radioButton1.Checked = true;
                form2.checkBox1.Checked = true;
                form2.textBox1.Text = form2.textBox2.Text = "1";
                form2.button1.PerformClick();
                // The next three clicks try a value of 400 with checkBox1 off, then 1 with both
                // boxes checked, then "x"; the assertion below shows that none of them is added.
                form2.textBox1.Text = "400";
                form2.comboBox1.SelectedIndex = 0;
                form2.checkBox1.Checked = false;
                form2.checkBox2.Checked = true;
                form2.button1.PerformClick();
                form2.textBox1.Text = "1";
                form2.checkBox1.Checked = true;
                form2.button1.PerformClick();
                form2.textBox1.Text = "x";
                form2.checkBox1.Checked = false;
                form2.button1.PerformClick();
            });
            Assert.Equal(new Object[] { " 0000 0000 0001/1 с/1 с" }, Ui(() => form2.listBox1.Items.Cast<Object>().ToArray()));
            // Saving happens off the test thread, so the test polls until the interval file and
            // the settings file hold the expected lines.
            WaitFor(() => Lines(DataDir + "/script_interval.dat").SequenceEqual(new[] { "1", "0", "1", "1", "1", "1", "1" }));
            // The fourth settings line holds 0, the ScriptType that Run passes for an interval
            // schedule.
            WaitFor(() => Lines(StartTests.SettingFile).ElementAtOrDefault(3) == "0");

            lock (Main.lockScriptRelayValue)
            {
                // A fresh empty list means any record found after the start-up call must have been
                // read back from the file.
                Main.scriptIntervalList = new List<Main.TaskIntervalStruct>();
            }
            // The start-up entry is called on this thread and returns before the next check, so no
            // wait is needed.
            FileIO.ApplicationInitializationThread();
            lock (Main.lockScriptRelayValue)
            {
                Assert.Equal(1, Main.scriptIntervalList.Single().Relay);
            }

            Ui(() =>
            {
                form2.listBox1.SelectedIndex = 0;
                // button9 deletes the selected record, so an empty list shows that removal works.
                form2.button9.PerformClick();
            });
            Assert.Empty(Ui(() => form2.listBox1.Items.Cast<Object>().ToArray()));
        }

        [Fact]
        public void AScheduleFileMadeByHandIsLoaded()
        {
            String file = Path.GetTempFileName();
            // The lines are written by hand in the layout the reader accepts, and they describe
            // two records.
            File.WriteAllLines(file, new[] { "2", "2", "1", "1", "1", "2", "500", "0" });
            OpenForm2();
            FileIO.ReadScriptThread(file);

            // Loading finishes asynchronously, so the test waits for radioButton5 and two list
            // items instead of asserting at once.
            WaitFor(() => Form2.SelfRef.radioButton5.Checked && Form2.SelfRef.listBox1.Items.Count == 2);
            lock (Main.lockApplicationSettingStruct)
            {
                Assert.Equal(2, Main.applicationSettingStruct.ScriptType);
            }
            File.Delete(file);
        }

        [Fact]
        public void AFileTheReadersRefuseIsReportedAndTheWaitWindowCloses()
        {
            // GetTempFileName creates an empty file, which is then filled with two lines that no
            // schedule reader accepts.
            String file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "hello", "world" });
            Form2 form2 = OpenForm2();
            FileIO.ReadScriptThread(file);

            WaitMessage("Внимание");
            // Form7 must be closed and Form2 enabled again, so a refused file does not leave the
            // window blocked.
            WaitFor(() => !Application.OpenForms.OfType<Form7>().Any() && form2.Enabled);
            File.Delete(file);
        }

        // Runs the schedule for a while and returns each whole run of one relay mask with its length.
        private static List<Tuple<UInt16, Double>> Run(Byte scriptType)
        {
            Main.SaveSetting(() => Main.applicationSettingStruct.ScriptType = scriptType);
            Set("0 0");
            Connect();
            // Once the schedule starts, manual relay buttons are disabled; that is the signal that
            // the run has begun.
            Click(Form1.SelfRef.button12);
            WaitFor(() => !Form1.SelfRef.relayButton[0].Enabled);

            List<Tuple<UInt16, Double>> runs = new List<Tuple<UInt16, Double>>();
            DateTime start = DateTime.Now, change = start;
            UInt16 last = 0, status;
            // Polls every 20 ms. Failed reads are skipped, and each change of mask closes the
            // previous run with its length in milliseconds.
            while (DateTime.Now < start.AddSeconds(6))
            {
                if (QUARIRIXClass.GetRelayStatus(out status) == 0 && status != last)
                {
                    runs.Add(Tuple.Create(last, (DateTime.Now - change).TotalMilliseconds));
                    last = status;
                    change = DateTime.Now;
                }
                Thread.Sleep(20);
            }
            Click(Form1.SelfRef.button12);
            WaitFor(() => Form1.SelfRef.relayButton[0].Enabled && Form1.SelfRef.button12.Text == "Пуск");
            // The first run is dropped because it measures from the start click to the first
            // change, not a whole run. The run still open after six seconds is never added.
            return runs.Skip(1).ToList();
        }

        // The runs alternate between two masks; returns how much longer the first is held.
        private static Double Ratio(List<Tuple<UInt16, Double>> runs, UInt16 first, UInt16 second)
        {
            // Four or more runs give each alternating mask at least two samples to average.
            Assert.True(runs.Count >= 4);
            Assert.All(runs, r => Assert.Contains(r.Item1, new UInt16[] { first, second }));
            // For example, a mask held about 1000 ms and another held about 500 ms give 1000 / 500
            // = 2.0.
            return runs.Where(r => r.Item1 == first).Average(r => r.Item2) / runs.Where(r => r.Item1 == second).Average(r => r.Item2);
        }

        [Fact]
        public void AnIntervalScheduleSwitchesItsRelayOnAndOffInItsRatio()
        {
            lock (Main.lockScriptRelayValue)
            {
                Main.scriptIntervalList.Clear();
                // One unit of kind 1 (listed as "с" in the window) against 500 of kind 0 should
                // give an on run about twice the off run; the range allows for the 20 ms sampling.
                Main.scriptIntervalList.Add(new Main.TaskIntervalStruct { Relay = 1, IntervalOn = 1, IntervalOnValueName = 1, IntervalOff = 500, IntervalOffValueName = 0 });
            }
            Assert.InRange(Ratio(Run(0), 1, 0), 1.4, 2.8);
        }

        [Fact]
        public void ASequenceScheduleHoldsEachStepForItsDuration()
        {
            lock (Main.lockScriptRelayValue)
            {
                Main.scriptSequenceList.Clear();
                Main.scriptSequenceList.Add(new Main.TaskSequenceStruct { Relay = 1, DurationValue = 500, DurationValueName = 0 });
                Main.scriptSequenceList.Add(new Main.TaskSequenceStruct { Relay = 6, DurationValue = 1, DurationValueName = 1 });
            }
            // Assert.All inside Ratio also proves that mask 0 never appears between steps, so the
            // sequence goes straight from relay 1 to relay 6 and back.
            Assert.InRange(Ratio(Run(2), 6, 1), 1.4, 2.8);
        }

        [Fact]
        public void ATimeOfDayScheduleSwitchesAtItsTimes()
        {
            // On switches two seconds from now and off two seconds after that, so the on run
            // should last about 2000 ms.
            DateTime on = DateTime.Now.AddSeconds(2), off = on.AddSeconds(2);
            lock (Main.lockScriptRelayValue)
            {
                Main.scriptTimeList.Clear();
                Main.scriptTimeList.Add(new Main.TaskTimeStruct { Relay = 8, Hours = (Byte)on.Hour, Minutes = (Byte)on.Minute, Seconds = (Byte)on.Second, Status = 1 });
                Main.scriptTimeList.Add(new Main.TaskTimeStruct { Relay = 8, Hours = (Byte)off.Hour, Minutes = (Byte)off.Minute, Seconds = (Byte)off.Second, Status = 0 });
            }
            List<Tuple<UInt16, Double>> runs = Run(1);

            // There is exactly one run: the leading zero run is skipped, the run of mask 8 closes
            // at the off time, and the final zero run is still open when sampling stops.
            Assert.Single(runs);
            Assert.Equal(8, runs[0].Item1);
            Assert.InRange(runs[0].Item2, 1500, 2500);
        }
    }
}
