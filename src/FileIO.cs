/*
 * Stores the program settings and three kinds of relay script as line-based UTF-8 text files under
 * the Data folder of the application base directory, and reads them back with validation. The
 * public ...Func methods start background threads whose bodies call the private writers; each
 * thread body resets its own ManualResetEvent on entry and sets it at the end, which is what
 * StopAllThread waits on. At startup ApplicationInitializationThread reads the settings and the
 * three script files into Main, falls back to defaults or empty scripts for any file that fails,
 * rewrites that file, and then passes the settings to the interface. ReadScriptThread loads a
 * chosen file by trying the three script readers in turn; on success it replaces the matching list
 * in Main, saves it as the default file and records its type in the settings. Settings file access
 * is serialized by one lock and all script file access by another.
 */
using System;
using System.Threading;
using System.Text;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

namespace QUARIRIX
{
    /// <summary>
    /// Holds only static state shared by every thread that touches these files: two locks and six
    /// events, so calls from any thread see the same objects.
    /// </summary>
    public static class FileIO
    {
        // Буфер для вычисления CRC
        private static uint[] bufferCRC = new uint[] {
            0x0000, 0xc1c0, 0x81c1, 0x4001, 0x01c3, 0xc003, 0x8002, 0x41c2, 0x01c6, 0xc006, 0x8007, 0x41c7, 0x0005, 0xc1c5, 0x81c4, 0x4004,
            0x01cc, 0xc00c, 0x800d, 0x41cd, 0x000f, 0xc1cf, 0x81ce, 0x400e, 0x000a, 0xc1ca, 0x81cb, 0x400b, 0x01c9, 0xc009, 0x8008, 0x41c8,
            0x01d8, 0xc018, 0x8019, 0x41d9, 0x001b, 0xc1db, 0x81da, 0x401a, 0x001e, 0xc1de, 0x81df, 0x401f, 0x01dd, 0xc01d, 0x801c, 0x41dc,
            0x0014, 0xc1d4, 0x81d5, 0x4015, 0x01d7, 0xc017, 0x8016, 0x41d6, 0x01d2, 0xc012, 0x8013, 0x41d3, 0x0011, 0xc1d1, 0x81d0, 0x4010,
            0x01f0, 0xc030, 0x8031, 0x41f1, 0x0033, 0xc1f3, 0x81f2, 0x4032, 0x0036, 0xc1f6, 0x81f7, 0x4037, 0x01f5, 0xc035, 0x8034, 0x41f4,
            0x003c, 0xc1fc, 0x81fd, 0x403d, 0x01ff, 0xc03f, 0x803e, 0x41fe, 0x01fa, 0xc03a, 0x803b, 0x41fb, 0x0039, 0xc1f9, 0x81f8, 0x4038,
            0x0028, 0xc1e8, 0x81e9, 0x4029, 0x01eb, 0xc02b, 0x802a, 0x41ea, 0x01ee, 0xc02e, 0x802f, 0x41ef, 0x002d, 0xc1ed, 0x81ec, 0x402c,
            0x01e4, 0xc024, 0x8025, 0x41e5, 0x0027, 0xc1e7, 0x81e6, 0x4026, 0x0022, 0xc1e2, 0x81e3, 0x4023, 0x01e1, 0xc021, 0x8020, 0x41e0,
            0x01a0, 0xc060, 0x8061, 0x41a1, 0x0063, 0xc1a3, 0x81a2, 0x4062, 0x0066, 0xc1a6, 0x81a7, 0x4067, 0x01a5, 0xc065, 0x8064, 0x41a4,
            0x006c, 0xc1ac, 0x81ad, 0x406d, 0x01af, 0xc06f, 0x806e, 0x41ae, 0x01aa, 0xc06a, 0x806b, 0x41ab, 0x0069, 0xc1a9, 0x81a8, 0x4068,
            0x0078, 0xc1b8, 0x81b9, 0x4079, 0x01bb, 0xc07b, 0x807a, 0x41ba, 0x01be, 0xc07e, 0x807f, 0x41bf, 0x007d, 0xc1bd, 0x81bc, 0x407c,
            0x01b4, 0xc074, 0x8075, 0x41b5, 0x0077, 0xc1b7, 0x81b6, 0x4076, 0x0072, 0xc1b2, 0x81b3, 0x4073, 0x01b1, 0xc071, 0x8070, 0x41b0,
            0x0050, 0xc190, 0x8191, 0x4051, 0x0193, 0xc053, 0x8052, 0x4192, 0x0196, 0xc056, 0x8057, 0x4197, 0x0055, 0xc195, 0x8194, 0x4054,
            0x019c, 0xc05c, 0x805d, 0x419d, 0x005f, 0xc19f, 0x819e, 0x405e, 0x005a, 0xc19a, 0x819b, 0x405b, 0x0199, 0xc059, 0x8058, 0x4198,
            0x0188, 0xc048, 0x8049, 0x4189, 0x004b, 0xc18b, 0x818a, 0x404a, 0x004e, 0xc18e, 0x818f, 0x404f, 0x018d, 0xc04d, 0x804c, 0x418c,
            0x0044, 0xc184, 0x8185, 0x4045, 0x0187, 0xc047, 0x8046, 0x4186, 0x0182, 0xc042, 0x8043, 0x4183, 0x0041, 0xc181, 0x8180, 0x4040, 
        };
        // Защита потока работы с файлом
        private static object lockSaveSetting = new Object();
        /// <summary>
        /// One lock covers all three script readers and writers, whatever path they use, so a
        /// script read and a script write never run at the same time; it is held only around the
        /// file call itself, while parsing and validation run outside it.
        /// </summary>
        private static object lockScript = new Object();
        // Контрольные сигналы потоков
        public static ManualResetEvent applicationInitializationThreadClose = new ManualResetEvent(true); // отображение инициализационного окна
        /// <summary>
        /// The events start signaled, so StopAllThread returns at once for work that was never
        /// started; a worker resets its event when it starts running and sets it again when it
        /// finishes.
        /// </summary>
        public static ManualResetEvent writeApplicationSettingThreadClose = new ManualResetEvent(true); // запись настроек программы 
        public static ManualResetEvent writeScriptIntervalThreadClose = new ManualResetEvent(true); // запись сценария
        public static ManualResetEvent writeScriptTimeThreadClose = new ManualResetEvent(true); // запись сценария
        public static ManualResetEvent writeScriptSequenceThreadClose = new ManualResetEvent(true); // запись сценария
        public static ManualResetEvent readScriptThreadClose = new ManualResetEvent(true); // загрузка сценария
        // Структура записываемого сценария
        public struct WriteScriptStruct
        {
            // Путь к файлу
            public string FilePath;
            // Сценарий
            public List<Main.TaskIntervalStruct> ScriptIntervalList;
            /// <summary>
            /// A WriteScriptStruct carries the target path and the one list that matches the thread
            /// it is passed to; the other two list fields stay null. Because List is a reference
            /// type, the worker writes the caller's list as it stands when the worker runs.
            /// </summary>
            public List<Main.TaskTimeStruct> ScriptTimeList;
            public List<Main.TaskSequenceStruct> ScriptSequenceList;
        }
        // Просчет хеш-функции CRC
        private static int GetCRC(string[] data)
        {
            // XORs the UTF-16 code of every character of every line into one value, then shifts it
            // right by two bits. Since every char is at most 0xFFFF, the XOR stays within 16 bits
            // and the result lies between 0 and 16383. Example: a single line "A" gives 65, and 65
            // >> 2 = 16.
            int hash = 0;

            // An empty array or empty lines add nothing, so they give a hash of 0; a null line
            // would throw on its Length, so every element must be non-null.
            for (int i = 0; i < data.Length; i++)
            {
                for (int j = 0; j < data[i].Length; j++)
                {
                    // The char is widened to int before the XOR; the order of characters and lines
                    // does not change the result.
                    hash ^= data[i][j];
                }
            }

            // сдвиг результата
            hash = hash >> 2;
            // The value is written and compared as invariant-culture decimal text by the settings
            // reader and writer.
            return hash;
        }
        // Полное имя файла без его расширения
        public static bool GetFilePath(string fileName, out string filePath)
        {
            // Переменная хранения значения 
            filePath = String.Empty;

            // Scans from the end for the last backslash, so for "C:\\dir\\file.dat" the match is
            // the one before "file.dat". fileName must be non-null; an empty string skips the loop
            // and returns false.
            for (int i = fileName.Length - 1; i >= 0; i--)
            {
                // Есть первое вхождение обратного слэша
                if (fileName[i] == '\\')
                {
                    // Обрезаем строку
                    for (int j = 0; j < (i + 1); j++)
                    {
                        // Copies every character up to and including the backslash, so the result
                        // is the folder part with its trailing separator, "C:\\dir\\" in the
                        // example above.
                        filePath += fileName[j];

                    }

                    // True means filePath holds that folder prefix; the part after the last
                    // backslash is dropped.
                    return true;
                }
            }

            // With no backslash at all, filePath stays String.Empty and the method reports false.
            return false;
        }
        // Ожидание завершения всех потоков
        public static byte StopAllThread(TimeSpan timeSpan)
        {
            // Ожидаем потоки
            if (FileIO.applicationInitializationThreadClose.WaitOne(timeSpan) == true &&
                FileIO.writeApplicationSettingThreadClose.WaitOne(timeSpan) == true &&
                FileIO.writeScriptIntervalThreadClose.WaitOne(timeSpan) == true &&
                FileIO.writeScriptTimeThreadClose.WaitOne(timeSpan) == true &&
                FileIO.writeScriptSequenceThreadClose.WaitOne(timeSpan) == true &&
                FileIO.readScriptThreadClose.WaitOne(timeSpan) == true)
            {
                // 0 means all six events were signaled within the wait. The waits run one after
                // another, so the total time can reach six times timeSpan; && stops at the first
                // event that times out.
                return 0;
            }
            else
            {
                // 1 means at least one worker did not finish in time; events after the one that
                // timed out are not checked.
                return 1;
            }
        }
        // Запись настроек программы
        public static void WriteApplicationSettingFunc(QUARIRIX.Main.ApplicationSettingStruct applicationSettingStruct)
        {
            // The write runs off the calling thread; as a background thread it does not keep the
            // process alive at exit. StopAllThread is the way to wait for it.
            Thread thread = new Thread(new ParameterizedThreadStart(WriteApplicationSettingThread));
            thread.IsBackground = true;
            thread.Name = "WriteApplicationSettingThread";
            thread.Start(applicationSettingStruct);
        }
        // Запись сценария
        public static void WriteScriptIntervalFunc(List<Main.TaskIntervalStruct> scriptList)
        {
            // Переменная для хранения информации о записиываемом сценарии
            FileIO.WriteScriptStruct writeScriptStruct = new WriteScriptStruct();
            // Заполнение структуры
            writeScriptStruct.FilePath = AppDomain.CurrentDomain.BaseDirectory + "Data\\script_interval.dat";
            // The path is fixed to the default interval file; ScriptTimeList and
            // ScriptSequenceList are left null, and WriteScriptIntervalThread reads only this
            // list.
            writeScriptStruct.ScriptIntervalList = scriptList;
            // Запуск потока записи сценария
            Thread thread = new Thread(new ParameterizedThreadStart(WriteScriptIntervalThread));
            // Background thread, like the settings writer; completion is reported through
            // writeScriptIntervalThreadClose.
            thread.IsBackground = true;
            thread.Name = "WriteScriptIntervalThread";
            // The struct is boxed here and unboxed by the thread body with a cast to
            // WriteScriptStruct.
            thread.Start(writeScriptStruct);
        }
        public static void WriteScriptSequenceFunc(List<Main.TaskSequenceStruct> scriptList)
        {
            // Переменная для хранения информации о записиываемом сценарии
            FileIO.WriteScriptStruct writeScriptStruct = new WriteScriptStruct();
            // Заполнение структуры
            writeScriptStruct.FilePath = AppDomain.CurrentDomain.BaseDirectory + "Data\\script_sequence.dat";
            // Same pattern as the interval case, aimed at the default sequence file; only
            // ScriptSequenceList is set.
            writeScriptStruct.ScriptSequenceList = scriptList;
            // Запуск потока записи сценария
            Thread thread = new Thread(new ParameterizedThreadStart(WriteScriptSequenceThread));
            // Completion of this writer is tracked by writeScriptSequenceThreadClose.
            thread.IsBackground = true;
            thread.Name = "WriteScriptSequenceThread";
            thread.Start(writeScriptStruct);
        }
        public static void WriteScriptTimeFunc(List<Main.TaskTimeStruct> scriptList)
        {
            // Переменная для хранения информации о записиываемом сценарии
            FileIO.WriteScriptStruct writeScriptStruct = new WriteScriptStruct();
            // Заполнение структуры
            writeScriptStruct.FilePath = AppDomain.CurrentDomain.BaseDirectory + "Data\\script_time.dat";
            // Same pattern, aimed at the default time file; only ScriptTimeList is set, and
            // WriteScriptTimeThread reads only that field.
            writeScriptStruct.ScriptTimeList = scriptList;
            // Запуск потока записи сценария
            Thread thread = new Thread(new ParameterizedThreadStart(WriteScriptTimeThread));
            thread.IsBackground = true;
            thread.Name = "WriteScriptTimeThread";
            thread.Start(writeScriptStruct);
        }

