using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace QUARIRIX
{
    /// <summary>
    /// Общие данные программы: настройки, сценарии ПК и событие завершения работы.
    /// </summary>
    public static class Main
    {
        //Событие завершения работы программы: все рабочие потоки заканчивают работу
        public static ManualResetEvent allThreadExit = new ManualResetEvent(false);

        //Настройки программы (файл Data\setting.dat)
        public struct ApplicationSettingStruct
        {
            public String PortName;         //Последовательный порт
            public Byte BaudRate;           //Индекс скорости 0..6
            public Byte AddressSL;          //Адрес модуля 1..247
            public Byte ScriptType;         //Тип сценария: 0 интервалы, 1 время, 2 последовательность
            public String ScriptDirectory;  //Папка сценариев
        }

        //Запись сценария с интервалами
        public struct TaskIntervalStruct
        {
            public UInt16 Relay;               //Маска реле
            public UInt32 IntervalOn;          //Время включения
            public Byte IntervalOnValueName;   //Единицы: 0 мс, 1 с, 2 мин, 3 ч
            public UInt32 IntervalOff;         //Время выключения
            public Byte IntervalOffValueName;
        }

        //Запись сценария по времени суток
        public struct TaskTimeStruct
        {
            public UInt16 Relay;
            public Byte Hours;
            public Byte Minutes;
            public Byte Seconds;
            public Byte Status;                //0 выключить, 1 включить
        }

        //Шаг сценария последовательности
        public struct TaskSequenceStruct
        {
            public UInt16 Relay;
            public UInt32 DurationValue;
            public Byte DurationValueName;
        }

        public static object lockApplicationSettingStruct = new object();
        public static ApplicationSettingStruct applicationSettingStruct;

        public static object lockScriptRelayValue = new object();
        public static List<TaskIntervalStruct> scriptIntervalList = new List<TaskIntervalStruct>();
        public static List<TaskTimeStruct> scriptTimeList = new List<TaskTimeStruct>();
        public static List<TaskSequenceStruct> scriptSequenceList = new List<TaskSequenceStruct>();

        //Изменение настроек программы и запись файла настроек
        public static void SaveSetting(Action change)
        {
            ApplicationSettingStruct tmpApplicationSettingStruct;
            lock (lockApplicationSettingStruct)
            {
                // The change and the copy happen under one lock, so the file never gets a
                // half-edited struct.
                change();
                tmpApplicationSettingStruct = applicationSettingStruct;
            }
            // The file is written outside the lock from the struct copy taken above, so other
            // threads do not wait on disk I/O.
            FileIO.WriteApplicationSettingFunc(tmpApplicationSettingStruct);
        }

        //Запуск рабочего потока
        public static void StartThread(String name, ParameterizedThreadStart start, Object obj)
        {
            Thread thread = new Thread(start);
            // A background thread does not keep the process alive once the main window has closed.
            thread.IsBackground = true;
            thread.Name = name;
            thread.Start(obj);
        }

        //Команда модулю в рабочем потоке: результат показывается подсветкой блока контролов
        public static void DeviceCommand(Form form, String name, Func<Byte> command, Action success, params Control[] controls)
        {
            StartThread(name, obj =>
            {
                // Runs on the worker thread; only a result of 0 counts as success.
                Byte res = command();
                // success runs only on 0 and before the highlight, so the controls are colored
                // after its work is done.
                if (res == 0 && success != null)
                {
                    success();
                }
                // The controls are colored on both outcomes, with the result as the success flag.
                Interface.ControlsBackColorFunc(form, controls, res == 0);
            }, null);
        }

        //Значение в миллисекундах по единицам: 0 мс, 1 с, 2 мин, 3 ч
        public static Double ToMilliseconds(UInt32 value, Byte valueName)
        {
            // Units outside 0..3 throw IndexOutOfRangeException. Example: 5 with unit 2 gives 5 *
            // 60000 = 300000 ms; a Double keeps large hour values from overflowing.
            return value * new Double[] { 1, 1000, 60000, 3600000 }[valueName];
        }

        //Маска реле из флажков реле 1..12
        public static UInt16 RelayMask(CheckBox[] relayCheckBox)
        {
            UInt16 relay = 0;
            for (int i = 0; i < relayCheckBox.Length; i++)
            {
                if (relayCheckBox[i].Checked == true)
                {
                    // Box i sets bit i. Example: boxes 0 and 2 checked give 0x005.
                    relay |= (UInt16)(1 << i);
                }
            }
            return relay;
        }

        //Флажки реле 1..12 по маске
        public static void ShowRelayMask(CheckBox[] relayCheckBox, UInt16 relay)
        {
            for (int i = 0; i < relayCheckBox.Length; i++)
            {
                // The inverse of RelayMask; mask bits above the number of boxes are ignored.
                relayCheckBox[i].Checked = ((relay >> i) & 0x01) == 1;
            }
        }
    }
}
