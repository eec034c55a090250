/*
 * Drives one relay module over Modbus by turning each get or set call into a register read or
 * write through ModbusClass, then checking the reply frame before decoding it. Each call that
 * reaches the device targets the shared static addressSL. It builds its request with
 * READ_HOLDING_REGISTERS, FORCE_SINGLE_REGISTER or PRESET_MULTIPLE_REGISTERS and passes it to
 * DataSendPort, whose nonzero result is passed back unchanged. A reply with the top bit of its
 * function byte set is an exception reply. Otherwise reads check the length expected for their
 * register count and unpack big-endian words, and writes compare the echoed bytes with the
 * request. The register map runs from the relay outputs at 0 through scripts at 29, PWM settings
 * at 61, the name at 68, the error timer and counter at 74 and 75, and identity and service
 * registers from 94 to 104.
 */
using System;
using System.Globalization;

namespace QUARIRIX
{
	/// <summary>
	/// Wraps each holding register of the relay module in a get or set call. Every method returns a
	/// byte status: 0 on success, 5 for a short or mismatched reply, 6 to 9 for device exception
	/// codes 1 to 4 and 5 for any other, 10 for an out-of-range value, and any other value straight from DataSendPort.
	/// </summary>
	public static class QUARIRIXClass
	{
		/// <summary>
		/// Every value fits in the two-bit fields that GetActionByEvent unpacks from register 28
		/// and SetActionByEvent packs into it.
		/// </summary>
		public enum DeviceAction { NotAction = 0, ToUserState = 1, UserScript = 2, UserScriptLoop = 3 }

		/// <summary>
		/// Collects one module's settings in one value. Among the shown methods only GetDeviceInfo
		/// writes to it, and it fills just the version, date, modification, serial number, address
		/// and baud rate. The other fields stay at their defaults until a caller copies in results
		/// from the other getters.
		/// </summary>
		public struct DeviceStruct
		{
			/// <summary>
			/// Decoded from register 101, and always in the range 1 to 247 when GetDeviceInfo
			/// returns 0.
			/// </summary>
			public byte AddressSL;
			/// <summary>
			/// Decoded from register 102, and always in the range 0 to 6 when GetDeviceInfo returns
			/// 0.
			/// </summary>
			public byte BaudRate;
			public Int32 SerialNumber;
			public Int32 Modification;
			public string SoftwareVersion;
			public string SoftwareDate;
			/// <summary>
			/// GetRelaySwitchCount produces arrays of this kind, always twelve entries long.
			/// </summary>
			public Int64[] RelaySwitchCount;
			/// <summary>
			/// Register 0, read by GetRelayStatus and written by SetRelayStatus.
			/// </summary>
			public UInt16 CurrentRelayStatus;
			public UInt16 RelayInfo;
			public Int64 RelaySwitchMaxValue;
			/// <summary>
			/// Together with the four fields below, unpacked from register 28 by GetActionByEvent.
			/// </summary>
			public DeviceAction ActionForDeviceOn;
			public DeviceAction ActionForError;
			public byte ScriptNumberForDeviceOn;
			public byte ScriptNumberForError;
			public byte ScriptNumberForCommand;
			/// <summary>
			/// GetScript and SetScript accept script numbers 0, 1 and 2 only.
			/// </summary>
			public ScriptStruct[] Scripts;
			public UInt16 RelayStateForDeviceOn;
			public UInt16 RelayStateForError;
			/// <summary>
			/// Bit 0 of register 61 in GetPWM, with PWMInitValue taken from bit 1.
			/// </summary>
			public byte PWMState;
			public byte PWMInitValue;
			public byte PWMPrescaler;
			public byte PWMInitPrescaler;
			public UInt16 PWMResolution;
			public UInt16 PWMTime;
			public UInt16 PWMInitResolution;
			public UInt16 PWMInitTime;
			/// <summary>
			/// GetErrorTimerParametrs sets this to 1 exactly when Time is nonzero.
			/// </summary>
			public byte TimerState;
			public UInt16 Time;
			public string DeviceName;
			public UInt16 ErrorCounterValue;
		}