        // Запись в файл настроек приложения
        private static byte WriteApplicationSetting(QUARIRIX.Main.ApplicationSettingStruct applicationSettingStruct)
        {
            // Массив для хранения строк для записи в файл
            string[] buffer = new string[6];
            // для проверки CRC
            string[] tmp = new string[5];
            // Заполнение строк
            buffer[0] = applicationSettingStruct.PortName;
            // Numeric settings are written as invariant-culture decimal text so
            // ReadApplicationSetting can parse them back with Byte.Parse under the same culture.
            // PortName and ScriptDirectory must be non-null, or GetCRC throws before anything is
            // written.
            buffer[1] = applicationSettingStruct.BaudRate.ToString(CultureInfo.InvariantCulture);
            buffer[2] = applicationSettingStruct.AddressSL.ToString(CultureInfo.InvariantCulture);
            buffer[3] = applicationSettingStruct.ScriptType.ToString(CultureInfo.InvariantCulture);
            buffer[4] = applicationSettingStruct.ScriptDirectory;
            // CRC
            for (byte i = 0; i < buffer.Length - 1; i++)
            {
                // Only the first five lines feed the checksum; this copy leaves out the slot
                // reserved for the checksum itself, matching the five-line array the reader
                // rebuilds.
                tmp[i] = buffer[i];
            }

            // The checksum goes on the sixth line, so the file always has exactly six lines: port
            // name, BaudRate, AddressSL, ScriptType, ScriptDirectory, checksum.
            buffer[5] = GetCRC(tmp).ToString(CultureInfo.InvariantCulture);
            // Пробуем записать
            lock (lockSaveSetting)
            {
                // The lock keeps this write from overlapping with ReadApplicationSetting or
                // another settings write.
                try
                {
                    // WriteAllLines replaces the whole file and fails if the Data folder is
                    // missing or cannot be written.
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "Data\\setting.dat", buffer, Encoding.UTF8);
                    // 0 = written. Callers treat any nonzero value as a failed save.
                    return 0;
                }
                catch
                {
                    // Any exception from the write, including a missing folder or a denied access,
                    // collapses into code 1.
                    return 1;
                }
            }
        }
        // Чтение файла настроек программы
        private static byte ReadApplicationSetting(out Main.ApplicationSettingStruct applicationSettingStruct)
        {
            // Result codes: 0 = loaded and valid, 1 = file could not be read, 2 = fewer than six
            // lines or a checksum mismatch, 3 = a value failed to parse or is out of range. The
            // out struct starts as a new default value, so it holds defaults on every nonzero
            // return.
            applicationSettingStruct = new Main.ApplicationSettingStruct();
            // Массив для получения информации из файла
            string[] buffer;
            // Only the file read is under the lock; the checks below run on the local array.
            lock (lockSaveSetting)
            {
                // Читаем содержимое файла настроек
                try
                {
                    // Reads every line at once; a missing file or folder throws and is reported as
                    // 1.
                    buffer = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "Data\\setting.dat", Encoding.UTF8);
                }
                catch
                {
                    // Ошибка чтения файла
                    return 1;
                }
            }

