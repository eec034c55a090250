/*
 * Exchanges request and reply frames with a device over one shared serial port. The three builder
 * methods at the end make byte frames that end in two check bytes from GetCRC. DataSendPort writes
 * one frame, then blocks for up to two seconds until newAnswer, errorAnswer or the global exit
 * event is set. Incoming bytes reach serialPort_DataReceived, either through the port's event or
 * through the polling thread that OpenPort starts under Mono. That handler appends the bytes to
 * bufferRead, and once a whole frame passes its check bytes it trims bufferRead to that frame and
 * sets newAnswer. lockDataSend allows one exchange at a time, and lockBufferRead makes the sender
 * and the receiver take turns on bufferRead and the event resets.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;

namespace QUARIRIX
{
    public static class ModbusClass
    {
        /// <summary>
        /// Every member uses this one instance, and OpenPort reconfigures and reopens it rather
        /// than creating a new one.
        /// </summary>
        public static SerialPort serialPort = new SerialPort();

        /// <summary>
        /// GetCRC is the only reader of this table, which has 256 entries. It is indexed by the
        /// high byte of the running check value XORed with the next message byte, so the index
        /// always falls in the range 0 to 255.
        /// </summary>
        private static UInt32[] bufferCRC = new UInt32[256]{
         0x0000, 0xC1C0, 0x81C1, 0x4001, 0x01C3, 0xC003, 0x8002, 0x41C2,
         0x01C6, 0xC006, 0x8007, 0x41C7, 0x0005, 0xC1C5, 0x81C4, 0x4004,
         0x01CC, 0xC00C, 0x800D, 0x41CD, 0x000F, 0xC1CF, 0x81CE, 0x400E,
         0x000A, 0xC1CA, 0x81CB, 0x400B, 0x01C9, 0xC009, 0x8008, 0x41C8,
         0x01D8, 0xC018, 0x8019, 0x41D9, 0x001B, 0xC1DB, 0x81DA, 0x401A,
         0x001E, 0xC1DE, 0x81DF, 0x401F, 0x01DD, 0xC01D, 0x801C, 0x41DC,
         0x0014, 0xC1D4, 0x81D5, 0x4015, 0x01D7, 0xC017, 0x8016, 0x41D6,
         0x01D2, 0xC012, 0x8013, 0x41D3, 0x0011, 0xC1D1, 0x81D0, 0x4010,
         0x01F0, 0xC030, 0x8031, 0x41F1, 0x0033, 0xC1F3, 0x81F2, 0x4032,
         0x0036, 0xC1F6, 0x81F7, 0x4037, 0x01F5, 0xC035, 0x8034, 0x41F4,
         0x003C, 0xC1FC, 0x81FD, 0x403D, 0x01FF, 0xC03F, 0x803E, 0x41FE,
         0x01FA, 0xC03A, 0x803B, 0x41FB, 0x0039, 0xC1F9, 0x81F8, 0x4038,
         0x0028, 0xC1E8, 0x81E9, 0x4029, 0x01EB, 0xC02B, 0x802A, 0x41EA,
         0x01EE, 0xC02E, 0x802F, 0x41EF, 0x002D, 0xC1ED, 0x81EC, 0x402C,
         0x01E4, 0xC024, 0x8025, 0x41E5, 0x0027, 0xC1E7, 0x81E6, 0x4026,
         0x0022, 0xC1E2, 0x81E3, 0x4023, 0x01E1, 0xC021, 0x8020, 0x41E0,
         0x01A0, 0xC060, 0x8061, 0x41A1, 0x0063, 0xC1A3, 0x81A2, 0x4062,
         0x0066, 0xC1A6, 0x81A7, 0x4067, 0x01A5, 0xC065, 0x8064, 0x41A4,
         0x006C, 0xC1AC, 0x81AD, 0x406D, 0x01AF, 0xC06F, 0x806E, 0x41AE,
         0x01AA, 0xC06A, 0x806B, 0x41AB, 0x0069, 0xC1A9, 0x81A8, 0x4068,
         0x0078, 0xC1B8, 0x81B9, 0x4079, 0x01BB, 0xC07B, 0x807A, 0x41BA,
         0x01BE, 0xC07E, 0x807F, 0x41BF, 0x007D, 0xC1BD, 0x81BC, 0x407C,
         0x01B4, 0xC074, 0x8075, 0x41B5, 0x0077, 0xC1B7, 0x81B6, 0x4076,
         0x0072, 0xC1B2, 0x81B3, 0x4073, 0x01B1, 0xC071, 0x8070, 0x41B0,
         0x0050, 0xC190, 0x8191, 0x4051, 0x0193, 0xC053, 0x8052, 0x4192,
         0x0196, 0xC056, 0x8057, 0x4197, 0x0055, 0xC195, 0x8194, 0x4054,
         0x019C, 0xC05C, 0x805D, 0x419D, 0x005F, 0xC19F, 0x819E, 0x405E,
         0x005A, 0xC19A, 0x819B, 0x405B, 0x0199, 0xC059, 0x8058, 0x4198,
         0x0188, 0xC048, 0x8049, 0x4189, 0x004B, 0xC18B, 0x818A, 0x404A,
         0x004E, 0xC18E, 0x818F, 0x404F, 0x018D, 0xC04D, 0x804C, 0x418C,
         0x0044, 0xC184, 0x8185, 0x4045, 0x0187, 0xC047, 0x8046, 0x4186,
         0x0182, 0xC042, 0x8043, 0x4183, 0x0041, 0xC181, 0x8180, 0x4040};

        /// <summary>
        /// This event is set by the receiver once a complete frame with matching check bytes is
        /// stored in bufferRead. Being manual-reset, it stays set until DataSendPort resets it,
        /// either before the next write or after it consumes the reply.
        /// </summary>
        public static ManualResetEvent newAnswer = new ManualResetEvent(false);
        /// <summary>
        /// This event is set when a frame's check bytes do not match or its function code is not
        /// handled. DataSendPort turns it into return code 2.
        /// </summary>
        public static ManualResetEvent errorAnswer = new ManualResetEvent(false);

        /// <summary>
        /// Bytes pile up here across receive calls until a frame is recognized, and then this holds
        /// exactly that frame. It is null from the start of each send until the first chunk
        /// arrives, and is only touched under lockBufferRead.
        /// </summary>
        private static byte[] bufferRead;

        /// <summary>
        /// DataSendPort holds this lock for the whole write-and-wait, so exchanges never overlap.
        /// BaudRate takes it too, so a rate change waits for the reply in progress.
        /// </summary>
        private static object lockDataSend = new object();
        /// <summary>
        /// This lock guards bufferRead and the resets of both answer events, so a clear done by the
        /// sender and an append done by the receiver cannot interleave.
        /// </summary>
        private static object lockBufferRead = new object(); 

        //Номер открытия порта: поток чтения под Mono работает только со своим открытием
        private static volatile Int32 readSession = 0;

        /// <summary>
        /// Setting this while an exchange is running blocks until DataSendPort returns.
        /// </summary>
        public static Int32 BaudRate
        {
            get { lock (lockDataSend) { return serialPort.BaudRate; } }
            set { lock (lockDataSend) { serialPort.BaudRate = value; } }
        }

        /// <summary>
        /// The two arrays are joined into a new one, with a null side treated as empty. Example:
        /// source {1,2} and add {3} give {1,2,3}, and source null with add {3} gives {3}. The
        /// method returns false only when both are null, and then result is a one-byte placeholder.
        /// </summary>
        private static Boolean Concat(Byte[] source, Byte[] add, out Byte[] result)
        {
             if (source != null && add != null)
              {
                 int bufferSource = source.Length;
                 int bufferAdd = add.Length;
                 result = new byte[bufferAdd + bufferSource];

                 for (int i = 0; i < bufferSource; i++)
                 {
                     result[i] = source[i];
                 }

                 for (int i = bufferSource; i < bufferSource + bufferAdd; i++)
                 {
                     result[i] = add[(i - bufferSource)];
                 }

                 return true;
             }

             if (source == null && add == null)
             {
                 result = new Byte[1];
                 return false;
             }


             if (source != null)
             {
                 int bufferSource = source.Length;
                 result = new byte[bufferSource];

                 for (int i = 0; i < bufferSource; i++)
                 {
                     result[i] = source[i];
                 }
                 return true;
             }
             else
             {
                 int bufferAdd = add.Length;
                 result = new Byte[bufferAdd];
                 for (int i = 0; i < bufferAdd; i++)
                 {
                     result[i] = add[i];
                 }
                 return true;
             }
        }

        /// <summary>
        /// Starting from 0xFFFF, each message byte shifts the 16-bit value left by 8 and XORs in
        /// the table entry picked by the old high byte XOR that byte. An empty message returns the
        /// starting value unchanged.
        /// </summary>
        private static Byte[] GetCRC(Byte[] message)
        {
            UInt16 CRC = 0xFFFF;
            int messageLength = message.Length;

            for (int i = 0; i < messageLength; i++ )
            {
               // The cast to UInt16 drops the bits that the left shift pushes above 16.
               CRC = (UInt16)((CRC << 8) ^ bufferCRC[(CRC >> 8) ^ message[i]]);
            }

            Byte[] result = new Byte[2];
            Byte[] buffer;

            // BitConverter follows the machine's byte order, so on a little-endian machine index 1
            // holds the high byte and the result is high byte first.
            buffer = BitConverter.GetBytes(CRC);

            result[0] = buffer[1];            
            result[1] = buffer[0];


            return result;
        }

        /// <summary>
        /// The port is set to 8 data bits, even parity, one stop bit and no handshake, then opened.
        /// Bytes left in either buffer are discarded. Any exception from a setting or from Open
        /// makes this return false, leaving the port in whatever state it had reached.
        /// </summary>
        public static Boolean OpenPort(String portName, Int32 baudRate)
        {
            try
            {
                serialPort.PortName = portName;
                serialPort.BaudRate = baudRate;
                serialPort.StopBits = StopBits.One;
                serialPort.Parity = Parity.Even;
                serialPort.DataBits = 8;
                serialPort.ReadBufferSize = 2048;
                serialPort.WriteBufferSize = 1024;
                serialPort.Handshake = Handshake.None;
                // Removing the handler before adding it keeps a single subscription when OpenPort
                // runs again on the same port. Removing a handler that was never added does
                // nothing.
                serialPort.DataReceived -= new SerialDataReceivedEventHandler(ModbusClass.serialPort_DataReceived);
                serialPort.DataReceived += new SerialDataReceivedEventHandler(ModbusClass.serialPort_DataReceived);
                serialPort.Open();
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                //Под Mono событие DataReceived не вызывается: принятые байты читает фоновый поток, пока порт открыт
                if (Type.GetType("Mono.Runtime") != null)
                {
                    // The thread captures the new session number, so a poll thread from an earlier
                    // open sees the mismatch and exits, and only the newest one keeps reading.
                    Int32 session = ++readSession;
                    // Each loop pass waits up to 1 ms on the exit event, so this is also the
                    // polling interval. The loop stops when the port closes, a newer open happens,
                    // or shutdown is signaled.
                    Thread thread = new Thread(() => { while (session == readSession && serialPort.IsOpen && Main.allThreadExit.WaitOne(1) == false) serialPort_DataReceived(serialPort, null); });
                    thread.IsBackground = true;
                    thread.Name = "SerialPortReadThread";
                    thread.Start();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// An already closed port counts as success. Once IsOpen turns false, a Mono poll thread
        /// leaves its loop by itself.
        /// </summary>
        public static Boolean ClosePort()
        {
            if (serialPort.IsOpen)
            {
                try
                {
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                    serialPort.Close();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Every byte available at the moment is read one at a time. If nothing is waiting, or a
        /// read throws, the method returns and leaves bufferRead and the events as they were.
        /// </summary>
        public static void serialPort_DataReceived(Object _obj, SerialDataReceivedEventArgs _arg)
        {
            Byte[] buffer;
            int bufferLength;

            try
            {
                bufferLength = serialPort.BytesToRead;
                if (bufferLength > 0)
                {
                    buffer = new Byte[bufferLength];
                    for (int i = 0; i < bufferLength; i++)
                    {
                        buffer[i] = (Byte)serialPort.ReadByte();
                    }
                }
                else
                {
                    return;
                }
            }
            catch
            {
                return;
            }

            lock (lockBufferRead)
            {
                // The accumulated buffer is copied, checked and stored under the lock, so a send
                // that clears it and resets the events meanwhile gets no stale frame or signal.
                if (Concat(ModbusClass.bufferRead, buffer, out bufferRead))
                {
                    // buffer becomes a private copy of everything accumulated so far. The checks
                    // below read from this copy, while bufferRead may be replaced by the trimmed
                    // frame.
                    buffer = new byte[bufferRead.Length];
                    for (int i = 0; i < bufferRead.Length; i++)
                    {
                        buffer[i] = bufferRead[i];
                    }
                }
                else
                {
                    return;
                }

                // Byte 1 is the function code, which sets the expected frame length. A frame that
                // is still too short falls through to break, and the bytes wait in bufferRead for
                // the next chunk.
                if (buffer.Length >= 2)
                {
#region Определение приёма посылки

                    switch (buffer[1])
                    {
                        case 0x03: //Read holding registers

                            if (buffer.Length >= 3)
                            {
                                Byte countByte = buffer[2];

                                // The reply is address, function, byte count N, N data bytes and
                                // two check bytes, so it is N+5 long. Example: with N=4 the frame
                                // is 9 bytes, with check bytes at indexes 7 and 8, computed over
                                // the first 7.
                                if (buffer.Length >= countByte + 5)
                                {
                                    Byte[] messageForCRC = new Byte[countByte + 3];
                                    Byte[] crc;

                                    for (int i = 0; i < countByte + 3; i++)
                                    {
                                        messageForCRC[i] = buffer[i];
                                    }

                                    crc = GetCRC(messageForCRC);

                                    if (buffer[countByte + 3] == crc[0] && buffer[countByte + 4] == crc[1])
                                    {
                                        // Trimming to exactly countByte+5 bytes drops anything
                                        // received after the frame.
                                        bufferRead = new Byte[countByte + 5];
                                        for (int i = 0; i < countByte + 5; i++)
                                        {
                                            bufferRead[i] = buffer[i];
                                        }                                        
                                        newAnswer.Set();
                                        return;
                                    }
                                    else
                                    {
                                        // bufferRead keeps the bad bytes, and the next
                                        // DataSendPort clears them.
                                        errorAnswer.Set();
                                        return;
                                    }
                                }
                            }                     
                            break;

                        case 0x06: //Force single register                    
                        case 0x10: //Preset multiple registers
                            // Replies to 0x06 and 0x10 are a fixed 8 bytes. The check bytes at
                            // indexes 6 and 7 cover the first six.
                            if (buffer.Length >= 8)
                            {
                                Byte[] messageForCRC = new Byte[6];
                                Byte[] crc;

                                for (int i = 0; i < 6; i++)
                                {
                                    messageForCRC[i] = buffer[i];
                                }

                                crc = GetCRC(messageForCRC);

                                if (buffer[6] == crc[0] && buffer[7] == crc[1])
                                {
                                    bufferRead = new Byte[8];
                                    for (int i = 0; i < 8; i++)
                                    {
                                        bufferRead[i] = buffer[i];
                                    }
                                    newAnswer.Set();
                                    return;
                                }
                                else
                                {
                                    errorAnswer.Set();
                                    return;
                                }                            
                            }
                            break;
                        default:
                            // A function code with its high bit set marks an exception reply:
                            // address, function, one code byte and two check bytes, 5 bytes in
                            // all. It goes through newAnswer, so DataSendPort returns 0 and the
                            // caller must inspect byte 1 itself.
                            if ((buffer[1] & 0x80) == 0x80) //Error
                            {
                                if (buffer.Length >= 5)
                                {
                                    Byte[] messageForCRC = new Byte[3];
                                    Byte[] crc;

                                    for (int i = 0; i < 3; i++)
                                    {
                                        messageForCRC[i] = buffer[i];
                                    }

                                    crc = GetCRC(messageForCRC);

                                    if (buffer[3] == crc[0] && buffer[4] == crc[1])
                                    {
                                        bufferRead = new Byte[5];
                                        for (int i = 0; i < 5; i++)
                                        {
                                            bufferRead[i] = buffer[i];
                                        }
                                        newAnswer.Set();
                                        return;
                                    }
                                    else
                                    {
                                        errorAnswer.Set();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // Any other function code is reported at once, however many bytes
                                // have arrived.
                                errorAnswer.Set();
                            }
                            break;
                    } 
#endregion
                }
            }
        }

        /// <summary>
        /// DataSendPort returns 0 only when a frame was copied into response. For every other code,
        /// response is the one-byte placeholder.
        /// </summary>
        public static Byte DataSendPort(Byte[] message, out Byte[] response)
        {
            lock (lockDataSend)
            {
                // WaitAny returns the lowest index among the signaled handles, so shutdown wins
                // over a reply and a good reply wins over an error when both are set.
                ManualResetEvent[] events = new ManualResetEvent[]{Main.allThreadExit, newAnswer, errorAnswer};

                response = new Byte[1];

                // Clearing before the write keeps bytes or signals from an earlier exchange from
                // being taken as this reply. Doing it after the write could wipe a fast reply.
                lock (lockBufferRead)
                {
                    newAnswer.Reset();
                    errorAnswer.Reset();
                    bufferRead = null;
                }
                try
                {
                     serialPort.Write(message, 0, message.Length);
                }
                catch
                {
                     return 1; //Ошибка открытия порта
                }
                
                switch (WaitHandle.WaitAny(events, TimeSpan.FromSeconds(2)))
                {
                    case 0: //all thread exit
                        return 3; //система закрывается
                    case 1: //new answer
                        newAnswer.Reset();
                        lock (lockBufferRead)
                        {
                            try
                            {
                                // Any exception while copying, bufferRead being null for example,
                                // is turned into code 5.
                                response = new Byte[bufferRead.Length];
                                for (int i = 0; i < bufferRead.Length; i++)
                                {
                                    response[i] = bufferRead[i];
                                }                               
                            }
                            catch
                            {
                                return 5; //Ошибка буфера
                            }
                        }
                        return 0;
                    case 2: //error answer
                        errorAnswer.Reset();
                        return 2; //Ошибка посылки
                    // WaitAny returns WaitHandle.WaitTimeout when nothing is signaled within two
                    // seconds.
                    default: //timeout answer    
                        return 4; //Ошибка таймаута                
                }
            }
        }

        /// <summary>
        /// Builds an 8-byte 0x03 request. Address and count are sent high byte first. For example,
        /// addressReg 0x1234 gives bytes 0x12, 0x34.
        /// </summary>
        public static Byte[] READ_HOLDING_REGISTERS(Byte addressSl, UInt16 addressReg, UInt16 countReg)
        {
            Byte[] message = new Byte[6];
            Byte[] messageReturn = new Byte[6+2];

            message[0] = addressSl;
            message[1] = 0x03;
            message[2] = (Byte)((addressReg & 0xFF00) >> 8);
            message[3] = (Byte)(addressReg & 0xFF);
            message[4] = (Byte)((countReg & 0xFF00) >> 8);
            message[5] = (Byte)(countReg & 0xFF);

            // The check bytes cover the six header bytes and are appended in the order GetCRC
            // returns them.
            Byte[] crc = GetCRC(message);

            for (int i = 0; i < messageReturn.Length - 2; i++ )
            {
                messageReturn[i] = message[i];                    
            }

            messageReturn[6] = crc[0];
            messageReturn[7] = crc[1];

            return messageReturn;            
        }

        /// <summary>
        /// Only data[0] and data[1] are sent, in that order and without swapping. A shorter array
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static Byte[] FORCE_SINGLE_REGISTER(Byte addressSl, UInt16 addressReg, Byte[] data)
        {
            Byte[] message = new Byte[6];
            Byte[] messageReturn = new Byte[6 + 2];

            message[0] = addressSl;
            message[1] = 0x06;
            message[2] = (Byte)((addressReg & 0xFF00) >> 8);
            message[3] = (Byte)(addressReg & 0xFF);
            message[4] = data[0];
            message[5] = data[1];
            Byte[] crc = GetCRC(message);

            for (int i = 0; i < 6; i++)
            {
                messageReturn[i] = message[i];
            }

            messageReturn[6] = crc[0];
            messageReturn[7] = crc[1];

            return messageReturn;            
        }

        /// <summary>
        /// The frame is address, 0x10, register address, register count, byte count, data and two
        /// check bytes. Only the low 16 bits of countReg are sent, and the byte count is
        /// data.Length cut to one byte.
        /// </summary>
        public static Byte[] PRESET_MULTIPLE_REGISTERS(Byte addressSl, UInt16 addressReg, UInt32 countReg, Byte[] data)
        {
            Byte[] message = new Byte[7 + data.Length];
            // The buffer length is 9 plus data.Length. Example: 4 data bytes give 13 bytes, with
            // check bytes at indexes 11 and 12.
            Byte[] messageReturn = new Byte[6 + 2 + 1 + data.Length];

            message[0] = addressSl;
            message[1] = 0x10;
            message[2] = (Byte)((addressReg & 0xFF00) >> 8);
            message[3] = (Byte)(addressReg & 0xFF);
            message[4] = (Byte)((countReg & 0xFF00) >> 8);
            message[5] = (Byte)(countReg & 0xFF);
            message[6] = (Byte)(data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                message[i + 7] = data[i];
            }
            // The check bytes cover all 7 + data.Length bytes before them.
            Byte[] crc = GetCRC(message);

            for (int i = 0; i < 7 + data.Length; i++)
            {
                messageReturn[i] = message[i];
            }
            messageReturn[7 + data.Length] = crc[0];
            messageReturn[8 + data.Length] = crc[1];

            return messageReturn;            
        }
    }
}