		/// <summary>
		/// Matches the out arrays of GetScript: five steps, each a relay bit pattern paired with a
		/// time length.
		/// </summary>
		public struct ScriptStruct
		{
			public UInt16[] RelayStatus;
			public UInt16[] TimeLength;
		}
		

		/// <summary>
		/// Slave address used by every request in this class. SetAddressSL changes the device
		/// register but not this field, so later calls keep using the old value until a caller
		/// assigns the new one.
		/// </summary>
		public static Byte addressSL = 1;

		/// <summary>
		/// Reads the identity block and validates it field by field. A nonzero result can leave the
		/// struct partly filled, because fields decoded before the failing check have already been
		/// stored.
		/// </summary>
		public static byte GetDeviceInfo(out DeviceStruct deviceInfoStruct)
		{
			deviceInfoStruct = new DeviceStruct();

			Byte[] dataRec;
			// Nine registers, 94 through 102. A normal reply has 3 header bytes, 18 data bytes and
			// 2 trailing bytes, which is where the check for 23 comes from.
			Byte commandResult = ModbusClass.DataSendPort(ModbusClass.READ_HOLDING_REGISTERS(addressSL, 94, 9), out dataRec);
			if (commandResult == 0)
			{
				// Three bytes are the fewest that can hold a function byte and an exception code.
				// Anything shorter returns 5 before any byte is read.
				if (dataRec.Length >= 3)
				{
					// An exception reply carries an error code in byte 2. A code outside 1..4
					// is taken as a mismatched reply and gives 5.
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{ 		
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}		
						return 5;
					}
					else
					{
						if (dataRec.Length >= 23)
						{
							// Register 95 supplies the first two parts and register 94 the third.
							// For example, bytes 5 and 6 equal to 1 and 2, with register 94
							// holding 42, give "1.02.0042".
							deviceInfoStruct.SoftwareVersion = dataRec[5].ToString(CultureInfo.InvariantCulture) + "." + dataRec[6].ToString("00", CultureInfo.InvariantCulture) + "." + ((dataRec[3] << 8) + dataRec[4]).ToString("0000", CultureInfo.InvariantCulture);
							// Built the same way from registers 96 and 97: two zero-padded bytes,
							// then a four-digit word.
							deviceInfoStruct.SoftwareDate = dataRec[7].ToString("00", CultureInfo.InvariantCulture) + "." + dataRec[8].ToString("00", CultureInfo.InvariantCulture) + "." + ((dataRec[9] << 8) + dataRec[10]).ToString("0000", CultureInfo.InvariantCulture);
							deviceInfoStruct.Modification = ((dataRec[11] << 8) + dataRec[12]);
							// Checked before the serial number and address are decoded. A reply
							// from another kind of device returns 11, with only the version, date
							// and modification filled.
							if (deviceInfoStruct.Modification != 3)						// Прибор является не QUARIRIX, значит устройство отвечающее по данному адресу не является QUARIRIX
							{
								return 11;
							}
							// Registers 99 and 100 form one value with the high word first, the
							// same pair that WriteSerialNumber writes. Bytes 00 01 E2 40 give
							// 123456.
							deviceInfoStruct.SerialNumber = ((dataRec[13] << 24) + (dataRec[14] << 16) + (dataRec[15] << 8) + dataRec[16]);
							Int32 tempInt32_value = ((dataRec[17] << 8) + dataRec[18]);
							// Register 101 must hold 1 to 247, the Modbus slave address range.
							// Zero or anything higher returns 10 and leaves AddressSL at 0.
							if ((tempInt32_value >= 1) && (tempInt32_value <= 247))
							{
								deviceInfoStruct.AddressSL = (Byte)tempInt32_value;
							}
							else
							{
								return 10;
							}
							tempInt32_value = ((dataRec[19] << 8) + dataRec[20]);
							// Register 102 is the index that SetBaudRate writes. Only 0 to 6 pass
							// here, so an index above 6 written through SetBaudRate makes this
							// method return 10.
							if ((tempInt32_value >= 0) && (tempInt32_value <= 6))
							{
								deviceInfoStruct.BaudRate = (Byte)tempInt32_value;
							}
							else
							{
								return 10;
							}
							return 0;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Reads twelve switch counters in one request.
		/// </summary>
		public static byte GetRelaySwitchCount(out Int64[] relaySwitch)
		{
 			// Allocated before the request, so on any failure the caller gets twelve zeros rather
 			// than null.
 			relaySwitch = new Int64[12];

			Byte[] dataRec;
			// Reads registers 1 to 24, two per counter, so a full reply needs 3 + 48 + 2 = 53
			// bytes.
			Byte commandResult = ModbusClass.DataSendPort(ModbusClass.READ_HOLDING_REGISTERS(addressSL, 1, 24), out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 53)
						{
							for (Int32 count = 0; count < 12; count++)
							{
								// Counter n occupies bytes 3 + 4n to 6 + 4n, high byte first.
								// Counter 2 uses bytes 11 to 14, and bytes 00 00 01 00 there give
								// 256.
								relaySwitch[count] = (dataRec[3 + 4 * count] << 24) + (dataRec[4 + 4 * count] << 16) + (dataRec[5 + 4 * count] << 8) + dataRec[6 + 4 * count];
							}
							return 0;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Reads the current relay output pattern.
		/// </summary>
		public static byte GetRelayStatus(out UInt16 relayStatus)
		{
			relayStatus = 0;

			Byte[] dataRec;
			// A single register needs a reply of 3 + 2 + 2 = 7 bytes.
			Byte commandResult = ModbusClass.DataSendPort(ModbusClass.READ_HOLDING_REGISTERS(addressSL, 0, 1), out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 7)
						{
							relayStatus = (UInt16)((dataRec[3] << 8) + dataRec[4]);
							return 0;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Reads the relay info word together with the maximum switch count.
		/// </summary>
		public static byte GetRelayInfo(out UInt16 relayInfo, out Int64 relaySwitchMaxValue)
		{
			// Register 25 is the info word, and registers 26 and 27 are the maximum count with the
			// high word first. The reply needs 3 + 6 + 2 = 11 bytes.
			Byte[] dataSend = ModbusClass.READ_HOLDING_REGISTERS(addressSL, 25, 3);
			relayInfo = 0;
			relaySwitchMaxValue = 0;

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 11)
						{
							relayInfo = (UInt16)((dataRec[3] << 8) + dataRec[4]);
							// Bytes 5 to 8 assemble the same way as a switch counter, so 00 01 86
							// A0 gives 100000.
							relaySwitchMaxValue = (dataRec[5] << 24) + (dataRec[6] << 16) + (dataRec[7] << 8) + dataRec[8];
							return 0;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Unpacks the event actions and script numbers that all share register 28.
		/// </summary>
		public static byte GetActionByEvent(out DeviceAction actionForDeviceOn, out Byte scriptNumberForDeviceOn, out DeviceAction actionForError, out Byte scriptNumberForError, out Byte scriptNumberForCommand)
		{
			// All five outputs start at zero, so any failure returns NotAction and script 0.
			actionForDeviceOn = actionForError = 0;
			scriptNumberForDeviceOn = scriptNumberForError = scriptNumberForCommand = 0;

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(ModbusClass.READ_HOLDING_REGISTERS(addressSL, 28, 1), out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 7)
						{
							// The low byte holds four two-bit fields, from bit 0 upward: power-on
							// action, power-on script, error action and error script. For example,
							// 0xB6 decodes to UserScript, 1, UserScriptLoop and 2.
							actionForDeviceOn = (DeviceAction)(dataRec[4] & 0x03);
							scriptNumberForDeviceOn = (Byte)((dataRec[4] >> 2) & 0x03);
							actionForError = (DeviceAction)((dataRec[4] >> 4) & 0x03);
							scriptNumberForError = (Byte)((dataRec[4] >> 6) & 0x03);
							// The command script number comes from the low two bits of the high
							// byte, so a larger value written by SetActionByEvent reads back
							// masked to 0 to 3.
							scriptNumberForCommand = (Byte)(dataRec[3] & 0x03);
							return 0;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Reads one five-step script.
		/// </summary>
		public static byte GetScript(Byte scriptNumber, out UInt16[] relayStatus, out UInt16[] timeLength)
		{
			// Allocated before the range check, so the caller receives five zeros in each array
			// even when 10 is returned.
			relayStatus = new UInt16[5];
			timeLength = new UInt16[5];

			// Script 3 would start at register 59, which holds the power-on and error relay
			// states, so only 0 to 2 are accepted.
			if (scriptNumber > 2)
			{
				return 10;
			}

			Byte[] dataRec;
			// Script n occupies ten registers starting at 29 + 10n, which is 29, 39 or 49.
			Byte commandResult = ModbusClass.DataSendPort(ModbusClass.READ_HOLDING_REGISTERS(addressSL, (UInt16)(29 + scriptNumber * 10), 10), out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						// Twenty data bytes for five steps, plus the header and trailing bytes.
						if (dataRec.Length >= (3 + 20 + 2))
						{
							for (Byte count = 0; count < 5; count++)
							{
								// Step n is a pair of registers: the relay pattern at byte 3 + 4n
								// and the time length at byte 5 + 4n.
								relayStatus[count] = (UInt16)((dataRec[3 + 4 * count] << 8) + dataRec[4 + 4 * count]);
								timeLength[count] = (UInt16)((dataRec[5 + 4 * count] << 8) + dataRec[6 + 4 * count]);
							}
							return 0;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Reads the two fallback relay patterns in one request.
		/// </summary>
		public static byte GetRelayStateForDeviceOnAndError(out UInt16 relayStateForDeviceOn, out UInt16 relayStateForError)
		{
			relayStateForDeviceOn = relayStateForError = 0;

			Byte[] dataRec;
			// Registers 59 and 60, which SetRelayStateForDeviceOn and SetRelayStateForError write
			// one at a time.
			Byte commandResult = ModbusClass.DataSendPort(ModbusClass.READ_HOLDING_REGISTERS(addressSL, 59, 2), out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 9)
						{
							relayStateForDeviceOn = (UInt16)((dataRec[3] << 8) + dataRec[4]);
							relayStateForError = (UInt16)((dataRec[5] << 8) + dataRec[6]);
							return 0;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Reads and range-checks the live and initial PWM settings.
		/// </summary>
		public static byte GetPWM(out Byte pwmState, out Byte pwmInitValue, out Byte pwmPrescaler, out UInt16 pwmResolution, out UInt16 pwmTime, out Byte pwmInitPrescaler, out UInt16 pwmInitResolution, out UInt16 pwmInitTime)
		{
			pwmState = pwmInitValue = pwmPrescaler = pwmInitPrescaler = 0;
			pwmResolution = pwmInitResolution = pwmTime = pwmInitTime = 0;

			Byte[] dataRec;
			// Seven registers, 61 through 67, so the reply needs 3 + 14 + 2 = 19 bytes.
			Byte commandResult = ModbusClass.DataSendPort(ModbusClass.READ_HOLDING_REGISTERS(addressSL, 61, 7), out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 19)
						{
							// Register 61 packs the state in bit 0 and the init value in bit 1 of
							// its low byte, the layout SetPWMState writes.
							pwmState = (Byte)(dataRec[4] & 0x01);
							pwmInitValue = (Byte)((dataRec[4] >> 1) & 0x01);
							// Byte 5, the high byte of register 62, is ignored. The checks run in
							// register order and stop at the first value out of range, so a 10
							// here leaves the state and init value filled and every later output
							// zero.
							pwmPrescaler = (Byte)(dataRec[6] & 0x07);
							if (pwmPrescaler > 4)
							{
								return 10;
							}
							pwmResolution = (UInt16)((dataRec[7] << 8) + dataRec[8]);
							// The limits are the same ones SetPWMParametrs enforces: prescaler 0
							// to 4, resolution 4095 or more, and time 1000 or less.
							if (pwmResolution < 4095)
							{
								return 10;
							}
							pwmTime = (UInt16)((dataRec[9] << 8) + dataRec[10]);
							if (pwmTime > 1000)
							{
								return 10;
							}
							// Bytes 11 to 16 are registers 65 to 67, the initial copy that
							// SetPWMInitParametrs writes. As with register 62, only the low three
							// bits of the low byte count.
							pwmInitPrescaler = (Byte)(dataRec[12] & 0x07);
							if (pwmInitPrescaler > 4)
							{
								return 10;
							}
							pwmInitResolution = (UInt16)((dataRec[13] << 8) + dataRec[14]);
							if (pwmInitResolution < 4095)
							{
								return 10;
							}
							pwmInitTime = (UInt16)((dataRec[15] << 8) + dataRec[16]);
							if (pwmInitTime > 1000)
							{
								return 10;
							}
							return 0;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Reads the twelve-byte device name.
		/// </summary>
		public static byte GetDeviceName(out string name)
		{
			name = string.Empty;

			Byte[] dataRec;
			// Six registers from 68 hold twelve bytes, so the reply needs 3 + 12 + 2 = 17 bytes.
			Byte commandResult = ModbusClass.DataSendPort(ModbusClass.READ_HOLDING_REGISTERS(addressSL, 68, 6), out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 17)
						{
							// Decoded with code page 1251. The zero bytes that SetDeviceName pads
							// a shorter name with stay in the string as NUL characters.
							name = System.Text.Encoding.GetEncoding(1251).GetString(dataRec, 3, 12);
							return 0;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Reads the error timer from register 74.
		/// </summary>
		public static byte GetErrorTimerParametrs(out Byte timerState, out UInt16 time)
		{
			timerState = 0;
			time = 0;

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(ModbusClass.READ_HOLDING_REGISTERS(addressSL, 74, 1), out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 7)
						{
							time = (UInt16)((dataRec[3] << 8) + dataRec[4]);
							// Zero in register 74 means the timer is off. Any other value sets
							// timerState to 1 and is passed back as time, so 30 gives state 1 and
							// time 30.
							if (time == 0)
							{
								timerState = 0;
								time = 0;
							}
							else
							{
								timerState = 1;
							}
							return 0;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Reads the error counter that ResetErrorCounter clears.
		/// </summary>
		public static byte GetErrorCount(out UInt16 count)
		{
			count = 0;

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(ModbusClass.READ_HOLDING_REGISTERS(addressSL, 75, 1), out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 7)
						{
							count = (UInt16)((dataRec[3] << 8) + dataRec[4]);
							return 0;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Writes the relay output pattern to register 0.
		/// </summary>
		public static byte SetRelayStatus(UInt16 relayStatus)
		{
			// Sent high byte first, like every multi-byte value in this class. 0x0A05 becomes
			// 0x0A, 0x05.
			Byte[] data = new Byte[] { (Byte)((relayStatus & 0xFF00) >> 8), (Byte)(relayStatus & 0xFF) };
			Byte[] dataSend = ModbusClass.FORCE_SINGLE_REGISTER(addressSL, 0, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 		// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						// A write reply needs at least six bytes, and bytes 2 to 5 must match the
						// request. In a standard frame these are the register address and the
						// written value or count. Any mismatch returns 5, even though the device
						// answered.
						if (dataRec.Length >= 6)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Writes the value 1 to register 103 and checks the echo.
		/// </summary>
		public static byte Reset()
		{
			byte[] data = new Byte[] { 0, 1 };
			Byte[] dataSend = ModbusClass.FORCE_SINGLE_REGISTER(addressSL, 103, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 6)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Writes a baud rate index to register 102.
		/// </summary>
		public static byte SetBaudRate(Byte value)
		{
			// The index goes in the low byte with a zero high byte. Nothing checks its range here,
			// while GetDeviceInfo rejects anything above 6 on reading.
			Byte[] data = new Byte[] { 0, value };
			Byte[] dataSend = ModbusClass.FORCE_SINGLE_REGISTER(addressSL, 102, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 6)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Writes a new slave address to register 101.
		/// </summary>
		public static byte SetAddressSL(Byte value)
		{
			Byte[] data = new Byte[] { 0, value };
			// The request still goes to the current addressSL. Nothing checks the value here;
			// GetDeviceInfo accepts only 1 to 247 when it reads the register back.
			Byte[] dataSend = ModbusClass.FORCE_SINGLE_REGISTER(addressSL, 101, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 6)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Writes the serial number across registers 99 and 100.
		/// </summary>
		public static byte WriteSerialNumber(UInt32 serialNumber)
		{
			// Split high byte first so that GetDeviceInfo rebuilds the same number. For example,
			// 123456 becomes 00 01 E2 40.
			Byte[] data = new Byte[] { (Byte)((serialNumber & 0xFF000000) >> 24), (Byte)((serialNumber & 0x00FF0000) >> 16), (Byte)((serialNumber & 0x0000FF00) >> 8), (Byte)(serialNumber & 0x000000FF) };
			Byte[] dataSend = ModbusClass.PRESET_MULTIPLE_REGISTERS(addressSL, 99, 2, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						// Maps exception codes 1 to 4 onto 6 to 9 exactly as the switch does in
						// the other methods.
						if (dataRec[2] == 1)
						{
							return 6;
						}
						else if (dataRec[2] == 2)
						{
							return 7;
						}
						else if (dataRec[2] == 3)
						{
							return 8;
						}
						else if (dataRec[2] == 4)
						{
							return 9;
						}
						return 5;
					}
					else
					{
						// This method and ServiceCommand require at least eight reply bytes, where
						// the other writes require six, before comparing bytes 2 to 5.
						if (dataRec.Length >= 8)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Sends a command word to register 104.
		/// </summary>
		public static byte ServiceCommand(UInt16 command)
		{
			// High byte first; the echo check below also requires eight reply bytes.
			Byte[] data = new Byte[2] { (Byte)((command & 0xFF00) >> 8), (Byte)(command & 0xFF) };
			Byte[] dataSend = ModbusClass.FORCE_SINGLE_REGISTER(addressSL, 104, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						if (dataRec[2] == 1)
						{
							return 6;
						}
						else if (dataRec[2] == 2)
						{
							return 7;
						}
						else if (dataRec[2] == 3)
						{
							return 8;
						}
						else if (dataRec[2] == 4)
						{
							return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 8)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Packs the event actions and script numbers into register 28 in the layout
		/// GetActionByEvent reads.
		/// </summary>
		public static byte SetActionByEvent(DeviceAction actionForDeviceOn, Byte scriptNumberForDeviceOn, DeviceAction actionForError, Byte scriptNumberForError, Byte scriptNumberForCommand)
		{
			// The low byte is action, script, action and script in two-bit steps from bit 0.
			// Actions 2 and 3 with scripts 1 and 2 give 2 + 4 + 48 + 128 = 182, or 0xB6. The
			// command script number fills the high byte unmasked.
			Byte[] data = new Byte[2] { scriptNumberForCommand, (Byte)(((byte)actionForDeviceOn & 0x03) + ((scriptNumberForDeviceOn & 0x03) << 2) + (((byte)actionForError & 0x03) << 4) + ((scriptNumberForError & 0x03) << 6)) };
			Byte[] dataSend = ModbusClass.FORCE_SINGLE_REGISTER(addressSL, 28, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 6)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}
		
		/// <summary>
		/// Writes one script of up to five steps.
		/// </summary>
		public static byte SetScript(Byte scriptNumber, UInt16[] relayStatus, UInt16[] timeLength)
		{
			// The same 0 to 2 limit as GetScript, checked before any buffer is built.
			if (scriptNumber > 2)
			{
				return 10;
			}

			Byte[] data = new Byte[20];
			for (Int32 count = 0; count < 20; count++) data[count] = 0;
			// The first zero time length ends the script: time lengths 5, 3, 0, 7 write only steps
			// 0 and 1. Callers must pass at most five entries and a timeLength array at least as
			// long as relayStatus, or the indexing runs past an array.
			for (var count = 0; count < relayStatus.Length; count++)
			{
				if (timeLength[count] == 0) break;
				data[count * 4] = (Byte)((relayStatus[count] & 0xFF00) >> 8);
				data[count * 4 + 1] = (Byte)(relayStatus[count] & 0xFF);
				data[count * 4 + 2] = (Byte)((timeLength[count] & 0xFF00) >> 8);
				data[count * 4 + 3] = (Byte)(timeLength[count] & 0xFF);
			}
			// Always writes all ten registers of the block, so the steps after the stop are
			// written as zeros on the device.
			Byte[] dataSend = ModbusClass.PRESET_MULTIPLE_REGISTERS(addressSL, (UInt16)(29 + scriptNumber * 10), 10, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 6)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Writes the power-on relay pattern to register 59.
		/// </summary>
		public static byte SetRelayStateForDeviceOn(UInt16 relayStateForDeviceOn)
		{
			Byte[] data = new Byte[] { (Byte)((relayStateForDeviceOn & 0xFF00) >> 8), (Byte)(relayStateForDeviceOn & 0xFF) };
			Byte[] dataSend = ModbusClass.FORCE_SINGLE_REGISTER(addressSL, 59, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 6)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Writes the error relay pattern to register 60, next to the power-on pattern.
		/// </summary>
		public static byte SetRelayStateForError(UInt16 relayStateForError)
		{
			Byte[] data = new Byte[] { (Byte)((relayStateForError & 0xFF00) >> 8), (Byte)(relayStateForError & 0xFF) };
			Byte[] dataSend = ModbusClass.FORCE_SINGLE_REGISTER(addressSL, 60, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 6)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Writes the PWM state and init value bits to register 61.
		/// </summary>
		public static byte SetPWMState(Byte pwmState, Byte pwmInitValue)
		{
			// Both values are single bits, so anything above 1 is refused before a frame is built.
			if ((pwmState > 1) || (pwmInitValue > 1))
			{
				return 10;
			}

			// Bit 0 carries the state and bit 1 the init value, with a zero high byte; state 1
			// with init 1 sends 0x0003.
			Byte[] data = new Byte[] { 0, (Byte)((pwmState & 0x01) + ((pwmInitValue & 0x01) << 1)) };
			Byte[] dataSend = ModbusClass.FORCE_SINGLE_REGISTER(addressSL, 61, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 6)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Writes the live PWM prescaler, resolution and time.
		/// </summary>
		public static byte SetPWMParametrs(Byte pwmPrescaler, UInt16 pwmResolution, UInt16 pwmTime)
		{
			// These are the limits GetPWM applies on reading, so a set of values accepted here
			// reads back without a 10.
			if ((pwmPrescaler > 4) || (pwmResolution < 4095) || (pwmTime > 1000))
			{
				return 10;
			}

			// Six bytes cover registers 62, 63 and 64. The prescaler keeps only its low three
			// bits, in the low byte of register 62.
			Byte[] data = new Byte[] { 0, (Byte)(pwmPrescaler & 0x07), (Byte)((pwmResolution & 0xFF00) >> 8), (Byte)(pwmResolution & 0xFF), (Byte)((pwmTime & 0xFF00) >> 8), (Byte)(pwmTime & 0xFF) };
			Byte[] dataSend = ModbusClass.PRESET_MULTIPLE_REGISTERS(addressSL, 62, 3, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 6)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Writes the initial PWM settings, using the same layout as the live ones.
		/// </summary>
		public static byte SetPWMInitParametrs(Byte pwmInitPrescaler, UInt16 pwmInitResolution, UInt16 pwmInitTime)
		{
			if ((pwmInitPrescaler > 4) || (pwmInitResolution < 4095) || (pwmInitTime > 1000))
			{
				return 10;
			}

			Byte[] data = new Byte[] { 0, (Byte)(pwmInitPrescaler & 0x07), (Byte)((pwmInitResolution & 0xFF00) >> 8), (Byte)(pwmInitResolution & 0xFF), (Byte)((pwmInitTime & 0xFF00) >> 8), (Byte)(pwmInitTime & 0xFF) };
			// Registers 65 to 67 hold the initial copy, which GetPWM reads from bytes 11 to 16.
			Byte[] dataSend = ModbusClass.PRESET_MULTIPLE_REGISTERS(addressSL, 65, 3, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 6)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Writes the device name as twelve bytes across registers 68 to 73.
		/// </summary>
		public static byte SetDeviceName(string name)
		{
			Byte[] data = new Byte[12];
			for (Int32 count = 0; count < 12; count++) data[count] = 0;
			// An empty name sends twelve zero bytes. A null name is not equal to string.Empty, so
			// it reaches GetBytes, which throws ArgumentNullException.
			if (name != string.Empty)
			{
				Byte[] bytes = System.Text.Encoding.GetEncoding(1251).GetBytes(name);
				// Code page 1251 gives one byte per character, so a name of up to twelve
				// characters fits and the rest of the buffer stays zero.
				if (bytes.Length <= data.Length)
				{
					for (Int32 count = 0; count < bytes.Length; count++) data[count] = bytes[count];
				}
				else
				{
					// Longer names are cut to their first twelve bytes, so a fifteen-character
					// name loses its last three characters.
					for (Int32 count = 0; count < data.Length; count++) data[count] = bytes[count];
				}
			}
			Byte[] dataSend = ModbusClass.PRESET_MULTIPLE_REGISTERS(addressSL, 68, 6, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 6)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Turns the error timer on or off through register 74.
		/// </summary>
		public static byte SetErrorTimerParametrs(Byte timerState, UInt16 time)
		{
			if (timerState > 1)
			{
				return 10;
			}

			Byte[] data = new Byte[2];
			// State 0 writes zero whatever time is passed. State 1 with time 0 also writes zero,
			// which GetErrorTimerParametrs reads back as off.
			if (timerState == 0)
			{
				data[0] = data[1] = 0;
			}
			else
			{
				data[0] = (Byte)((time & 0xFF00) >> 8);
				data[1] = (Byte)(time & 0xFF);
			}
			Byte[] dataSend = ModbusClass.FORCE_SINGLE_REGISTER(addressSL, 74, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 6)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

		/// <summary>
		/// Clears the error counter that GetErrorCount reads.
		/// </summary>
		public static byte ResetErrorCounter()
		{
			Byte[] data = new Byte[] { 0, 0 };
			// Writing zero to register 75 is the whole operation; success means the device echoed
			// register 75 and the value zero.
			Byte[] dataSend = ModbusClass.FORCE_SINGLE_REGISTER(addressSL, 75, data);

			Byte[] dataRec;
			Byte commandResult = ModbusClass.DataSendPort(dataSend, out dataRec);
			if (commandResult == 0)
			{
				if (dataRec.Length >= 3)
				{
					if ((dataRec[1] & 0x80) == 0x80)				 								// Ответ является ошибкой
					{
						switch (dataRec[2])
						{
							case 1:
								return 6;
							case 2:
								return 7;
							case 3:
								return 8;
							case 4:
								return 9;
						}
						return 5;
					}
					else
					{
						if (dataRec.Length >= 6)
						{
							if ((dataRec[2] == dataSend[2]) && (dataRec[3] == dataSend[3]) && (dataRec[4] == dataSend[4]) && (dataRec[5] == dataSend[5]))
							{
								return 0;
							}
							return 5;
						}
						return 5;
					}
				}
				else
				{
					return 5;
				}
			}
			return commandResult;
		}

	}

}
