/*
 * Reads and edits the three scripts stored in the module, each of five steps with a relay mask and
 * a time. Choosing a script starts a device command that calls QUARIRIXClass.GetScript and, on
 * success, caches the steps under lockScript and refreshes the list. Selecting a step shows its
 * cached values. Writing a step changes copies of the cached arrays, sends the whole script with
 * SetScript and reads it back, so the cache matches the module.
 */
using System;
using System.Windows.Forms;

namespace QUARIRIX
{
    /// <summary>
    /// Сценарии модуля: три сценария по пять шагов (маска реле и время в десятых долях секунды).
    /// </summary>
    public partial class Form3 : Form
    {
        public static Form3 SelfRef;

        //Выбор реле шага 1..12
        private CheckBox[] relayCheckBox;

        //Шаги выбранного сценария, прочитанные из модуля
        private UInt16[] relayStatus = new UInt16[5];
        /// <summary>
        /// Each time is in tenths of a second; for example, 25 is shown as 2.5.
        /// </summary>
        private UInt16[] timeLength = new UInt16[5];
        /// <summary>
        /// Guards the two arrays, which ReadScript replaces on the command thread while the UI
        /// thread reads them.
        /// </summary>
        private object lockScript = new object();

        public Form3()
        {
            InitializeComponent();
            SelfRef = this;
            relayCheckBox = new CheckBox[] { checkBox1, checkBox2, checkBox3, checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10, checkBox11, checkBox12 };
        }

        //Окно создано: чтение первого сценария, поток обращается к окну через Invoke
        private void Form3_Shown(object sender, EventArgs e)
        {
            // Setting the index fires comboBox1_SelectedIndexChanged, which starts the first read.
            comboBox1.SelectedIndex = 0;
        }

        //Чтение выбранного сценария из модуля
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The number is captured before the command starts, so the lambda uses the script
            // chosen at that moment.
            Byte scriptNumber = (Byte)comboBox1.SelectedIndex;
            Main.DeviceCommand(this, "GetScriptThread", () => ReadScript(scriptNumber), null, listBox1);
        }

        /// <summary>
        /// Returns the device result code, and the cache changes only on 0, so a failed read keeps
        /// the earlier steps.
        /// </summary>
        private Byte ReadScript(Byte scriptNumber)
        {
            UInt16[] relay, time;
            Byte res = QUARIRIXClass.GetScript(scriptNumber, out relay, out time);
            if (res == 0)
            {
                lock (lockScript)
                {
                    relayStatus = relay;
                    timeLength = time;
                }
                Interface.RefreshScriptInterface(scriptNumber, relay, time);
            }
            return res;
        }

        //Выбранный шаг показывается в полях ввода
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 index = listBox1.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            lock (lockScript)
            {
                Main.ShowRelayMask(relayCheckBox, relayStatus[index]);
                // For example, 25 becomes "2.5"; the invariant culture always writes a dot as the
                // decimal point.
                textBox1.Text = (timeLength[index] / 10.0).ToString("F1", System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        //Запись шага: сценарий отправляется целиком, затем читается снова
        private void button1_Click(object sender, EventArgs e)
        {
            Int32 index = listBox1.SelectedIndex;
            UInt16 time;
            // With no step selected, or with text that Form1.ParseTenths rejects, both controls
            // are marked failed and nothing is sent.
            if (index < 0 || Form1.ParseTenths(textBox1.Text, out time) == false)
            {
                Interface.ControlsBackColorFunc(this, new Control[] { listBox1, textBox1 }, false);
                return;
            }
            UInt16 relay = Main.RelayMask(relayCheckBox);
            UInt16[] relayScript, timeScript;
            lock (lockScript)
            {
                // Clones are edited so that the cache keeps the module's state until a read-back
                // replaces it.
                relayScript = (UInt16[])relayStatus.Clone();
                timeScript = (UInt16[])timeLength.Clone();
            }
            relayScript[index] = relay;
            timeScript[index] = time;
            Byte scriptNumber = (Byte)comboBox1.SelectedIndex;
            Main.DeviceCommand(this, "SetScriptThread", () =>
            {
                Byte res = QUARIRIXClass.SetScript(scriptNumber, relayScript, timeScript);
                // If SetScript fails, its code is returned and the read-back is skipped.
                return (res == 0) ? ReadScript(scriptNumber) : res;
            }, null, listBox1, textBox1);
        }
    }
}
