using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading;
using System.IO.Ports;
using System.Net.Sockets;

using Modbus;
using Modbus.Device;

namespace TestKL {
	/// <summary>
	/// Класс конвертации полного адреса в короткий
	/// </summary>
	public struct AddressStruct {
		/// <summary>
		/// Адрес КЛ
		/// </summary>
		public byte KL;
		/// <summary>
		/// Адрес датчика
		/// </summary>
		public byte addr;
	};

	/// <summary>
	/// Класс для бработки ответа состояния датчиков
	/// </summary>
	public struct StateStruct {
		/// <summary>
		/// Полный адрес датчика
		/// </summary>
		public AddressStruct Address;
		/// <summary>
		/// Состояние датчика (SENSOR_STATE)
		/// </summary>
		public byte State;
	};

	internal abstract class CommandClass {
		protected CommandClass(byte KL, byte Address, IModbusSerialMaster mb, GUILog DoGUILog, GUIStates DoGUIStates) {
			this.address.KL = KL;
			this.address.addr = Address;
			this.mb = mb;
			this.DoGUILog += DoGUILog;
			this.DoGUIStates += DoGUIStates;
		}

		/// <summary>
		/// Адрес опрашиваемого дивайса
		/// </summary>
		protected AddressStruct address;
		/// <summary>
		/// Получить адрес
		/// </summary>
		/// <returns>Адрес</returns>
		public AddressStruct GetAddress() { return address; }
		/// <summary>
		/// Ссылка на класс драйвера устройства
		/// </summary>
		protected IModbusSerialMaster mb;

		protected GUILog DoGUILog;
		protected GUIStates DoGUIStates;

		public abstract void Execute();
		protected const string RD_ERR_MSG = "Ошибка чтения данных";
		protected const string WR_ERR_MSG = "Ошибка записи данных";
		protected const string MODBUS_ERROR = "Ошибка связи";
	}

	/// <summary>
	/// Команда опроса событий
	/// </summary>
	internal class CheckCommand : CommandClass {
		protected GUIUpdateAmperage DoGUIUpdateAmperage;
		protected GUIUpdateKLState DoGUIUpdateKLState;

		///<summary>
		/// Конструктор
		///</summary>
		public CheckCommand(byte KL, byte Address, IModbusSerialMaster mb,
				GUILog DoGUILog, GUIStates DoGUIStates,
				GUIUpdateAmperage doGUIUpdateAmperage, GUIUpdateKLState doGUIUpdateKLState) :
			base(KL, Address, mb, DoGUILog, DoGUIStates) {
			this.DoGUIUpdateAmperage = doGUIUpdateAmperage;
			this.DoGUIUpdateKLState = doGUIUpdateKLState;
		}

		/// <summary>
		/// Запрос состояния событий и запросы состояний датчиков при наличии событий
		/// </summary>
		public override void Execute() {
			try {
				bool error = false;

				var response = mb.ReadHoldingRegisters(GetAddress().KL, 958, 1);

				// Авария
				if((response[0] & 0x0100) != 0) {
					DoGUIUpdateKLState.Invoke(GetAddress().KL, KLState.ERROR);
					DoGUILog.Invoke(GetAddress().KL, "Неисправность линии", true);
					error = true;
				}

				// КЗ линии
				if((response[0] & 0x0200) != 0) {
					DoGUIUpdateKLState.Invoke(GetAddress().KL, KLState.ERROR);
					DoGUILog.Invoke(GetAddress().KL, "КЗ линии", true);
					error = true;
				}

				// Есть неисправности или сбои
				if((response[0] & 0x0400) != 0) {
					// The low byte holds the number of pending event records. It is capped at 64
					// registers, so an oversized count never asks for more than one read covers.
					ushort size = (ushort) (response[0] & 0xff);
					if(size > 64)
						size = 64;

					// Прскаем перед запросом
					Thread.Sleep(20);

					// Чиатем пакет для получения информации о событияях
					response = mb.ReadHoldingRegisters(GetAddress().KL, 0, size);
					var s = new StateStruct[size];

					for(int i = 0; i < size; i++) {
						s[i].Address.KL = GetAddress().KL;
						// Each event register packs the sensor address in the high byte and the
						// state in the low byte. For example, 0x0C03 means sensor 12, state 3.
						s[i].Address.addr = (byte) (response[i] >> 8);
						s[i].State = (byte) (response[i] & 0xff);
					}

					// The ERROR found above is kept even when events were read, so a line fault is
					// not overwritten by ENABLED.
					DoGUIUpdateKLState.Invoke(GetAddress().KL, (error) ? KLState.ERROR : KLState.ENABLED);
					DoGUIStates.Invoke(GetAddress().KL, s);
				}
				// Нет событий
				// Считал ток остальное неважно
				else {
					// When no event flag is set, the low byte of the same status register is
					// reported as line current.
					byte amper = (byte) (response[0] & 0xff);

					DoGUIUpdateKLState.Invoke(GetAddress().KL, (error) ? KLState.ERROR : KLState.ENABLED);
					DoGUIUpdateAmperage.Invoke(GetAddress().KL, amper);
				}
			}
			catch(Exception ex) {
				// Any exception, including a timeout or no reply, marks the controller DISABLED.
				// In KL.State this also resets all sensor states to 0xff.
				DoGUIUpdateKLState.Invoke(GetAddress().KL, KLState.DISABLED);
				DoGUILog.Invoke(GetAddress().KL, MODBUS_ERROR, true);
			}
		}

