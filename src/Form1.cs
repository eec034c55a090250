/*
 * Drives a relay module over a serial port from the main window: it connects and reads every
 * module setting, polls the module once a second, scans an address range for modules, sends single
 * commands, and runs a PC-side relay schedule. Handlers run on the UI thread, read their inputs
 * there, and hand device work to worker threads through Main.StartThread or Main.DeviceCommand.
 * The relay mask in relayStatus is shared by the poll thread, the script thread and command
 * threads, and every read or write of it happens under lockRelayStatus. Each long-running thread
 * has an exit event that stops it and a close event it sets when it finishes. The code that starts
 * a thread resets both events first, and disconnecting or closing the window signals the exit
 * events and then waits on the close events.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace QUARIRIX
{
    /// <summary>
    /// Главное окно: подключение к модулю, опрос, поиск модулей и команды модулю. Команды
    /// выполняются в рабочих потоках, интерфейс меняется через Interface.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Assigned in the constructor, so it holds the most recently constructed window.
        /// </summary>
        public static Form1 SelfRef;

        //Кнопки реле 1..12 и счетчики их переключений
        public Button[] relayButton;
        /// <summary>
        /// Array index i matches bit i of the relay mask, as relayButton_Click and its lambda show,
        /// so relay 1 is bit 0 and relay 12 is bit 11.
        /// </summary>
        public TextBox[] relayTextBox;

        //Событие блокирует обработку SelectedIndexChanged, пока элементы заполняет программа
        public ManualResetEvent comboBoxSelectedIndexChanged = new ManualResetEvent(false);

        //Скорости порта по индексу 0..6 (порядок элементов comboBox2 и comboBox3)
        public static Int32[] baudRateValue = new Int32[] { 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

        //Модуль подключен
        private volatile bool connected = false;

        //Текущее состояние реле модуля
        private UInt16 relayStatus = 0;
        /// <summary>
        /// Guards relayStatus. The poll thread, the script thread and the relay command lambdas all
        /// hold it, so a read-modify-send sequence cannot interleave with another writer.
        /// </summary>
        private object lockRelayStatus = new object();

        //Сигналы потоков опроса модуля и выполнения сценария ПК
        private ManualResetEvent pollThreadExit = new ManualResetEvent(false);
        /// <summary>
        /// Both close events start signalled, meaning no thread is running. That lets
        /// DisconnectThread and FormClosing wait on them even when the thread was never started.
        /// </summary>
        private ManualResetEvent pollThreadClose = new ManualResetEvent(true);
        private ManualResetEvent scriptThreadExit = new ManualResetEvent(false);
        private ManualResetEvent scriptThreadClose = new ManualResetEvent(true);

        /// <summary>
        /// The button and text box arrays are built after InitializeComponent because the controls
        /// do not exist before it runs.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            SelfRef = this;
            // The order of this array fixes the relay number: button17 is relay 1 (bit 0) and
            // button28 is relay 12 (bit 11).
            relayButton = new Button[] { button17, button18, button19, button20, button21, button22, button23, button24, button25, button26, button27, button28 };
            relayTextBox = new TextBox[] { textBox15, textBox16, textBox17, textBox18, textBox19, textBox20, textBox21, textBox22, textBox23, textBox24, textBox25, textBox26 };
        }

        //Список последовательных портов
        public int GetPortName(out String[] portName)
        {
            // Returns the count so callers can check for zero ports without inspecting the array.
            portName = SerialPort.GetPortNames();
            return portName.Length;
        }

        /// <summary>
        /// The Shown event is used so that the loader thread starts only once the window handle
        /// exists for its Invoke calls.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            //Загрузка настроек и сценариев: окно уже создано, поток обращается к нему через Invoke
            Main.StartThread("ApplicationInitializationThread", obj => FileIO.ApplicationInitializationThread(), null);
        }

        /// <summary>
        /// Closing first tells every thread to stop, then keeps the message loop alive until the
        /// poll and script threads report that they are finished, and only then stops the helper
        /// threads and closes the port.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Сигнал завершения всем потокам
            Main.allThreadExit.Set();
            //Потоки опроса и сценария завершаются, их обращения к окну выполняются здесь
            while (pollThreadClose.WaitOne(10) == false || scriptThreadClose.WaitOne(0) == false)
            {
                // Pumping messages here lets pending Invoke calls from the poll and script threads
                // run. Without it they would block on the busy UI thread and their close events
                // would never be set.
                Application.DoEvents();
            }
            // The port is closed last, after every thread that might still use it has been given
            // time to stop.
            Interface.StopAllThread(TimeSpan.FromSeconds(2));
            FileIO.StopAllThread(TimeSpan.FromSeconds(2));
            ModbusClass.ClosePort();
        }

        //Вкладки: Реле, Настройки модуля, Действия и сценарии, ШИМ и сторожевой таймер
        private void tabButton_Click(object sender, EventArgs e)
        {
            // buttons and panels are parallel arrays: the button at index i shows panel i and
            // hides the others, and only the clicked button gets the dark colour.
            Button[] buttons = new Button[] { button5, button6, button7, button8 };
            Panel[] panels = new Panel[] { panel9, panel7, panel8, panel10 };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].BackColor = (buttons[i] == sender) ? Interface.darkBlueColor : Interface.blueColor;
                panels[i].Visible = (buttons[i] == sender);
            }
        }

        //Подключение / Отключение
        private void button1_Click(object sender, EventArgs e)
        {
            // When connected, the same button disconnects. It is disabled so it cannot be pressed
            // again while the disconnect thread waits for the other threads.
            if (connected == true)
            {
                button1.Enabled = false;
                button12.Text = "Пуск";
                Main.StartThread("DisconnectThread", DisconnectThread, null);
                return;
            }

            Main.ApplicationSettingStruct setting = new Main.ApplicationSettingStruct();
            // NumberStyles.None allows digits only, so signs and spaces fail. "0" and "248" parse
            // but fail the range check, and "256" fails to parse as a Byte.
            if (Byte.TryParse(textBox1.Text, NumberStyles.None, CultureInfo.InvariantCulture, out setting.AddressSL) == false || setting.AddressSL < 1 || setting.AddressSL > 247)
            {
                MessageBox.Show("Адрес модуля - число от 1 до 247", "Внимание");
                return;
            }
            setting.PortName = comboBox1.Text;
            // The combo index is stored instead of the speed. ConnectThread turns it into a speed
            // through baudRateValue, where index 2 is 9600.
            setting.BaudRate = (Byte)comboBox2.SelectedIndex;
            Main.StartThread("ConnectThread", ConnectThread, setting);
        }

        //Подключение к модулю и чтение всех его данных
        private void ConnectThread(Object obj)
        {
            // Runs on a worker thread; all window updates go through Interface helpers.
            Main.ApplicationSettingStruct setting = (Main.ApplicationSettingStruct)obj;
            Interface.InitFindDeviceInterface(0);

            QUARIRIXClass.DeviceStruct d = new QUARIRIXClass.DeviceStruct();
            String step = "открытие порта";
            // res starts at 1 so that a failure to open the port is reported as step "opening the
            // port" with code 1.
            Byte res = 1;
            if (ModbusClass.OpenPort(setting.PortName, baudRateValue[setting.BaudRate]) == true)
            {
                QUARIRIXClass.addressSL = setting.AddressSL;
                step = "информация о модуле";
                res = QUARIRIXClass.GetDeviceInfo(out d);
                // The array must exist before the loop below writes the three scripts into it
                // through out arguments.
                d.Scripts = new QUARIRIXClass.ScriptStruct[3];
                // Each read runs only if every earlier one returned 0. step always names the last
                // read attempted, so the error message points at the read that failed.
                if (res == 0) { step = "количество переключений"; res = QUARIRIXClass.GetRelaySwitchCount(out d.RelaySwitchCount); }
                if (res == 0) { step = "состояние реле"; res = QUARIRIXClass.GetRelayStatus(out d.CurrentRelayStatus); }
                if (res == 0) { step = "неисправности реле"; res = QUARIRIXClass.GetRelayInfo(out d.RelayInfo, out d.RelaySwitchMaxValue); }
                if (res == 0) { step = "действия по событиям"; res = QUARIRIXClass.GetActionByEvent(out d.ActionForDeviceOn, out d.ScriptNumberForDeviceOn, out d.ActionForError, out d.ScriptNumberForError, out d.ScriptNumberForCommand); }
                for (Byte i = 0; i < 3 && res == 0; i++)
                {
                    step = "сценарий " + (i + 1).ToString(CultureInfo.InvariantCulture);
                    res = QUARIRIXClass.GetScript(i, out d.Scripts[i].RelayStatus, out d.Scripts[i].TimeLength);
                }
                if (res == 0) { step = "состояния реле при включении и при ошибке"; res = QUARIRIXClass.GetRelayStateForDeviceOnAndError(out d.RelayStateForDeviceOn, out d.RelayStateForError); }
                if (res == 0) { step = "ШИМ"; res = QUARIRIXClass.GetPWM(out d.PWMState, out d.PWMInitValue, out d.PWMPrescaler, out d.PWMResolution, out d.PWMTime, out d.PWMInitPrescaler, out d.PWMInitResolution, out d.PWMInitTime); }
                if (res == 0) { step = "имя модуля"; res = QUARIRIXClass.GetDeviceName(out d.DeviceName); }
                if (res == 0) { step = "сторожевой таймер"; res = QUARIRIXClass.GetErrorTimerParametrs(out d.TimerState, out d.Time); }
                if (res == 0) { step = "счетчик ошибок"; res = QUARIRIXClass.GetErrorCount(out d.ErrorCounterValue); }
            }
            if (res != 0)
            {
                // On any failure the port is closed again, so a failed connect leaves no open port
                // behind.
                ModbusClass.ClosePort();
                Interface.MessageBoxFunc(this, "Ошибка подключения: " + step + ", код " + res.ToString(CultureInfo.InvariantCulture), "Внимание");
                Interface.InitFindDeviceInterface(2);
                return;
            }

            // The poll and script threads start from this value, so it is stored before connected
            // is set and polling begins.
            lock (lockRelayStatus)
            {
                relayStatus = d.CurrentRelayStatus;
            }
            connected = true;

            //Опрос модуля
            pollThreadExit.Reset();
            // pollThreadClose is reset before the thread starts so that a disconnect arriving at
            // once still waits for the new poll thread to finish.
            pollThreadClose.Reset();
            Main.StartThread("PollThread", PollThread, null);

            Interface.DeviceInitializationInterface(d);
            Interface.InitFindDeviceInterface(1);
            Interface.ButtonEnabledInterface(this, button12, true);
            // Settings are saved only after a complete successful read, so a failed connect never
            // overwrites the stored port, speed or address.
            Main.SaveSetting(() =>
            {
                Main.applicationSettingStruct.PortName = setting.PortName;
                Main.applicationSettingStruct.BaudRate = setting.BaudRate;
                Main.applicationSettingStruct.AddressSL = setting.AddressSL;
            });
        }

        //Опрос модуля раз в секунду (поддерживает и сторожевой таймер модуля)
        private void PollThread(Object obj)
        {
            WaitHandle[] ev = new WaitHandle[] { Main.allThreadExit, pollThreadExit };
            // WaitAny returns WaitTimeout after one second with no signal, so the loop runs once a
            // second until the app-wide exit or the poll exit event is set.
            while (WaitHandle.WaitAny(ev, TimeSpan.FromSeconds(1)) == WaitHandle.WaitTimeout)
            {
                UInt16 value;
                // A failed read skips only that update; the loop continues and tries again on the
                // next second.
                if (QUARIRIXClass.GetRelayStatus(out value) == 0)
                {
                    lock (lockRelayStatus)
                    {
                        relayStatus = value;
                    }
                    Interface.RelayStatusInterface(value);
                }
                RefreshRelayCounters();
                if (QUARIRIXClass.GetErrorCount(out value) == 0)
                {
                    Interface.TextBoxTextInterface(this, textBox9, value.ToString(CultureInfo.InvariantCulture));
                }
            }
            // Signals DisconnectThread and FormClosing that the poll thread no longer touches the
            // port or the window.
            pollThreadClose.Set();
        }

        //Отключение: остановка сценария и опроса, закрытие порта
        private void DisconnectThread(Object obj)
        {
            // Cleared first, so a click on the connect button while this runs is treated as a new
            // connect rather than a second disconnect.
            connected = false;
            scriptThreadExit.Set();
            pollThreadExit.Set();
            // scriptThreadClose is already signalled when no script is running, so this wait
            // returns at once in that case.
            scriptThreadClose.WaitOne();
            pollThreadClose.WaitOne();
            // The port is closed only after both threads have stopped, so neither can send on a
            // closed port.
            ModbusClass.ClosePort();
            Interface.ResetApplicationInterface();
            Interface.ButtonEnabledInterface(this, button12, false);
        }

        //Поиск модулей
        private void button2_Click(object sender, EventArgs e)
        {
            // 1 to 247 is the same address range the connect and address fields accept.
            FindDevice(1, 247);
        }

        //Поиск модулей на выбранном порту и скорости в диапазоне адресов
        public void FindDevice(Byte firstAddress, Byte lastAddress)
        {
            // Port name and speed are read here on the UI thread because the worker below may not
            // touch the controls directly.
            String portName = comboBox1.Text;
            Int32 baudRate = baudRateValue[comboBox2.SelectedIndex];
            Main.StartThread("FindDeviceThread", obj =>
            {
                Interface.InitFindDeviceInterface(0);
                Interface.WaitScreenStruct waitScreenStruct = new Interface.WaitScreenStruct();
                waitScreenStruct.DescriptionText = "Поиск модулей";
                waitScreenStruct.ProcentText = "0.0%";
                waitScreenStruct.CancelButtonShow = 1;
                waitScreenStruct.FormHeight = 110;
                waitScreenStruct.ParentForm = this;
                // The wait screen shows progressBarValue and offers a cancel button that signals
                // waitScreenThreadExit, which the scan loop checks.
                Interface.WaitScreenThreadFunc(waitScreenStruct);

                List<String> found = new List<String>();
                String text = "Ошибка открытия порта";
                if (ModbusClass.OpenPort(portName, baudRate) == true)
                {
                    // An Int32 counter lets the loop end even when lastAddress is 255, where a
                    // Byte counter would wrap to 0. The scan stops early on cancel or app exit.
                    for (Int32 address = firstAddress; address <= lastAddress && Interface.waitScreenThreadExit.WaitOne(0) == false && Main.allThreadExit.WaitOne(0) == false; address++)
                    {
                        QUARIRIXClass.DeviceStruct d;
                        // Each probe sets the shared target address, so after the scan addressSL
                        // holds the last address tried.
                        QUARIRIXClass.addressSL = (Byte)address;
                        if (QUARIRIXClass.GetDeviceInfo(out d) == 0)
                        {
                            found.Add(address.ToString(CultureInfo.InvariantCulture));
                        }
                        lock (Interface.lockProgressBarValue)
                        {
                            // For addresses 1 to 247, address 1 gives 100 × 1 / 247 ≈ 0.4 and
                            // address 247 gives 100. The float factor comes first, so the division
                            // is not an integer division.
                            Interface.progressBarValue = 100f * (address - firstAddress + 1) / (lastAddress - firstAddress + 1);
                        }
                    }
                    ModbusClass.ClosePort();
                    // The text changes only once the port opened, so "Ошибка открытия порта"
                    // remains only when opening failed.
                    text = "Модули не найдены";
                }
                //Окно ожидания закрывается до сообщения о результате
                Interface.waitScreenThreadExit.Set();
                // Waiting for the close event guarantees the wait screen is gone before the result
                // message box appears over the window.
                Interface.waitScreenThreadClose.WaitOne();

                if (found.Count > 0)
                {
                    // The first address found is put into the connect address field, ready for the
                    // next connect.
                    Interface.TextBoxTextInterface(this, textBox1, found[0]);
                    text = "Найдены модули с адресами: " + String.Join(", ", found);
                }
                Interface.MessageBoxFunc(this, text, "Поиск модулей");
                Interface.InitFindDeviceInterface(2);
            }, null);
        }

        //Счетчики переключений и неисправности реле
        private void RefreshRelayCounters()
        {
            Int64[] relaySwitchCount;
            UInt16 relayInfo;
            Int64 relaySwitchMaxValue;
            // Each read updates the window only when it returns 0, so a failed read leaves the
            // previous values shown.
            if (QUARIRIXClass.GetRelaySwitchCount(out relaySwitchCount) == 0)
            {
                Interface.RelaySwitchCountInterface(relaySwitchCount);
            }
            if (QUARIRIXClass.GetRelayInfo(out relayInfo, out relaySwitchMaxValue) == 0)
            {
                Interface.RelayInfoInterface(relayInfo);
            }
        }

        //Переключение реле: меняется один бит маски состояния
        private void relayButton_Click(object sender, EventArgs e)
        {
            // The index of the clicked button is the relay number minus one and the bit to toggle.
            Int32 i = Array.IndexOf(relayButton, sender);
            Main.DeviceCommand(this, "SetRelayStatusThread", () =>
            {
                lock (lockRelayStatus)
                {
                    // XOR flips only bit i. For example, relayStatus 0x0005 with i = 1 gives
                    // 0x0007, and with i = 0 gives 0x0004.
                    UInt16 mask = (UInt16)(relayStatus ^ (1 << i));
                    // The lock is held across the device call so that the poll or script thread
                    // cannot change relayStatus between computing the mask and storing it.
                    Byte res = QUARIRIXClass.SetRelayStatus(mask);
                    if (res == 0)
                    {
                        // The stored state changes only when the module accepted the command, so
                        // relayStatus keeps matching the module after a failed send.
                        relayStatus = mask;
                        Interface.RelayStatusInterface(mask);
                    }
                    return res;
                }
            }, RefreshRelayCounters, relayTextBox[i]);
        }

        //Сброс количества переключений
        private void button4_Click(object sender, EventArgs e)
        {
            // RefreshRelayCounters is handed over as the follow-up action so the counters are
            // re-read after the reset command.
            Main.DeviceCommand(this, "ServiceCommandThread", () => QUARIRIXClass.ServiceCommand(1), RefreshRelayCounters, button4);
        }

        //Текущее состояние реле - состояние при включении модуля
        private void button15_Click(object sender, EventArgs e)
        {
            // Locking keeps the mask read consistent with a concurrent poll or script update.
            Main.DeviceCommand(this, "SetRelayStateForDeviceOnThread", () => { lock (lockRelayStatus) { return QUARIRIXClass.SetRelayStateForDeviceOn(relayStatus); } }, null, button15);
        }

        //Текущее состояние реле - состояние при ошибке
        private void button16_Click(object sender, EventArgs e)
        {
            Main.DeviceCommand(this, "SetRelayStateForErrorThread", () => { lock (lockRelayStatus) { return QUARIRIXClass.SetRelayStateForError(relayStatus); } }, null, button16);
        }

        //Перезагрузка модуля
        private void button3_Click(object sender, EventArgs e)
        {
            Main.DeviceCommand(this, "ResetThread", QUARIRIXClass.Reset, null, button3);
        }

        //Сброс счетчика ошибок
        private void button10_Click(object sender, EventArgs e)
        {
            // After a successful reset the field is set to "0" locally instead of being read back
            // from the module.
            Main.DeviceCommand(this, "ResetErrorCounterThread", QUARIRIXClass.ResetErrorCounter, () => Interface.TextBoxTextInterface(this, textBox9, "0"), textBox9);
        }

        //Не отключаться после завершения работы: сторожевой таймер модуля выключается, программа закрывается
        private void button29_Click(object sender, EventArgs e)
        {
            // Uses StartThread directly instead of DeviceCommand, so success closes the window and
            // failure only marks button29 through ControlsBackColorFunc.
            Main.StartThread("LeaveDeviceThread", obj =>
            {
                if (QUARIRIXClass.SetErrorTimerParametrs(0, 0) == 0)
                {
                    Interface.FormCloseInterface(this, this);
                }
                else
                {
                    Interface.ControlsBackColorFunc(this, new Control[] { button29 }, false);
                }
            }, null);
        }

        //Сценарии модуля
        private void button9_Click(object sender, EventArgs e)
        {
            new Form3().ShowDialog(this);
        }

        //Расписания ПК
        private void button11_Click(object sender, EventArgs e)
        {
            new Form2().ShowDialog(this);
        }

        //Действие по индексу comboBox5 и comboBox6: 0 нет, 1 состояние пользователя, 2..4 сценарий, 5..7 сценарий циклически
        private static QUARIRIXClass.DeviceAction ActionByIndex(Int32 index, out Byte scriptNumber)
        {
            // For index 0 or 1, scriptNumber is 0 and the index is cast to the action. For index 2
            // to 7, (index − 2) % 3 gives 0, 1, 2, 0, 1, 2. For example, index 3 gives script 1
            // with UserScript, and index 6 gives script 1 with UserScriptLoop.
            scriptNumber = (Byte)((index < 2) ? 0 : (index - 2) % 3);
            if (index < 2)
            {
                return (QUARIRIXClass.DeviceAction)index;
            }
            return (index < 5) ? QUARIRIXClass.DeviceAction.UserScript : QUARIRIXClass.DeviceAction.UserScriptLoop;
        }

        //Время в секундах из текста (одна цифра после точки) в десятых долях секунды
        public static Boolean ParseTenths(String text, out UInt16 tenths)
        {
            Double value;
            tenths = 0;
            // AllowDecimalPoint only permits digits and a point, with no sign, spaces or group
            // separators. Values whose tenths exceed 65535 are rejected, so "6553.5" passes and
            // "6553.6" fails.
            if (Double.TryParse(text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value) == false || value * 10 > UInt16.MaxValue)
            {
                return false;
            }
            // "2.5" gives 25. Math.Round rounds halves to even by default, so "0.25" gives 2, not
            // 3.
            tenths = (UInt16)Math.Round(value * 10);
            return true;
        }

        //Изменение значений выпадающих списков
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While the program fills the combo boxes the event is set, and this return keeps that
            // filling from sending commands to the module.
            if (comboBoxSelectedIndexChanged.WaitOne(0) == true)
            {
                return;
            }
            if (sender == comboBox3)
            {
                Byte baudRate = (Byte)comboBox3.SelectedIndex;
                // The new speed is applied to the program's port only after the module accepts
                // SetBaudRate, because the reply to that command still travels at the old speed.
                Main.DeviceCommand(this, "SetBaudRateThread", () => QUARIRIXClass.SetBaudRate(baudRate), () =>
                {
                    //Программа переходит на новую скорость модуля
                    ModbusClass.BaudRate = baudRateValue[baudRate];
                    // comboBox2 is kept in step with the module so that the next connect or scan
                    // uses the new speed.
                    Interface.ComboBoxSelectIndexInterface(this, comboBox2, baudRate);
                    Main.SaveSetting(() => Main.applicationSettingStruct.BaudRate = baudRate);
                }, comboBox3);
            }
            else if (sender == comboBox5 || sender == comboBox6 || sender == comboBox7)
            {
                // A change in any one of the three lists resends all three values, because
                // SetActionByEvent writes them together.
                Byte scriptNumberForDeviceOn, scriptNumberForError;
                QUARIRIXClass.DeviceAction actionForDeviceOn = ActionByIndex(comboBox5.SelectedIndex, out scriptNumberForDeviceOn);
                QUARIRIXClass.DeviceAction actionForError = ActionByIndex(comboBox6.SelectedIndex, out scriptNumberForError);
                Byte scriptNumberForCommand = (Byte)comboBox7.SelectedIndex;
                Main.DeviceCommand(this, "SetActionByEventThread", () => QUARIRIXClass.SetActionByEvent(actionForDeviceOn, scriptNumberForDeviceOn, actionForError, scriptNumberForError, scriptNumberForCommand), null, (Control)sender);
            }
            else if (sender == comboBox9)
            {
                Int32 index = comboBox9.SelectedIndex;
                // The three-item list maps to two flags: index 0 gives (0, 0), index 1 gives (1,
                // 0), and index 2 gives (1, 1).
                Main.DeviceCommand(this, "SetPWMStateThread", () => QUARIRIXClass.SetPWMState((Byte)((index > 0) ? 1 : 0), (Byte)((index == 2) ? 1 : 0)), null, comboBox9);
            }
            else if (sender == comboBox8)
            {
                SetPWMParametrs();
            }
            else if (sender == comboBox4)
            {
                SetErrorTimerParametrs();
            }
        }

        //Запись значения поля клавишей Enter
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }
            // Stops the Enter key from being passed on to the text box after it has been handled
            // here.
            e.SuppressKeyPress = true;
            if (sender == textBox14)
            {
                Byte address;
                // The same digits-only 1 to 247 check as for connecting. Invalid input only marks
                // the field and sends nothing.
                if (Byte.TryParse(textBox14.Text, NumberStyles.None, CultureInfo.InvariantCulture, out address) == false || address < 1 || address > 247)
                {
                    Interface.ControlsBackColorFunc(this, new Control[] { textBox14 }, false);
                    return;
                }
                // The program's target address changes only after the module accepted its new
                // address; otherwise later commands would go to an address nothing answers on.
                Main.DeviceCommand(this, "SetAddressSLThread", () => QUARIRIXClass.SetAddressSL(address), () =>
                {
                    //Программа переходит на новый адрес модуля
                    QUARIRIXClass.addressSL = address;
                    Interface.TextBoxTextInterface(this, textBox1, address.ToString(CultureInfo.InvariantCulture));
                    Main.SaveSetting(() => Main.applicationSettingStruct.AddressSL = address);
                }, textBox14);
            }
            else if (sender == textBox2)
            {
                UInt32 serialNumber;
                // Digits only, within the UInt32 range, so the largest accepted value is
                // 4294967295.
                if (UInt32.TryParse(textBox2.Text, NumberStyles.None, CultureInfo.InvariantCulture, out serialNumber) == false)
                {
                    Interface.ControlsBackColorFunc(this, new Control[] { textBox2 }, false);
                    return;
                }
                Main.DeviceCommand(this, "WriteSerialNumberThread", () => QUARIRIXClass.WriteSerialNumber(serialNumber), null, textBox2);
            }
            else if (sender == textBox8)
            {
                // The text is copied on the UI thread, and only the copy is used by the worker.
                String name = textBox8.Text;
                Main.DeviceCommand(this, "SetDeviceNameThread", () => QUARIRIXClass.SetDeviceName(name), null, textBox8);
            }
            else if (sender == textBox6 || sender == textBox7)
            {
                SetPWMParametrs();
            }
            else if (sender == textBox5)
            {
                SetErrorTimerParametrs();
            }
        }

        //Параметры ШИМ: предделитель, разрешение, время
        private void SetPWMParametrs()
        {
            // All three PWM controls are sent together, so a change in any of them goes through
            // this method and an error marks all three.
            Control[] controls = new Control[] { comboBox8, textBox6, textBox7 };
            Byte prescaler = (Byte)comboBox8.SelectedIndex;
            UInt16 resolution, time;
            // Resolution is a plain UInt16. Time uses ParseTenths, so "1.5" is sent as 15.
            if (UInt16.TryParse(textBox6.Text, NumberStyles.None, CultureInfo.InvariantCulture, out resolution) == false || ParseTenths(textBox7.Text, out time) == false)
            {
                Interface.ControlsBackColorFunc(this, controls, false);
                return;
            }
            Main.DeviceCommand(this, "SetPWMParametrsThread", () => QUARIRIXClass.SetPWMParametrs(prescaler, resolution, time), null, controls);
        }

        //Параметры сторожевого таймера: состояние и время
        private void SetErrorTimerParametrs()
        {
            Control[] controls = new Control[] { comboBox4, textBox5 };
            // The timer state is the combo index as is; the time is converted to tenths of a
            // second, so "3" is sent as 30.
            Byte timerState = (Byte)comboBox4.SelectedIndex;
            UInt16 time;
            if (ParseTenths(textBox5.Text, out time) == false)
            {
                Interface.ControlsBackColorFunc(this, controls, false);
                return;
            }
            Main.DeviceCommand(this, "SetErrorTimerParametrsThread", () => QUARIRIXClass.SetErrorTimerParametrs(timerState, time), null, controls);
        }

        //Пуск / Стоп сценария ПК
        private void button12_Click(object sender, EventArgs e)
        {
            // The button text doubles as the running flag. Stop only signals the thread; the
            // thread sets scriptThreadClose itself when it finishes.
            if (button12.Text == "Стоп")
            {
                scriptThreadExit.Set();
                button12.Text = "Пуск";
                return;
            }
            // A click while the previous script thread is still stopping is ignored, so two script
            // threads never run at once.
            if (scriptThreadClose.WaitOne(0) == false)
            {
                return;
            }
            button12.Text = "Стоп";
            // Both events are reset before the thread starts, so a Stop or a disconnect right
            // after start is seen and waited for.
            scriptThreadExit.Reset();
            scriptThreadClose.Reset();
            Byte scriptType;
            // The script type is captured once, so changing the setting later does not affect the
            // running script.
            lock (Main.lockApplicationSettingStruct)
            {
                scriptType = Main.applicationSettingStruct.ScriptType;
            }
            Main.StartThread("ScriptThread", ScriptThread, scriptType);
        }

        //Выполнение сценария ПК: маска реле отправляется модулю при каждом изменении
        private void ScriptThread(Object obj)
        {
            Byte scriptType = (Byte)obj;
            List<Main.TaskIntervalStruct> scriptIntervalList;
            List<Main.TaskTimeStruct> scriptTimeList;
            List<Main.TaskSequenceStruct> scriptSequenceList;
            lock (Main.lockScriptRelayValue)
            {
                // The lists are copied under their lock, so edits made elsewhere while the script
                // runs cannot change or break the enumeration here.
                scriptIntervalList = new List<Main.TaskIntervalStruct>(Main.scriptIntervalList);
                scriptTimeList = new List<Main.TaskTimeStruct>(Main.scriptTimeList);
                scriptSequenceList = new List<Main.TaskSequenceStruct>(Main.scriptSequenceList);
            }
            Interface.ChangeRelayStateInterface(0);

            UInt16 mask, sentMask;
            lock (lockRelayStatus)
            {
                // The script starts from the module's current relays; time-of-day mode then
                // changes only the bits of the entries that fire.
                mask = sentMask = relayStatus;
            }
            DateTime start = DateTime.Now;
            Int32 lastSecond = (Int32)start.TimeOfDay.TotalSeconds;
            WaitHandle[] ev = new WaitHandle[] { Main.allThreadExit, scriptThreadExit };
            // do-while evaluates the schedule once immediately and then about every 100 ms until
            // an exit event is set.
            do
            {
                Double time = (DateTime.Now - start).TotalMilliseconds;
                if (scriptType == 0)
                {
                    //Интервалы: реле включены в первой части периода каждой записи
                    mask = 0;
                    foreach (Main.TaskIntervalStruct task in scriptIntervalList)
                    {
                        Double intervalOn = Main.ToMilliseconds(task.IntervalOn, task.IntervalOnValueName);
                        // With IntervalOn 1000 ms and IntervalOff 500 ms the period is 1500 ms: at
                        // 1700 ms the remainder is 200, which is below 1000, so the relay is on;
                        // at 1200 ms it is off.
                        if (time % (intervalOn + Main.ToMilliseconds(task.IntervalOff, task.IntervalOffValueName)) < intervalOn)
                        {
                            mask |= task.Relay;
                        }
                    }
                }
                else if (scriptType == 1)
                {
                    //Время суток: записи, чье время наступило с прошлого шага (с переходом через полночь)
                    Int32 second = (Int32)DateTime.Now.TimeOfDay.TotalSeconds;
                    foreach (Main.TaskTimeStruct task in scriptTimeList)
                    {
                        Int32 taskSecond = task.Hours * 3600 + task.Minutes * 60 + task.Seconds;
                        // Normally an entry fires when its second lies in (lastSecond, second].
                        // When midnight passed, for example lastSecond 86399 and second 0, the
                        // test becomes taskSecond > 86399 or ≤ 0, so an entry at 0 still fires
                        // once.
                        if ((lastSecond <= second) ? (taskSecond > lastSecond && taskSecond <= second) : (taskSecond > lastSecond || taskSecond <= second))
                        {
                            // Status 1 sets the entry's relay bits, and any other status clears
                            // them. Entries are applied in list order, so a later entry that fires
                            // in the same step wins.
                            mask = (UInt16)((task.Status == 1) ? (mask | task.Relay) : (mask & ~task.Relay));
                        }
                    }
                    lastSecond = second;
                }
                else if (scriptSequenceList.Count > 0)
                {
                    //Последовательность: шаги по порядку, затем снова с первого
                    Double cycle = 0;
                    foreach (Main.TaskSequenceStruct task in scriptSequenceList)
                    {
                        cycle += Main.ToMilliseconds(task.DurationValue, task.DurationValueName);
                    }
                    // With durations of 1000 and 2000 ms the cycle is 3000 ms. A time of 4500
                    // becomes 1500; the first step leaves 500, and the second goes negative, so
                    // its relays are chosen.
                    time %= cycle;
                    foreach (Main.TaskSequenceStruct task in scriptSequenceList)
                    {
                        mask = task.Relay;
                        time -= Main.ToMilliseconds(task.DurationValue, task.DurationValueName);
                        if (time < 0)
                        {
                            break;
                        }
                    }
                }

                // A command is sent only on change. If it fails, sentMask stays as it was, so the
                // same mask is retried on the next 100 ms step.
                if (mask != sentMask && QUARIRIXClass.SetRelayStatus(mask) == 0)
                {
                    sentMask = mask;
                    lock (lockRelayStatus)
                    {
                        relayStatus = mask;
                    }
                    Interface.RelayStatusInterface(mask);
                }
            }
            while (WaitHandle.WaitAny(ev, TimeSpan.FromMilliseconds(100)) == WaitHandle.WaitTimeout);

            Interface.ChangeRelayStateInterface(1);
            // Signals DisconnectThread, FormClosing and the next start that the script thread is
            // finished.
            scriptThreadClose.Set();
        }
    }
}