            // Проверяем crc
            string[] tmp;
            // Lines after the sixth are ignored, so extra trailing lines do not make the file
            // invalid.
            if (buffer.Length >= 6)
            {
                // Rebuilds the same five-line input that WriteApplicationSetting hashed, so the
                // values match for an unchanged file.
                tmp = new string[5];
                for (byte i = 0; i < 5; i++)
                {
                    tmp[i] = buffer[i];
                }

                // The comparison is on text: a stored "0016" does not match a computed "16", even
                // though both parse to the same number.
                if (buffer[5] != GetCRC(tmp).ToString(CultureInfo.InvariantCulture))
                {
                    // Ошибочный файл настроек
                    return 2;
                }
            }
            else
            {
                // Ошибочный файл настроек
                return 2;
            }

            // Any parse failure or range failure throws and lands in the catch below, which
            // returns 3; fields already filled stay in the out struct.
            try
            {
                applicationSettingStruct.PortName = buffer[0];
                // Byte.Parse rejects text outside 0..255 or text that is not a number; BaudRate
                // must then be at most 6.
                applicationSettingStruct.BaudRate = Byte.Parse(buffer[1], CultureInfo.InvariantCulture);
                if (applicationSettingStruct.BaudRate > 6)
                {
                    throw new Exception();
                }
                // AddressSL must lie between 1 and 247 inclusive.
                applicationSettingStruct.AddressSL = Byte.Parse(buffer[2], CultureInfo.InvariantCulture);
                if (applicationSettingStruct.AddressSL < 1 || applicationSettingStruct.AddressSL > 247)
                {
                    throw new Exception();
                }
                // ScriptType must be 0, 1 or 2, the same values the script writers put on their
                // second line.
                applicationSettingStruct.ScriptType = Byte.Parse(buffer[3], CultureInfo.InvariantCulture);
                if (applicationSettingStruct.ScriptType>2)
                {
                    throw new Exception(); 
                }
                // Папка сценариев
                if (Directory.Exists(buffer[4]) == true)
                {
                    // A stored folder is kept only if it exists at load time.
                    applicationSettingStruct.ScriptDirectory = buffer[4];
                }
                else
                {
                    // A missing folder falls back to the application base directory instead of
                    // failing the load.
                    applicationSettingStruct.ScriptDirectory = AppDomain.CurrentDomain.BaseDirectory;
                }
                // Все прошло успешно
                return 0;
            }
            catch
            {
                // Некорректные значения в файле настроек
                return 3;
            }
        }

        // Запись файла сценария
        internal static byte WriteScriptInterval(string filePath, List<Main.TaskIntervalStruct> scriptIntervalList)
        {
            // Массив для хранения строк для записи в файл
            string[] buffer = new string[5 * scriptIntervalList.Count + 2];
            // Формирование файла сценария
            buffer[0] = scriptIntervalList.Count.ToString(CultureInfo.InvariantCulture);
            buffer[1] = "0";
            for (int i = 0; i < scriptIntervalList.Count; i++)
            {
                // Order per entry: relay, on value, on unit, off value, off unit.
                buffer[5 * i + 2] = scriptIntervalList[i].Relay.ToString(CultureInfo.InvariantCulture);
                buffer[5 * i + 3] = scriptIntervalList[i].IntervalOn.ToString(CultureInfo.InvariantCulture);
                buffer[5 * i + 4] = scriptIntervalList[i].IntervalOnValueName.ToString(CultureInfo.InvariantCulture);
                buffer[5 * i + 5] = scriptIntervalList[i].IntervalOff.ToString(CultureInfo.InvariantCulture);
                buffer[5 * i + 6] = scriptIntervalList[i].IntervalOffValueName.ToString(CultureInfo.InvariantCulture);
            }
            // Пробуем записать
            lock (lockScript)
            {
                try
                {
                    // Runs under lockScript so no reader sees a half-written file; any exception
                    // is turned into code 1.
                    File.WriteAllLines(filePath, buffer, Encoding.UTF8);
                    return 0;
                }
                catch
                {
                    return 1;
                }
            }
        }
        /// <summary>
        /// Same layout as the interval writer with marker "1"; each entry's five lines are relay,
        /// hours, minutes, seconds and status, in that order.
        /// </summary>
        internal static byte WriteScriptTime(string filePath, List<Main.TaskTimeStruct> scriptTimeList)
        {
            // Массив для хранения строк для записи в файл
            string[] buffer = new string[5 * scriptTimeList.Count + 2];
            // Формирование файла сценария
            buffer[0] = scriptTimeList.Count.ToString(CultureInfo.InvariantCulture);
            // The marker "1" is what ReadScriptTime demands on the second line, and what
            // ReadScriptThread relies on to pick this reader.
            buffer[1] = "1";
            for (int i = 0; i < scriptTimeList.Count; i++)
            {
                buffer[5 * i + 2] = scriptTimeList[i].Relay.ToString(CultureInfo.InvariantCulture);
                buffer[5 * i + 3] = scriptTimeList[i].Hours.ToString(CultureInfo.InvariantCulture);
                buffer[5 * i + 4] = scriptTimeList[i].Minutes.ToString(CultureInfo.InvariantCulture);
                buffer[5 * i + 5] = scriptTimeList[i].Seconds.ToString(CultureInfo.InvariantCulture);
                buffer[5 * i + 6] = scriptTimeList[i].Status.ToString(CultureInfo.InvariantCulture);
            }
            // Пробуем записать
            lock (lockScript)
            {
                try
                {
                    File.WriteAllLines(filePath, buffer, Encoding.UTF8);
                    return 0;
                }
                catch
                {
                    return 1;
                }
            }
        }
        /// <summary>
        /// Writes the sequence layout: count, marker "2", then three lines per entry (relay,
        /// duration value, duration unit). Example: four entries give 3*4+2 = 14 lines.
        /// </summary>
        internal static byte WriteScriptSequence(string filePath, List<Main.TaskSequenceStruct> scriptSequenceList)
        {
            // Массив для хранения строк для записи в файл
            string[] buffer = new string[3 * scriptSequenceList.Count + 2];
            // Формирование файла сценария
            buffer[0] = scriptSequenceList.Count.ToString(CultureInfo.InvariantCulture);
            // The marker "2" makes ReadScriptSequence accept the file and the other two readers
            // reject it.
            buffer[1] = "2";
            for (int i = 0; i < scriptSequenceList.Count; i++)
            {
                buffer[3 * i + 2] = scriptSequenceList[i].Relay.ToString(CultureInfo.InvariantCulture);
                buffer[3 * i + 3] = scriptSequenceList[i].DurationValue.ToString(CultureInfo.InvariantCulture);
                buffer[3 * i + 4] = scriptSequenceList[i].DurationValueName.ToString(CultureInfo.InvariantCulture);
            }
            // Пробуем записать
            lock (lockScript)
            {
                try
                {
                    File.WriteAllLines(filePath, buffer, Encoding.UTF8);
                    return 0;
                }
                catch
                {
                    return 1;
                }
            }
        }

        // Чтение сценария
        internal static byte ReadScriptInterval(string filePath, out List<Main.TaskIntervalStruct> scriptIntervalList)
        {
            // Инициализация коллекции
            scriptIntervalList = new List<Main.TaskIntervalStruct>();
            // Массив для получения информации из файла
            string[] buffer;
            // Блокируем файл сценария
            lock (lockScript)
            {
                // Читаем файл сценария
                try
                {
                    // Result codes: 0 = valid, 1 = file could not be read, 2 = empty file, wrong
                    // layout, bad value or relay conflict. On code 2 the out list may already hold
                    // the entries parsed before the failure.
                    buffer = File.ReadAllLines(filePath, Encoding.UTF8);
                }
                catch
                {
                    // Отчет об ошибке
                    return 1;
                }
            }
            // Производим проверку целостности файла
            if (buffer.Length == 0)
            {
                // Пустой файл
                return 2;
            }
            int k = 0;
            // uint matches the UInt32 interval values, so the checked products below overflow
            // above 4294967295.
            uint i = 0;
            // Every validation failure inside this block throws and is mapped to 2 by the catch,
            // so a file is accepted only whole.
            try
            {
                // Количество записей сценария
                k = Int32.Parse(buffer[0], CultureInfo.InvariantCulture);
                // Проверка на число строк
                if (k < 0 || buffer.Length < (5 * k + 2))
                {
                    // Число строк не соответствует количеству записей
                    throw new Exception();
                }
                // Проверка типа сценария
                if (buffer[1] != "0")
                {
                    throw new Exception();
                }
                for (int j = 0; j < k; j++)
                {
                    Main.TaskIntervalStruct taskIntervalStruct = new Main.TaskIntervalStruct();
                    // Проверка номера реле
                    taskIntervalStruct.Relay = UInt16.Parse(buffer[5 * j + 2], CultureInfo.InvariantCulture);
                    // Relay 0 is rejected, and UInt16.Parse itself rejects negative numbers or
                    // values above 65535.
                    if (taskIntervalStruct.Relay == 0)
                    {
                        throw new Exception();
                    }
                    // UInt32.Parse rejects negative text, so a value line cannot hold a sign.
                    taskIntervalStruct.IntervalOn = UInt32.Parse(buffer[5 * j + 3], CultureInfo.InvariantCulture);
                    taskIntervalStruct.IntervalOnValueName = Byte.Parse(buffer[5 * j + 4], CultureInfo.InvariantCulture);
                    // Units above 3 are rejected here, so the switch below always matches one case
                    // and i is always freshly set.
                    if (taskIntervalStruct.IntervalOnValueName > 3)
                    {
                        throw new Exception();
                    }
                    // Unit 0 leaves the value as is, 1 multiplies by 1000, 2 by 60*1000, 3 by
                    // 60*60*1000. Example: on value 2 with unit 2 gives 120000.
                    switch (taskIntervalStruct.IntervalOnValueName)
                    {
                        case 0:
                            // With unit 0 the value is used unscaled, so it must itself lie in
                            // 500..86400000.
                            i = taskIntervalStruct.IntervalOn;
                            break;
                        case 1:
                            // checked: an overflowing product throws, so the file is refused.
                            i = checked(taskIntervalStruct.IntervalOn * 1000);
                            break;
                        case 2:
                            // Example of an overflow: a value of 4294968 with unit 1 gives
                            // 4294968000, above uint's maximum, so the checked multiply throws and
                            // the file gets code 2.
                            i = checked(taskIntervalStruct.IntervalOn * 60 * 1000);
                            break;
                        case 3:
                            i = checked(taskIntervalStruct.IntervalOn * 60 * 60 * 1000);
                            break;
                    }
                    // 86400000 equals 24*60*60*1000, so unit 3 accepts at most 24, unit 2 at most
                    // 1440, and unit 1 at most 86400; the 500 floor means unit 1 needs a value of
                    // at least 1 and unit 0 at least 500.
                    if (i < 500 || i > 86400000)
                    {
                        throw new Exception();
                    }
                    // The off interval goes through the same unit and range checks as the on
                    // interval.
                    taskIntervalStruct.IntervalOff = UInt32.Parse(buffer[5 * j + 5], CultureInfo.InvariantCulture);
                    taskIntervalStruct.IntervalOffValueName = Byte.Parse(buffer[5 * j + 6], CultureInfo.InvariantCulture);
                    if (taskIntervalStruct.IntervalOffValueName > 3)
                    {
                        throw new Exception();
                    }
                    // Reuses i; the earlier on value is no longer needed once it has passed its
                    // check.
                    switch (taskIntervalStruct.IntervalOffValueName)
                    {
                        case 0:
                            i = taskIntervalStruct.IntervalOff;
                            break;
                        case 1:
                            i = checked(taskIntervalStruct.IntervalOff * 1000);
                            break;
                        case 2:
                            i = checked(taskIntervalStruct.IntervalOff * 60 * 1000);
                            break;
                        case 3:
                            i = checked(taskIntervalStruct.IntervalOff * 60 * 60 * 1000);
                            break;
                    }
                    // Same bounds as the on interval: 500..86400000 after scaling.
                    if (i < 500 || i > 86400000)
                    {
                        throw new Exception();
                    }

                    // An entry is added only after both intervals pass; a later failure still
                    // leaves earlier entries in the list.
                    scriptIntervalList.Add(taskIntervalStruct);
                }

                // Проверка файла на то, чтобы одно реле не повторялось два раза
                for (int j = 0; j < k; j++)
                {
                    // Compares each ordered pair twice, (j,h) and (h,j), which costs k*k steps but
                    // gives the same answer.
                    for (int h = 0; h < k; h++)
                    {
                        if (j != h)
                        {
                            // XOR equals OR only when the two values share no set bit, so this
                            // fires whenever Relay values have a bit in common. Example: 1 and 3
                            // give 2 versus 3, which is a conflict; 1 and 2 give 3 versus 3, which
                            // is accepted. Equal relay numbers always conflict.
                            if ((scriptIntervalList[j].Relay ^ scriptIntervalList[h].Relay) != (scriptIntervalList[j].Relay | scriptIntervalList[h].Relay))
                            {
                                // A conflict returns 2 directly, with the list still filled;
                                // callers act on the code, not on the list.
                                return 2;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Строки содержат информацию чем то отличную от чисел
                return 2;
            }
            // Все прошло успешно
            return 0;
        }
        /// <summary>
        /// Same codes and the same all-or-nothing rule as ReadScriptInterval; it expects marker "1"
        /// and five lines per entry (relay, hours, minutes, seconds, status).
        /// </summary>
        internal static byte ReadScriptTime(string filePath, out List<Main.TaskTimeStruct> scriptTimeList)
        {
            // Инициализация коллекции
            scriptTimeList = new List<Main.TaskTimeStruct>();
            // Массив для получения информации из файла
            string[] buffer;
            // Блокируем файл сценария
            lock (lockScript)
            {
                // Читаем файл сценария
                try
                {
                    // The file read is the only step under lockScript; parsing runs after the lock
                    // is released.
                    buffer = File.ReadAllLines(filePath, Encoding.UTF8);
                }
                catch
                {
                    // Отчет об ошибке
                    return 1;
                }
            }
            // Производим проверку целостности файла
            if (buffer.Length == 0)
            {
                // Пустой файл
                return 2;
            }
            // The count check uses 5*k+2 because each time entry also takes five lines.
            try
            {
                // Количество записей сценария
                int k = Int32.Parse(buffer[0], CultureInfo.InvariantCulture);
                // Проверка на число строк
                if (k < 0 || buffer.Length < (5 * k + 2))
                {
                    // Число строк не соответствует количеству записей
                    throw new Exception();
                }
                // Проверка типа сценария
                if (buffer[1] != "1")
                {
                    throw new Exception();
                }
                // Each field is parsed and range-checked before the next one, so the first bad
                // line rejects the file.
                for (int j = 0; j < k; j++)
                {
                    Main.TaskTimeStruct taskTimeStruct = new Main.TaskTimeStruct();
                    // Проверка номера реле
                    taskTimeStruct.Relay = UInt16.Parse(buffer[5 * j + 2], CultureInfo.InvariantCulture);
                    // Relay 0 is refused, as in the interval reader.
                    if (taskTimeStruct.Relay == 0)
                    {
                        throw new Exception();
                    }
                    // Hours 0..23, minutes 0..59 and seconds 0..59 describe a time of day; a
                    // negative number fails in Byte.Parse.
                    taskTimeStruct.Hours = Byte.Parse(buffer[5 * j + 3], CultureInfo.InvariantCulture);
                    if (taskTimeStruct.Hours > 23)
                    {
                        throw new Exception();
                    }
                    taskTimeStruct.Minutes = Byte.Parse(buffer[5 * j + 4], CultureInfo.InvariantCulture);
                    if (taskTimeStruct.Minutes > 59)
                    {
                        throw new Exception();
                    }
                    taskTimeStruct.Seconds = Byte.Parse(buffer[5 * j + 5], CultureInfo.InvariantCulture);
                    if (taskTimeStruct.Seconds > 59)
                    {
                        throw new Exception();
                    }
                    // Status must be exactly 0 or 1; any other byte value rejects the file.
                    taskTimeStruct.Status = Byte.Parse(buffer[5 * j + 6], CultureInfo.InvariantCulture);
                    // Byte.Parse has already rejected values outside 0..255; this narrows the
                    // range to the two allowed values.
                    if (taskTimeStruct.Status != 0 && taskTimeStruct.Status != 1)
                    {
                        throw new Exception();
                    }


                    // Entries keep file order; nothing here sorts them by time.
                    scriptTimeList.Add(taskTimeStruct);
                }

                // Проверка файла на то, чтобы одно реле не срабатывало дважды в одно время
                for (int j = 0; j < k; j++)
                {
                    // Two entries may share relay bits as long as their times differ, unlike the
                    // interval reader, which forbids any shared bits.
                    for (int h = 0; h < k; h++)
                    {
                        if (j != h)
                        {
                            // Same shared-bit test as in ReadScriptInterval: XOR differs from OR
                            // only when the two Relay values have a common set bit.
                            if ((scriptTimeList[j].Relay ^ scriptTimeList[h].Relay) != (scriptTimeList[j].Relay | scriptTimeList[h].Relay))
                            {
                                // Only entries with an exact match on hours, minutes and seconds
                                // together conflict. Example: relay 1 at 08:00:00 and relay 3 at
                                // 08:00:00 is refused, but relay 1 at 08:00:00 and 08:00:01 is
                                // accepted.
                                if (scriptTimeList[j].Hours == scriptTimeList[h].Hours && scriptTimeList[j].Minutes == scriptTimeList[h].Minutes && scriptTimeList[j].Seconds == scriptTimeList[h].Seconds)
                                {
                                    return 2;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Строки содержат информацию чем то отличную от чисел
                return 2;
            }
            // Все прошло успешно
            return 0;
        }
        /// <summary>
        /// Same codes as the other readers; it expects marker "2" and three lines per entry. The
        /// relay value gets no zero check and the entries get no conflict check, so only the count,
        /// marker and duration rules apply.
        /// </summary>
        internal static byte ReadScriptSequence(string filePath, out List<Main.TaskSequenceStruct> scriptSequenceList)
        {
            // Инициализация коллекции
            scriptSequenceList = new List<Main.TaskSequenceStruct>();
            // Массив для получения информации из файла
            string[] buffer;
            // Блокируем файл сценария
            lock (lockScript)
            {
                // Читаем файл сценария
                try
                {
                    buffer = File.ReadAllLines(filePath, Encoding.UTF8);
                }
                catch
                {
                    // Отчет об ошибке
                    return 1;
                }
            }
            // Производим проверку целостности файла
            if (buffer.Length == 0)
            {
                // Пустой файл
                return 2;
            }
            // k and i are declared outside the try like in the interval reader; i holds the
            // duration after unit scaling.
            int k = 0;
            uint i = 0;
            try
            {
                // Количество записей сценария
                k = Int32.Parse(buffer[0], CultureInfo.InvariantCulture);
                // Проверка на число строк
                if (k < 0 || buffer.Length < (3 * k + 2))
                {
                    // Число строк не соответствует количеству записей
                    throw new Exception();
                }
                // Проверка типа сценария
                if (buffer[1] != "2")
                {
                    throw new Exception();
                }
                for (int j = 0; j < k; j++)
                {
                    Main.TaskSequenceStruct taskSequenceStruct = new Main.TaskSequenceStruct();
                    // Номер реле и длительность
                    taskSequenceStruct.Relay = UInt16.Parse(buffer[3 * j + 2], CultureInfo.InvariantCulture);
                    // Duration parsing uses the same UInt32 rules as the interval values.
                    taskSequenceStruct.DurationValue = UInt32.Parse(buffer[3 * j + 3], CultureInfo.InvariantCulture);
                    taskSequenceStruct.DurationValueName = Byte.Parse(buffer[3 * j + 4], CultureInfo.InvariantCulture);
                    // The same unit scaling as in the interval reader, but here the unit range is
                    // enforced by the default case instead of a separate check.
                    switch (taskSequenceStruct.DurationValueName)
                    {
                        case 0:
                            i = taskSequenceStruct.DurationValue;
                            break;
                        case 1:
                            // checked, as in the interval reader: an overflow refuses the file.
                            i = checked(taskSequenceStruct.DurationValue * 1000);
                            break;
                        case 2:
                            i = checked(taskSequenceStruct.DurationValue * 60 * 1000);
                            break;
                        case 3:
                            i = checked(taskSequenceStruct.DurationValue * 60 * 60 * 1000);
                            break;
                        default:
                            // A unit above 3 rejects the file with code 2 via the catch.
                            throw new Exception();
                    }
                    // The same 500..86400000 bounds after scaling; a duration of 25 with unit 3
                    // gives 90000000 and is rejected.
                    if (i < 500 || i > 86400000)
                    {
                        throw new Exception();
                    }
                    // Each entry is added as soon as its duration passes, so earlier entries stay
                    // in the list if a later one fails.
                    scriptSequenceList.Add(taskSequenceStruct);
                }
            }
            catch
            {
                // Строки содержат информацию чем то отличную от чисел
                return 2;
            }
            // Все прошло успешно
            return 0;
        }

        // Вызов потока Запись настроек программы
        private static void WriteApplicationSettingThread(object obj)
        {
            // Resetting marks a settings write as pending; StopAllThread waits until the Set
            // below.
            FileIO.writeApplicationSettingThreadClose.Reset();
            // The unboxing cast requires the thread to have been started with an
            // ApplicationSettingStruct argument, as WriteApplicationSettingFunc does.
            if (WriteApplicationSetting((Main.ApplicationSettingStruct)obj) != 0)
            {
                // Ошибка записи настроек программы
                Interface.MessageBoxFunc(Form1.SelfRef, "Ошибка сохранения настроек программы", "Внимание");
            }
            // Signaled after the message box call, so a failure message does not leave the event
            // reset.
            FileIO.writeApplicationSettingThreadClose.Set();
        }
        // Вызов потока Инициализация программы Application Initialization
        public static void ApplicationInitializationThread()
        {
            // Сигнал потоку начала работы
            FileIO.applicationInitializationThreadClose.Reset();
            // Переменная для хранения результата обращения к функции программы
            int res;
            // Инициализация коллекций-сценария
            List<Main.TaskIntervalStruct> scriptIntervalList;
            // The lists are assigned by the readers, which always create a new list even on
            // failure, so the Clear calls below never see null.
            List<Main.TaskTimeStruct> scriptTimeList;
            List<Main.TaskSequenceStruct> scriptSequenceList;
            // Открываем настройки программы
            Main.ApplicationSettingStruct tmpApplicationSettingStruct;
            // The result code decides between using the file's values and falling back to defaults
            // with a message chosen by code.
            res = FileIO.ReadApplicationSetting(out tmpApplicationSettingStruct);
            // Анализируем результат открытия файла настроек
            if (res == 0)
            {
                // Текущие настройки программы
                lock (Main.lockApplicationSettingStruct)
                {
                    // Under Main's settings lock so other threads never see a half-assigned
                    // settings value.
                    Main.applicationSettingStruct = tmpApplicationSettingStruct;
                }
            }
            else
            {
                // Сообщение об ошибках
                switch (res)
                {
                    // Codes 1, 2 and 3 each show a different message; all three then fall through
                    // to the same defaults and rewrite.
                    case 1:
                        // Ошибка чтения файла
                        Interface.MessageBoxFunc(Form1.SelfRef, "Загрузка настроек программы: ошибка чтения файла настроек, будут применены значения по умолчанию", "Внимание");
                        break;
                    case 2:
                        // Структура файла нарушена
                        Interface.MessageBoxFunc(Form1.SelfRef, "Загрузка настроек программы: нарушение структуры файла настроек, будут применены значения по умолчанию", "Внимание");
                        break;
                    case 3:
                        // Некорректные значения настроек
                        Interface.MessageBoxFunc(Form1.SelfRef, "Загрузка настроек программы: обнаружены некорректные значения настроек программы, будут применены значения по умолчанию", "Внимание");
                        break;
                }

                // Текущие настройки программы
                lock (Main.lockApplicationSettingStruct)
                {
                    // Заполняем структуру файла настроек по умолчанию
                    Main.applicationSettingStruct.PortName = "COM-порт";
                    // Defaults: BaudRate 3, AddressSL 1 and ScriptType 1 all lie inside the ranges
                    // ReadApplicationSetting enforces, and the base directory exists, so the
                    // rewritten file loads cleanly next time.
                    Main.applicationSettingStruct.BaudRate = 3;
                    Main.applicationSettingStruct.AddressSL = 1;
                    Main.applicationSettingStruct.ScriptType = 1;
                    Main.applicationSettingStruct.ScriptDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    // Сохраняем структуру
                    tmpApplicationSettingStruct = Main.applicationSettingStruct;
                }
                // Перезапись файла настроек
                if (FileIO.WriteApplicationSetting(tmpApplicationSettingStruct) != 0)
                {
                    // Сообщение об ошибках
                    Interface.MessageBoxFunc(Form1.SelfRef, "Ошибка перезаписи файла настроек программы", "Внимание");
                }
            }
            // Чтение файла сценария с интервалами
            res = ReadScriptInterval(AppDomain.CurrentDomain.BaseDirectory + "Data\\script_interval.dat", out scriptIntervalList);
            // Анализируем результат открытия файла сценария
            if (res == 0)
            {
                // Текущий сценарий
                lock (Main.lockScriptRelayValue)
                {
                    // On success the freshly parsed list is installed as Main's list. On any
                    // nonzero code the else branch clears the list, which may hold entries parsed
                    // before validation stopped, and writes an empty script so the next start
                    // reads a valid file.
                    Main.scriptIntervalList = scriptIntervalList;
                }
            }
            else
            {
                // Недопустимый файл заменяется пустым сценарием
                scriptIntervalList.Clear();
                // Перезапись файла сценария
                if (FileIO.WriteScriptInterval(AppDomain.CurrentDomain.BaseDirectory + "Data\\script_interval.dat", scriptIntervalList) != 0)
                {
                    // Сообщение об ошибках
                    Interface.MessageBoxFunc(Form1.SelfRef, "Ошибка перезаписи сценария пользователя", "Внимание");
                }
            }
            // Чтение файла сценария по времени
            res = ReadScriptTime(AppDomain.CurrentDomain.BaseDirectory + "Data\\script_time.dat", out scriptTimeList);
            // Анализируем результат открытия файла сценария
            if (res == 0)
            {
                // Текущий сценарий
                lock (Main.lockScriptRelayValue)
                {
                    // Same handling as the interval script: install on success, otherwise clear
                    // and rewrite the default time file as an empty script.
                    Main.scriptTimeList = scriptTimeList;
                }
            }
            else
            {
                // Недопустимый файл заменяется пустым сценарием
                scriptTimeList.Clear();
                // Перезапись файла сценария
                if (FileIO.WriteScriptTime(AppDomain.CurrentDomain.BaseDirectory + "Data\\script_time.dat", scriptTimeList) != 0)
                {
                    // Сообщение об ошибках
                    Interface.MessageBoxFunc(Form1.SelfRef, "Ошибка перезаписи сценария пользователя", "Внимание");
                }
            }
            // Чтение файла сценария последовательности
            res = ReadScriptSequence(AppDomain.CurrentDomain.BaseDirectory + "Data\\script_sequence.dat", out scriptSequenceList);
            // Анализируем результат открытия файла сценария
            if (res == 0)
            {
                // Текущий сценарий
                lock (Main.lockScriptRelayValue)
                {
                    // Same handling for the sequence script; the interface initialization below
                    // runs even if any of the three scripts failed.
                    Main.scriptSequenceList = scriptSequenceList;
                }
            }
            else
            {
                // Недопустимый файл заменяется пустым сценарием
                scriptSequenceList.Clear();
                // Перезапись файла сценария
                if (FileIO.WriteScriptSequence(AppDomain.CurrentDomain.BaseDirectory + "Data\\script_sequence.dat", scriptSequenceList) != 0)
                {
                    // Сообщение об ошибках
                    Interface.MessageBoxFunc(Form1.SelfRef, "Ошибка перезаписи сценария пользователя", "Внимание");
                }
            }

            // Инициализирующие значения интерфейса
            Interface.ApplicationInitializationInterface(tmpApplicationSettingStruct);
            // Сигнал потоку окончания работы
            FileIO.applicationInitializationThreadClose.Set();
        }
        // Вызов потока Запись сценария с интервалами
        public static void WriteScriptIntervalThread(object obj)
        {
            // Сигнал потоку начала работы
            writeScriptIntervalThreadClose.Reset();
            // Создаем структуру сценария из входящего параметра
            FileIO.WriteScriptStruct writeScriptStruct = (FileIO.WriteScriptStruct)obj;
            // The thread body relies on the Func method having set FilePath and the interval list;
            // a failed write shows a message over the second form and still signals the event.
            if (WriteScriptInterval(writeScriptStruct.FilePath, writeScriptStruct.ScriptIntervalList) != 0)
            {
                // Сообщение об ошибках
                Interface.MessageBoxFunc(Form2.SelfRef, "Ошибка сохранения сценария", "Внимание");
            }
            // Сигнал потоку окончания работы
            writeScriptIntervalThreadClose.Set();
        }
        // Вызов потока Запись сценария по времени
        public static void WriteScriptTimeThread(object obj)
        {
            // Сигнал потоку начала работы
            writeScriptTimeThreadClose.Reset();
            // Создаем структуру сценария из входящего параметра
            FileIO.WriteScriptStruct writeScriptStruct = (FileIO.WriteScriptStruct)obj;
            // Writes the time list taken from the boxed struct; its failure message is the same as
            // the interval writer's.
            if (WriteScriptTime(writeScriptStruct.FilePath, writeScriptStruct.ScriptTimeList) != 0)
            {
                // Сообщение об ошибках
                Interface.MessageBoxFunc(Form2.SelfRef, "Ошибка сохранения сценария", "Внимание");
            }
            // Сигнал потоку окончания работы
            writeScriptTimeThreadClose.Set();
        }
        // Вызов потока Запись сценария по последовательности
        public static void WriteScriptSequenceThread(object obj)
        {
            // Сигнал потоку начала работы
            writeScriptSequenceThreadClose.Reset();
            // Создаем структуру сценария из входящего параметра
            FileIO.WriteScriptStruct writeScriptStruct = (FileIO.WriteScriptStruct)obj;
            // Writes the sequence list; the event is set after the message, so StopAllThread waits
            // out the message call too.
            if (WriteScriptSequence(writeScriptStruct.FilePath, writeScriptStruct.ScriptSequenceList) != 0)
            {
                // Сообщение об ошибках
                Interface.MessageBoxFunc(Form2.SelfRef, "Ошибка сохранения сценария", "Внимание");
            }
            // Сигнал потоку окончания работы
            writeScriptSequenceThreadClose.Set();
        }
        // Вызов потока Загрузка сценария
        public static void ReadScriptThread(object obj)
        {
            // Сигнал потоку начала работы
            readScriptThreadClose.Reset();
            // Создаем путь к файлу сценария
            string filePath = (string)obj;
            // Создаем окно ожидания
            Interface.WaitScreenStruct waitScreenStruct = new Interface.WaitScreenStruct();
            // The wait screen is shown before parsing; every branch below signals
            // waitScreenThreadExit to close it.
            waitScreenStruct.DescriptionText = "Загрузка сценария";
            waitScreenStruct.ProcentText = String.Empty;
            waitScreenStruct.CancelButtonShow = 0;
            waitScreenStruct.FormHeight = 64;
            waitScreenStruct.ParentForm = Form2.SelfRef;
            // Started before the readers run, so the screen covers up to three parses of the same
            // file.
            Interface.WaitScreenThreadFunc(waitScreenStruct);
            // Инициализация коллекций-сценария
            List<Main.TaskIntervalStruct> scriptIntervalList;
            // Each reader demands its own marker on the second line ("0", "1" or "2"), so at most
            // one of the three can return 0 for a given file.
            List<Main.TaskTimeStruct> scriptTimeList;
            List<Main.TaskSequenceStruct> scriptSequenceList;
            // Срабатываем в случае считывания файла с интервалами
            if (ReadScriptInterval(filePath, out scriptIntervalList) == 0)
            {
                // Переписываем текущие настройки сценария
                if (scriptIntervalList.Count > 0)
                {
                    // An empty but valid script skips this block, so Main's current list and the
                    // settings stay unchanged.
                    lock (Main.lockScriptRelayValue)
                    {
                        // Clear and Add refill the list object Main already holds instead of
                        // replacing it, so code that kept a reference to Main.scriptIntervalList
                        // sees the new entries.
                        Main.scriptIntervalList.Clear();
                        for (int i = 0; i < scriptIntervalList.Count; i++)
                        {
                            // The entries are added in file order while holding the same lock used
                            // at startup.
                            Main.scriptIntervalList.Add(scriptIntervalList[i]);
                        }
                    }
                    // Запись файла по умолчанию
                    FileIO.WriteScriptInterval(AppDomain.CurrentDomain.BaseDirectory + "Data\\script_interval.dat", scriptIntervalList);
                    // Перезапись файла настроек
                    Main.ApplicationSettingStruct tmpApplicationSettingStruct;
                    // ScriptType is set to 0 to record that an interval script is now active, then
                    // the settings are saved to disk.
                    lock (Main.lockApplicationSettingStruct)
                    {
                        // Тип сценария
                        Main.applicationSettingStruct.ScriptType = 0;
                        // Сохраняем структуру
                        tmpApplicationSettingStruct = Main.applicationSettingStruct;
                    }
                    // Перезапись файла настроек
                    FileIO.WriteApplicationSetting(tmpApplicationSettingStruct);

                    // Отобаржение интерфейса сценария
                    Form2.SelfRef.BeginInvoke(new Interface.ScriptIntervalShowDelegate(Interface.ScriptIntervalShowInterface), scriptIntervalList).AsyncWaitHandle.WaitOne(Interface.asyncTimeWait);

                    // Сигнал потоку окончания отображения прогресс бара
                    Interface.waitScreenThreadExit.Set();
                }
                else
                {
                    // Сигнал потоку окончания отображения прогресс бара
                    Interface.waitScreenThreadExit.Set();
                    // Waits until the wait screen has closed before showing the empty-script
                    // message.
                    Interface.waitScreenThreadClose.WaitOne();
                    // Сообщение об ошибках
                    Interface.MessageBoxFunc(Form2.SelfRef, "Загружен пустой сценарий", "Внимание");
                }
                // Сигнал потоку окончания работы
                readScriptThreadClose.Set();
            }
            else if (ReadScriptTime(filePath, out scriptTimeList) == 0)
            {
                // Переписываем текущие настройки сценария
                if (scriptTimeList.Count > 0)
                {
                    // The time branch mirrors the interval branch: refill Main's list under
                    // lockScriptRelayValue, save the default file, set ScriptType 1 and save the
                    // settings.
                    lock (Main.lockScriptRelayValue)
                    {
                        Main.scriptTimeList.Clear();
                        for (int i = 0; i < scriptTimeList.Count; i++)
                        {
                            Main.scriptTimeList.Add(scriptTimeList[i]);
                        }
                    }
                    // Запись файла по умолчанию
                    FileIO.WriteScriptTime(AppDomain.CurrentDomain.BaseDirectory + "Data\\script_time.dat", scriptTimeList);
                    // Перезапись файла настроек
                    Main.ApplicationSettingStruct tmpApplicationSettingStruct;
                    // ScriptType 1 matches the time marker written by WriteScriptTime.
                    lock (Main.lockApplicationSettingStruct)
                    {
                        // Тип сценария
                        Main.applicationSettingStruct.ScriptType = 1;
                        // Сохраняем структуру
                        tmpApplicationSettingStruct = Main.applicationSettingStruct;
                    }
                    // Перезапись файла настроек
                    FileIO.WriteApplicationSetting(tmpApplicationSettingStruct);

                    // Отобаржение интерфейса сценария
                    Form2.SelfRef.BeginInvoke(new Interface.ScriptTimeShowDelegate(Interface.ScriptTimeShowInterface), scriptTimeList).AsyncWaitHandle.WaitOne(Interface.asyncTimeWait);

                    // Сигнал потоку окончания отображения прогресс бара
                    Interface.waitScreenThreadExit.Set();
                }
                else
                {
                    // Сигнал потоку окончания отображения прогресс бара
                    Interface.waitScreenThreadExit.Set();
                    // As in the interval branch, the message waits for the wait screen to close.
                    Interface.waitScreenThreadClose.WaitOne();
                    // Сообщение об ошибках
                    Interface.MessageBoxFunc(Form2.SelfRef, "Загружен пустой сценарий", "Внимание");
                }
                // Сигнал потоку окончания работы
                readScriptThreadClose.Set();
            }
            else if (ReadScriptSequence(filePath, out scriptSequenceList) == 0)
            {
                // Переписываем текущие настройки сценария
                if (scriptSequenceList.Count > 0)
                {
                    // The sequence branch refills Main's sequence list under the same lock as the
                    // other two branches.
                    lock (Main.lockScriptRelayValue)
                    {
                        Main.scriptSequenceList.Clear();
                        for (int i = 0; i < scriptSequenceList.Count; i++)
                        {
                            Main.scriptSequenceList.Add(scriptSequenceList[i]);
                        }
                    }
                    // Запись файла по умолчанию
                    FileIO.WriteScriptSequence(AppDomain.CurrentDomain.BaseDirectory + "Data\\script_sequence.dat", scriptSequenceList);
                    // Перезапись файла настроек
                    Main.ApplicationSettingStruct tmpApplicationSettingStruct;
                    // ScriptType 2 matches the sequence marker, keeping the settings in step with
                    // the loaded script.
                    lock (Main.lockApplicationSettingStruct)
                    {
                        // Тип сценария
                        Main.applicationSettingStruct.ScriptType = 2;
                        // Сохраняем структуру
                        tmpApplicationSettingStruct = Main.applicationSettingStruct;
                    }
                    // Перезапись файла настроек
                    FileIO.WriteApplicationSetting(tmpApplicationSettingStruct);

                    // Отобаржение интерфейса сценария
                    Form2.SelfRef.BeginInvoke(new Interface.ScriptSequenceShowDelegate(Interface.ScriptSequenceShowInterface), scriptSequenceList).AsyncWaitHandle.WaitOne(Interface.asyncTimeWait);

                    // Сигнал потоку окончания отображения прогресс бара
                    Interface.waitScreenThreadExit.Set();
                }
                else
                {
                    // Сигнал потоку окончания отображения прогресс бара
                    Interface.waitScreenThreadExit.Set();
                    // The wait screen is closed and awaited before the empty-script message is
                    // shown.
                    Interface.waitScreenThreadClose.WaitOne();
                    // Сообщение об ошибках
                    Interface.MessageBoxFunc(Form2.SelfRef, "Загружен пустой сценарий", "Внимание");
                }
                // Сигнал потоку окончания работы
                readScriptThreadClose.Set();
            }
            else
            {
                // Сигнал потоку окончания отображения прогресс бара
                Interface.waitScreenThreadExit.Set();
                // Reached when all three readers reject the file; the screen is closed first, then
                // the load error is shown and the event is signaled.
                Interface.waitScreenThreadClose.WaitOne();
                // Сообщение об ошибках
                Interface.MessageBoxFunc(Form2.SelfRef, "Ошибка загрузки содержимого сценария", "Внимание");
                // Сигнал потоку окончания работы
                readScriptThreadClose.Set();
            }
        }
    }
}