		/// <summary>
		/// Перегрузка вывода ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return String.Format("Чтение событий, КЛ {0}", GetAddress().KL);
		}
	}

	/// <summary>
	/// Команда опроса событий
	/// </summary>
	internal class CheckAllCommand : CommandClass {
		protected GUIUpdateAmperage DoGUIUpdateAmperage;
		protected GUIUpdateKLState DoGUIUpdateKLState;
		protected byte[] deviceAddresses;

		///<summary>
		/// Конструктор
		///</summary>
		public CheckAllCommand(IEnumerable<byte> deviceAddresses, IModbusSerialMaster mb,
				GUILog DoGUILog, GUIStates DoGUIStates,
				GUIUpdateAmperage doGUIUpdateAmperage, GUIUpdateKLState doGUIUpdateKLState) :
			base(0, 0, mb, DoGUILog, DoGUIStates) {
			this.deviceAddresses = deviceAddresses.ToArray();
			this.DoGUIUpdateAmperage = doGUIUpdateAmperage;
			this.DoGUIUpdateKLState = doGUIUpdateKLState;
		}

		/// <summary>
		/// Запрос состояния событий и запросы состояний датчиков при наличии событий
		/// </summary>
		public override void Execute() {
			// The controllers are polled one after another in the given order. Each CheckCommand
			// catches its own errors, so one silent controller does not stop the rest.
			foreach(var v in deviceAddresses)
				new CheckCommand(v, v, mb, DoGUILog, DoGUIStates,
						DoGUIUpdateAmperage, DoGUIUpdateKLState).Execute();
		}

		/// <summary>
		/// Перегрузка вывода ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return String.Format("Чтение событий, КЛ {0}", String.Join(",", deviceAddresses));
		}
	}

	/// <summary>
	/// Команда запроса состояния датчиков
	/// </summary>
	internal class SyncCommand : CommandClass {
		/// <summary>
		/// Констркутор
		/// </summary>
		public SyncCommand(byte KL, byte Address, IModbusSerialMaster mb,
				GUILog DoGUILog, GUIStates DoGUIStates)
			: base(
				KL,
				Address,
				mb,
				DoGUILog,
				DoGUIStates) { }

		private void ShowState(ushort start, ushort length, ref ushort[] values) {
			var list = new List<StateStruct>();
			// Each register holds four 4-bit sensor states in the nibble order 2,3,0,1 from bit 0
			// upward. For example, register i=1 value 0x4321 gives sensor 4 = 3, 5 = 4, 6 = 1, 7 =
			// 2.
			for(int i = start; i < length; i++) {
				list.Add(new StateStruct() {
					Address = new AddressStruct() { addr = (byte) (i * 4 + 0), KL = address.KL },
					State = (byte) ((values[i] >> 8) & 0x0F),
				});
				list.Add(new StateStruct() {
					Address = new AddressStruct() { addr = (byte) (i * 4 + 1), KL = address.KL },
					State = (byte) ((values[i] >> 12) & 0x0F)
				});
				list.Add(new StateStruct() {
					Address = new AddressStruct() { addr = (byte) (i * 4 + 2), KL = address.KL },
					State = (byte) ((values[i] >> 0) & 0x0F)
				});
				list.Add(new StateStruct() {
					Address = new AddressStruct() { addr = (byte) (i * 4 + 3), KL = address.KL },
					State = (byte) ((values[i] >> 4) & 0x0F)
				});
			}

			// Sensor address 0 is dropped, so register 0 contributes only sensors 1-3.
			DoGUIStates.Invoke(GetAddress().KL,
					list.Where((s) => s.Address.addr != 0).ToArray());
		}

		/// <summary>
		/// Запрос состояния датчиков
		/// </summary>
		public override void Execute() {
			var values = new ushort[64];
			try {
				values = mb.ReadHoldingRegisters(GetAddress().KL, 766, 64);

				ShowState(0, 64, ref values);
			}
			catch(Exception ex) {
				DoGUILog.Invoke(GetAddress().KL, MODBUS_ERROR, true);
			}
		}

		/// <summary>
		/// Перегрузка вывода ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return String.Format("Чтение состояний датчиков, КЛ {0}", GetAddress().KL);
		}
	}

	/// <summary>
	/// Команда выдачи и снятия команды
	/// </summary>
	internal class CommandCommand : CommandClass {
		/// <summary>
		/// Конструктор
		/// </summary>
		public CommandCommand(byte KL, byte Address, IModbusSerialMaster mb,
				GUILog DoGUILog, GUIStates DoGUIStates)
			: base(
				KL,
				Address,
				mb,
				DoGUILog,
				DoGUIStates) { }

		/// <summary>
		/// Подать команду
		/// </summary>
		public override void Execute() {
			// Each 16-bit register holds 16 sensors, so sensor 37 is in the register at 0x037E +
			// 2*2. Registers are spaced two apart, so sensor blocks of 16 never share a register.
			var baseAddress = (ushort) (0x037E + ((GetAddress().addr / 16) * 2));
			try {
				var response = mb.ReadHoldingRegisters(GetAddress().KL, baseAddress, 1);

				ushort condition;
				// Within a register, sensors 0-7 of the block use the high byte and sensors 8-15
				// use the low byte. For sensor 37, 37/8 = 4 is even, so the base is 0x0100 and it
				// is shifted by 37%8 = 5, giving 0x2000.
				if((GetAddress().addr / 8 & 1) != 0)
					condition = 0x0001;
				else
					condition = 0x0100;
				condition <<= GetAddress().addr % 8;

				// The command is toggled rather than set. A second call with the same address
				// undoes the first, and the log reports the new state read back from the XOR
				// result.
				response[0] ^= condition;

				mb.WriteMultipleRegisters(GetAddress().KL, baseAddress, response);
				DoGUILog.Invoke(GetAddress().KL, "[" + GetAddress().addr + " ] " + ((response[0] & condition) != 0 ? "Подать команду" : "Снять команду"), false);
			}
			catch(Exception ex) {
				DoGUILog.Invoke(GetAddress().KL, ex.Message, true);
			}
		}

		/// <summary>
		/// Перегрузка вывода ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return String.Format("Команда, КЛ {0}", GetAddress().KL);
		}
	}

	/// <summary>
	/// Команда постановки на охрану и снятия с охраны
	/// </summary>
	internal class RegimeCommand : CommandClass {
		/// <summary>
		/// Конструктор
		/// </summary>
		public RegimeCommand(byte KL, byte Address, IModbusSerialMaster mb,
				GUILog DoGUILog, GUIStates DoGUIStates)
			: base(
				KL,
				Address,
				mb,
				DoGUILog,
				DoGUIStates) { }

		/// <summary>
		/// Подать команду
		/// </summary>
		public override void Execute() {
			var baseAddress = (ushort) (0x039E + (GetAddress().addr / 16));
			try {
				var response = mb.ReadHoldingRegisters(GetAddress().KL, baseAddress, 1);

				// condition is a short here. 0x0100 << 7 = 0x8000 still fits because the int
				// result is cast back, and the ushort cast keeps the bit pattern for the XOR.
				short condition;
				if((GetAddress().addr / 8 & 1) != 0)
					condition = 0x0001;
				else
					condition = 0x0100;
				condition <<= GetAddress().addr % 8;

				response[0] ^= (ushort) condition;

				mb.WriteMultipleRegisters(GetAddress().KL, baseAddress, response);
				var status = new StateStruct[1];
				status[0].Address.KL = GetAddress().KL;
				status[0].Address.addr = GetAddress().addr;
				// State 4 matches KL's "armed" code and 0 its "normal" code, so the grid updates
				// without another read.
				status[0].State = (byte) (((response[0] & condition) == 0) ? 0 : 4);
				DoGUILog.Invoke(GetAddress().KL, "[" + status[0].Address.addr + " ] " + (status[0].State == 0 ? "С охраны" : "На охрану"), false);
				DoGUIStates.Invoke(GetAddress().KL, status);
			}
			catch(Exception ex) {
				DoGUILog.Invoke(GetAddress().KL, MODBUS_ERROR, true);
			}
		}

		/// <summary>
		/// Перегрузка вывода ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return String.Format("Режим, КЛ {0}", GetAddress().KL);
		}
	}

	/// <summary>
	/// Команда изменения режима все
	/// </summary>
	internal class RegimeAllCommand : CommandClass {
		bool on;
		/// <summary>
		/// Конструктор
		/// </summary>
		public RegimeAllCommand(byte KL, bool on, IModbusSerialMaster mb,
				GUILog DoGUILog, GUIStates DoGUIStates)
			: base(
				KL,
				1,
				mb,
				DoGUILog,
				DoGUIStates) {
			this.on = on;
		}

		/// <summary>
		/// Подать команду
		/// </summary>
		public override void Execute() {
			var resp = new ushort[16];
			for(int i = 0; i < 16; i++)
				resp[i] = (ushort) (on ? 0xffff : 0);
			try {
				// The sixteen registers starting at 38*16+318 hold every sensor's arming bit. All
				// of them are filled at once, then a 1 is written to 38*16+370 after the pause.
				// The 1.5 s wait separates the two writes on the bus.
				mb.WriteMultipleRegisters(GetAddress().KL, 38 * 16 + 318, resp);
				Thread.Sleep(1500);
				mb.WriteSingleRegister(GetAddress().KL, 38 * 16 + 370, 1);

				DoGUILog.Invoke(GetAddress().KL, "Всё " + (on ? "На охрану" : "С охраны"), false);
			}
			catch(Exception ex) {
				DoGUILog.Invoke(GetAddress().KL, MODBUS_ERROR, true);
			}
		}

		/// <summary>
		/// Перегрузка вывода ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return String.Format("Режим все, КЛ {0}", GetAddress().KL);
		}
	}

	/// <summary>
	/// Команда снятия неисправных датчиков с охраны
	/// </summary>
	internal class FaultOffCommand : CommandClass {
		StateStruct[] states;

		/// <summary>
		/// Конструктор
		/// </summary>
		public FaultOffCommand(byte KL, IModbusSerialMaster mb, StateStruct[] states,
				GUILog DoGUILog, GUIStates DoGUIStates)
			: base(
				KL,
				1,
				mb,
				DoGUILog,
				DoGUIStates) {
			this.states = states;
		}

		/// <summary>
		/// Подать команду
		/// </summary>
		public override void Execute() {
			try {
				var resp = mb.ReadHoldingRegisters(GetAddress().KL, 38 * 16 + 318, 16);
				DoGUILog.Invoke(GetAddress().KL, "Все неисправные снять с охраны", false);
				foreach(var s in states) {
					short mask;
					if((s.Address.addr / 8 & 1) != 0)
						mask = 0x0001;
					else
						mask = 0x0100;

					// Bits are only cleared, so sensors outside states are left as they were.
					resp[s.Address.addr / 16] = (ushort) (resp[s.Address.addr / 16] & ~(mask << s.Address.addr % 8));
				}
				mb.WriteMultipleRegisters(GetAddress().KL, 38 * 16 + 318, resp);

				DoGUIStates.Invoke(GetAddress().KL, states);
			}
			catch(Exception ex) {
				DoGUILog.Invoke(GetAddress().KL, MODBUS_ERROR, true);
			}
		}

		/// <summary>
		/// Перегрузка вывода ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return String.Format("Режим все выкл, КЛ {0}", GetAddress().KL);
		}
	}

	/// <summary>
	/// Команда запроса состояния реле
	/// </summary>
	internal class RequestRelayCommand : CommandClass {
		/// <summary>
		/// Конструктор
		/// </summary>
		public RequestRelayCommand(byte KL, IModbusSerialMaster mb,
				GUILog DoGUILog)
			: base(
				KL,
				0,
				mb,
				DoGUILog,
				null) { }

		/// <summary>
		/// Запрос состояния реле
		/// </summary>
		public override void Execute() {
			try {
				var resp = mb.ReadHoldingRegisters(GetAddress().KL, 38 * 16 + 358, 1);
				DoGUILog.Invoke(
						GetAddress().KL,
						((resp[0] & 1) != 0) ? "Пусковая полярность" : "Нормальная полярность",
						false);
			}
			catch(Exception ex) {
				DoGUILog.Invoke(GetAddress().KL, MODBUS_ERROR, true);
			}
		}

		/// <summary>
		/// Перегрузка вывода ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return String.Format("Реле, КЛ {0}", GetAddress().KL);
		}
	}

	/// <summary>
	/// Команда переключения полярности реле
	/// </summary>
	internal class RelayCommand : CommandClass {
		/// <summary>
		/// Конструктор
		/// </summary>
		public RelayCommand(byte KL, IModbusSerialMaster mb,
				GUILog DoGUILog)
			: base(
				KL,
				0,
				mb,
				DoGUILog,
				null) { }

		/// <summary>
		/// Подать команду
		/// </summary>
		public override void Execute() {
			try {
				var resp = mb.ReadHoldingRegisters(GetAddress().KL, 38 * 16 + 358, 1);
				// This is a read-modify-write that flips only bit 0. The log text is the inverse
				// of the old bit, meaning the polarity after the write.
				mb.WriteSingleRegister(GetAddress().KL, 38 * 16 + 358, (ushort) (resp[0] ^ 1));
				DoGUILog.Invoke(
						GetAddress().KL,
						((resp[0] & 1) != 0) ? "Нормальная полярность" : "Пусковая полярность",
						false);
			}
			catch(Exception ex) {
				DoGUILog.Invoke(GetAddress().KL, MODBUS_ERROR, true);
			}
		}

		/// <summary>
		/// Перегрузка вывода ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return String.Format("Установка реле, КЛ {0}", GetAddress().KL);
		}
	}

	/// <summary>
	/// Команда запроса состояния Auto
	/// </summary>
	internal class RequestAutoCommand : CommandClass {
		/// <summary>
		/// Конструктор
		/// </summary>
		public RequestAutoCommand(byte KL, IModbusSerialMaster mb,
				GUILog DoGUILog, GUIStates DoGUIStates)
			: base(
				KL,
				0,
				mb,
				DoGUILog,
				DoGUIStates) { }

		/// <summary>
		/// Запрос состояния Auto
		/// </summary>
		public override void Execute() {
			try {
				var resp = mb.ReadHoldingRegisters(GetAddress().KL, 38 * 16 + 356, 1);
				DoGUILog.Invoke(
						GetAddress().KL,
						((resp[0] & 1) != 0) ? "Автономный" : "Подчиненный",
						false);
			}
			catch(Exception ex) {
				DoGUILog.Invoke(GetAddress().KL, MODBUS_ERROR, true);
			}
		}

		/// <summary>
		/// Перегрузка вывода ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return String.Format("Auto, КЛ {0}", GetAddress().KL);
		}
	}

	/// <summary>
	/// Команда запроса вспомогательной информации
	/// </summary>
	internal class RequestAuxiliaryInfoCommand : CommandClass {
		/// <summary>
		/// Конструктор
		/// </summary>
		public RequestAuxiliaryInfoCommand(byte KL, IModbusSerialMaster mb,
				GUILog DoGUILog, GUIStates DoGUIStates)
			: base(
				KL,
				0,
				mb,
				DoGUILog,
				DoGUIStates) { }

		/// <summary>
		/// Запрос вспомогательной информации
		/// </summary>
		public override void Execute() {
			try {
				var resp = mb.ReadHoldingRegisters(GetAddress().KL, 38 * 16 + 356, 1);
				DoGUIStates.Invoke(GetAddress().KL, new StateStruct[] {
					new StateStruct(){
						// The high byte of the same register is shown as a state for the
						// controller's own address entry, whose addr is 0.
						Address = GetAddress(), State = (byte) ((resp[0] >> 8) & 0xff)
					}
				});

			}
			catch(Exception ex) {
				DoGUILog.Invoke(GetAddress().KL, MODBUS_ERROR, true);
			}
		}

		/// <summary>
		/// Перегрузка вывода ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return String.Format("Запрос вспомогательной информации, КЛ {0}", GetAddress().KL);
		}
	}

	/// <summary>
	/// Команда переключения режима Auto
	/// </summary>
	internal class ResetAutoCommand : CommandClass {
		/// <summary>
		/// Конструктор
		/// </summary>
		public ResetAutoCommand(byte KL, IModbusSerialMaster mb,
				GUILog DoGUILog)
			: base(
				KL,
				0,
				mb,
				DoGUILog,
				null) { }

		/// <summary>
		/// Подать команду
		/// </summary>
		public override void Execute() {
			try {
				var resp = mb.ReadHoldingRegisters(GetAddress().KL, 38 * 16 + 356, 1);
				// Only the low byte is written back with bit 0 flipped. The high byte, which
				// RequestAuxiliaryInfoCommand reports, is written as zero.
				mb.WriteSingleRegister(GetAddress().KL, 38 * 16 + 356, (ushort) ((resp[0] & 0xFF) ^ 1));
				DoGUILog.Invoke(
						GetAddress().KL,
						((resp[0] & 1) != 0) ? "Подчиненный" : "Автономный",
						false);
			}
			catch(Exception ex) {
				DoGUILog.Invoke(GetAddress().KL, MODBUS_ERROR, true);
			}
		}

		/// <summary>
		/// Перегрузка вывода ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return String.Format("Сброс Auto, КЛ {0}", GetAddress().KL);
		}
	}

	/// <summary>
	/// Команда на изменения адреса КЛ.
	/// </summary>
	internal class SetKLAddress : CommandClass {
		byte NewKL;
		/// <summary>
		/// Конструктор
		/// </summary>
		public SetKLAddress(byte KL, byte NewKL, IModbusSerialMaster mb,
				GUILog DoGUILog)
			: base(
				KL,
				0,
				mb,
				DoGUILog,
				null) {
			this.NewKL = NewKL;
		}

		/// <summary>
		/// Подать команду
		/// </summary>
		public override void Execute() {
			try {
				// After this write the controller answers at NewKL. Later commands built with the
				// old address will fail.
				mb.WriteSingleRegister(GetAddress().KL, 38 * 16 + 354, NewKL);
				DoGUILog.Invoke(GetAddress().KL, "Адрес КЛ изменен на " + NewKL, false);
			}
			catch(Exception ex) {
				DoGUILog.Invoke(GetAddress().KL, MODBUS_ERROR, true);
			}
		}

		/// <summary>
		/// Перегрузка вывода ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return String.Format("Установка адреса, КЛ {0}", GetAddress().KL);
		}
	}

	internal class KLInterrogation : CommandClass {
		protected GUIUpdateKLState DoGUIUpdateKLState;
		protected IList<int> deviceAddresses;

		public KLInterrogation(IEnumerable<int> deviceAddresses, IModbusSerialMaster mb,
				GUIUpdateKLState doGUIUpdateKLState) :
			base(0, 0, mb, null, null) {
			this.deviceAddresses = deviceAddresses.ToArray();
			this.DoGUIUpdateKLState = doGUIUpdateKLState;
		}

		public override void Execute() {
			foreach(var v in deviceAddresses) {
				try {
					// The read is only a presence probe and the value is ignored. Any exception
					// counts as "not present".
					mb.ReadHoldingRegisters((byte) v, 0x03C6, 1);
					DoGUIUpdateKLState.Invoke(v, KLState.ENABLED);
				}
				catch {
					DoGUIUpdateKLState.Invoke(v, KLState.DISABLED);
				}
			}
		}

		public override string ToString() {
			return String.Format("Опрос КЛ {0}", String.Join(",", deviceAddresses));
		}
	}
}
