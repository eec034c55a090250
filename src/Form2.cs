/*
 * Edits the three kinds of PC-side relay schedules (interval, time of day, sequence) held in
 * Main's shared lists. The checked radio button decides which list is shown and edited, and the
 * choice is saved in the application settings. Selecting a list entry copies it into the input
 * fields. The add, change and delete buttons build a record from those fields and pass it to
 * ApplyScript. ApplyScript checks an edited copy by writing it to a temporary file and reading it
 * back with the FileIO reader, and only then replaces, saves and redraws the shared list; list
 * access happens under Main.lockScriptRelayValue.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace QUARIRIX
{
    /// <summary>
    /// Расписания ПК: интервалы, время суток, последовательность. Записи проверяются теми же
    /// правилами, что и при чтении файла сценария, и сохраняются в Data.
    /// </summary>
    public partial class Form2 : Form
    {
        /// <summary>
        /// Set by the constructor, so it refers to the most recently created instance.
        /// </summary>
        public static Form2 SelfRef;

        //Событие блокирует обработку CheckedChanged, пока переключатели меняет программа
        public ManualResetEvent radioButtonCheckedChanged = new ManualResetEvent(false);

        //Выбор реле 1..12
        private CheckBox[] relayCheckBox;

        /// <summary>
        /// Same shape as the FileIO script readers: a non-zero result means the file was rejected,
        /// and the parsed list comes back through the out parameter.
        /// </summary>
        private delegate Byte ReadScriptDelegate<T>(String filePath, out List<T> scriptList);

        public Form2()
        {
            InitializeComponent();
            SelfRef = this;
            // The array order is relays 1..12, and it is the order handed to Main.RelayMask and
            // Main.ShowRelayMask.
            relayCheckBox = new CheckBox[] { checkBox1, checkBox2, checkBox3, checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10, checkBox11, checkBox12 };
            // All four unit/status combo boxes start on their second entry, so a new record uses
            // that choice unless the user changes it.
            comboBox1.SelectedIndex = comboBox2.SelectedIndex = comboBox3.SelectedIndex = comboBox4.SelectedIndex = 1;
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            // The settings lock is held while ShowScript takes lockScriptRelayValue, so here the
            // two locks nest in that order.
            lock (Main.lockApplicationSettingStruct)
            {
                ShowScript(Main.applicationSettingStruct.ScriptType);
            }
        }

        //Отображение сценария выбранного типа
        private void ShowScript(Byte scriptType)
        {
            lock (Main.lockScriptRelayValue)
            {
                // Type 0 is intervals, 1 is time of day, and any other value is sequence; this
                // matches the radio button mapping in radioButton_CheckedChanged.
                if (scriptType == 0)
                {
                    Interface.ScriptIntervalShowInterface(Main.scriptIntervalList);
                }
                else if (scriptType == 1)
                {
                    Interface.ScriptTimeShowInterface(Main.scriptTimeList);
                }
                else
                {
                    Interface.ScriptSequenceShowInterface(Main.scriptSequenceList);
                }
            }
        }

        //Выбор типа сценария: тип сохраняется в настройках программы
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // WaitOne(0) only tests the event without blocking, so the handler does nothing while
            // the program itself is setting the buttons. Switching also raises CheckedChanged on
            // the button that loses its check, and only the newly checked one gets past this test,
            // so each switch saves and redraws once.
            if (radioButtonCheckedChanged.WaitOne(0) == true || ((RadioButton)sender).Checked == false)
            {
                return;
            }
            Byte scriptType = (Byte)((sender == radioButton1) ? 0 : ((sender == radioButton2) ? 1 : 2));
            Main.SaveSetting(() => Main.applicationSettingStruct.ScriptType = scriptType);
            ShowScript(scriptType);
        }

        //Выбранная запись показывается в полях ввода
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 index = listBox1.SelectedIndex;
            // An index of -1 means nothing is selected, for example after the list is redrawn, and
            // then Change and Delete are disabled.
            button5.Enabled = button9.Enabled = (index >= 0);
            if (index < 0)
            {
                return;
            }
            UInt16 relay;
            lock (Main.lockScriptRelayValue)
            {
                // The index is applied directly to the list of the checked type, so the list box
                // must be showing that same list.
                if (radioButton1.Checked == true)
                {
                    Main.TaskIntervalStruct task = Main.scriptIntervalList[index];
                    relay = task.Relay;
                    textBox1.Text = task.IntervalOn.ToString(CultureInfo.InvariantCulture);
                    comboBox1.SelectedIndex = task.IntervalOnValueName;
                    textBox2.Text = task.IntervalOff.ToString(CultureInfo.InvariantCulture);
                    comboBox2.SelectedIndex = task.IntervalOffValueName;
                }
                else if (radioButton2.Checked == true)
                {
                    Main.TaskTimeStruct task = Main.scriptTimeList[index];
                    relay = task.Relay;
                    // For example, 7, 5 and 0 give "07:05:00", the colon form that ChangeScript
                    // splits when the record is written back.
                    textBox3.Text = task.Hours.ToString("00", CultureInfo.InvariantCulture) + ":" + task.Minutes.ToString("00", CultureInfo.InvariantCulture) + ":" + task.Seconds.ToString("00", CultureInfo.InvariantCulture);
                    comboBox3.SelectedIndex = task.Status;
                }
                else
                {
                    Main.TaskSequenceStruct task = Main.scriptSequenceList[index];
                    relay = task.Relay;
                    textBox4.Text = task.DurationValue.ToString(CultureInfo.InvariantCulture);
                    comboBox4.SelectedIndex = task.DurationValueName;
                }
            }
            // The relay mask is taken inside the lock, and the check boxes are updated after the
            // lock is released.
            Main.ShowRelayMask(relayCheckBox, relay);
        }

        //Добавить
        private void button1_Click(object sender, EventArgs e)
        {
            // An index of -1 tells ApplyScript to append instead of replace.
            ChangeScript(-1, false);
        }

        //Изменить выбранную запись
        private void button5_Click(object sender, EventArgs e)
        {
            ChangeScript(listBox1.SelectedIndex, false);
        }

        //Удалить выбранную запись
        private void button9_Click(object sender, EventArgs e)
        {
            ChangeScript(listBox1.SelectedIndex, true);
        }

        //Добавление (index < 0), изменение или удаление записи сценария выбранного типа
        private void ChangeScript(Int32 index, Boolean remove)
        {
            // The mask is read from the check boxes outside the lock; a delete ignores it.
            UInt16 relay = Main.RelayMask(relayCheckBox);
            Boolean res = false;
            // Any parse failure lands in the catch. For example, "300" overflows Byte.Parse,
            // "12:30" has no third part so time[2] throws, and empty text throws, so the list
            // stays unchanged.
            try
            {
                lock (Main.lockScriptRelayValue)
                {
                    if (radioButton1.Checked == true)
                    {
                        // For a delete the record stays at its default value, because ApplyScript
                        // only uses it to add or replace.
                        Main.TaskIntervalStruct task = new Main.TaskIntervalStruct();
                        if (remove == false)
                        {
                            task.Relay = relay;
                            task.IntervalOn = UInt32.Parse(textBox1.Text, CultureInfo.InvariantCulture);
                            task.IntervalOnValueName = (Byte)comboBox1.SelectedIndex;
                            task.IntervalOff = UInt32.Parse(textBox2.Text, CultureInfo.InvariantCulture);
                            task.IntervalOffValueName = (Byte)comboBox2.SelectedIndex;
                        }
                        res = ApplyScript(Main.scriptIntervalList, index, remove, task, FileIO.WriteScriptInterval, FileIO.ReadScriptInterval, FileIO.WriteScriptIntervalFunc, Interface.ScriptIntervalShowInterface);
                    }
                    else if (radioButton2.Checked == true)
                    {
                        Main.TaskTimeStruct task = new Main.TaskTimeStruct();
                        if (remove == false)
                        {
                            String[] time = textBox3.Text.Split(':');
                            task.Relay = relay;
                            // Byte.Parse only limits each part to 0..255; checking the hour and
                            // minute ranges is left to the file reader inside ApplyScript.
                            task.Hours = Byte.Parse(time[0], CultureInfo.InvariantCulture);
                            task.Minutes = Byte.Parse(time[1], CultureInfo.InvariantCulture);
                            task.Seconds = Byte.Parse(time[2], CultureInfo.InvariantCulture);
                            task.Status = (Byte)comboBox3.SelectedIndex;
                        }
                        res = ApplyScript(Main.scriptTimeList, index, remove, task, FileIO.WriteScriptTime, FileIO.ReadScriptTime, FileIO.WriteScriptTimeFunc, Interface.ScriptTimeShowInterface);
                    }
                    else
                    {
                        Main.TaskSequenceStruct task = new Main.TaskSequenceStruct();
                        if (remove == false)
                        {
                            task.Relay = relay;
                            task.DurationValue = UInt32.Parse(textBox4.Text, CultureInfo.InvariantCulture);
                            task.DurationValueName = (Byte)comboBox4.SelectedIndex;
                        }
                        res = ApplyScript(Main.scriptSequenceList, index, remove, task, FileIO.WriteScriptSequence, FileIO.ReadScriptSequence, FileIO.WriteScriptSequenceFunc, Interface.ScriptSequenceShowInterface);
                    }
                }
            }
            catch
            {
                //Пустое или нечисловое поле
                res = false;
            }
            // The outcome is reported on listBox1 through Interface.ControlsBackColorFunc, whether
            // parsing or validation failed.
            Interface.ControlsBackColorFunc(this, new Control[] { listBox1 }, res);
        }

        //Новый список проверяется правилами чтения файла сценария, затем заменяет текущий и сохраняется
        private static Boolean ApplyScript<T>(List<T> scriptList, Int32 index, Boolean remove, T task, Func<String, List<T>, Byte> write, ReadScriptDelegate<T> read, Action<List<T>> writeFunc, Action<List<T>> show)
        {
            // The edit is made on a copy, so a rejected result leaves the shared list as it was.
            List<T> list = new List<T>(scriptList);
            if (remove == true)
            {
                // Delete is enabled only when an entry is selected, so the index passed here is
                // not negative.
                list.RemoveAt(index);
            }
            else if (index < 0)
            {
                list.Add(task);
            }
            else
            {
                list[index] = task;
            }
            // Path.GetTempFileName creates an empty file with a unique name, which the writer then
            // fills.
            String filePath = Path.GetTempFileName();
            Byte res = write(filePath, list);
            if (res == 0)
            {
                // The list is replaced by what the reader parsed, so what gets stored is exactly
                // what a file load would produce.
                res = read(filePath, out list);
            }
            File.Delete(filePath);
            // A non-zero code from either the writer or the reader rejects the edit.
            if (res != 0)
            {
                return false;
            }
            // The list is refilled in place instead of being reassigned, so every holder of Main's
            // list object sees the new entries.
            scriptList.Clear();
            scriptList.AddRange(list);
            // The list is saved through the FileIO write delegate before it is redrawn.
            writeFunc(list);
            show(scriptList);
            return true;
        }

        //Загрузка сценария из файла
        private void button2_Click(object sender, EventArgs e)
        {
            lock (Main.lockApplicationSettingStruct)
            {
                openFileDialog1.InitialDirectory = Main.applicationSettingStruct.ScriptDirectory;
            }
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            //Папка сценариев запоминается в настройках программы (путь с разделителями "\\", как в Data\\...)
            String filePath;
            // Separators are turned into '\\' before the path goes to FileIO.GetFilePath; the
            // folder is saved only when that call returns true.
            if (FileIO.GetFilePath(openFileDialog1.FileName.Replace(Path.DirectorySeparatorChar, '\\'), out filePath) == true)
            {
                Main.SaveSetting(() => Main.applicationSettingStruct.ScriptDirectory = filePath);
            }
            // The chosen file is read on a background thread named "ReadScriptThread", which gets
            // the full file name.
            Main.StartThread("ReadScriptThread", FileIO.ReadScriptThread, openFileDialog1.FileName);
        }
    }
}
