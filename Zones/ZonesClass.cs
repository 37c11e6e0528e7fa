using System;
using System.Collections.Generic;
using ModbusClassLibrary;

namespace Zones
{
	/// <summary>
	/// Reads and writes the schedule of 240 sprinklers in controller memory over Modbus on a serial
	/// port.
	/// </summary>
	class ZonesClass
	{
		/// <summary>
		/// Words per sprinkler: 15 packed command words, then the CRC word. Two sprinklers (32
		/// words) go in each transfer.
		/// </summary>
		internal const int COMMANDS_LENGTH = 16;
		internal const int ADDRESS_LENGTH = 240;

		/// <summary>
		/// Начальный адрес (в десятичном представлении) в памяти КЛ, 
		/// куда записываются команды поливов по зонам.
		/// </summary> 
		private const int ZONES_DATA_START = 1024;

		/// <summary>
		/// Количество адресов (в десятичном представлении) в памяти КЛ,
		/// куда за одну передачу записываются команды поливов по зонам.
		/// </summary>
		private const int ZONES_DATA_LENGTH_ONCE = 32;

		#region Данные МВ-подключения
		/// <summary>
		/// COM-порт, на котором доступна КЛ.
		/// </summary>
		private string port;
		/// <summary>
		/// Библиотека функций MODBUS-обмена.
		/// </summary>
		private modbus mb;
		#endregion Данные МВ-подключения

		#region Callbacks
		StatusDelegate ChangeStatus;

		internal void SetStatusDelegate(StatusDelegate d)
		{
			ChangeStatus = d;
		}

		private void OnChangeStatus(string s)
		{
			if (ChangeStatus != null)
			{
				ChangeStatus(s);
			}
		}
		#endregion Callbacks

		/// <summary>
		/// Адрес КЛ на шине MODBUS.
		/// </summary>
		private byte KLAddress = 1;

		#region Конструктор и деструктор
		internal ZonesClass()
		{
			mb = new modbus();
		}

		~ZonesClass() { }
		#endregion Конструктор и деструктор

		#region Методы работы с COM-портом

		/// <summary>
		/// Устанавливает номер COM-порта, на котором ищется КЛ.
		/// </summary>
		/// <param name="port">Номер порта.</param>
		internal void SetCOMPort(string port)
		{
			this.port = port;
		}

		#endregion Методы работы с COM-портом

		internal void SetKLAddress(byte address)
		{
			KLAddress = address;
		}

		/// <summary>
		/// Конвертирует массив short в массив byte.
		/// </summary>
		/// <param name="data">Конвертируемый массив.</param>
		private byte[] ConvertToByteArray(short[] data)
		{
			// Words are split high byte first: 0x0507 becomes 05, 07.
			byte[] returned = new byte[data.Length * 2];

			int i = 0;
			foreach (short datum in data)
			{
				returned[i++] = (byte)(datum >> 8);
				returned[i++] = (byte)datum;
			}
			return returned;
		}

		/// <summary>
		/// Возвращает контрольную сумму массива.
		/// </summary>
		/// <param name="arr">Входной массив.</param>
		/// <returns>Возвращает контрольную сумму.</returns>
		internal short GetCRC(short[] arr)
		{
			byte[] crc = new byte[2];
			mb.GetCRC(ConvertToByteArray(arr), ref crc);
			// crc[0] becomes the high byte of the result.
			return (short)((crc[0] << 8) + crc[1]);
		}

		/// <summary>
		/// Записывает в КЛ информацию об автоматических поливах.
		/// </summary>
		/// <param name="commands">Массив с информацией.</param>
		/// <returns>TRUE - данные успешно записаны в КЛ</returns>
		internal bool WriteZoneCommands(short[][] commands)
		{
			// The port is opened for each operation at 19200 baud, 8 data bits, no parity and two
			// stop bits, and closed on every return path.
			if (mb.Open(port, 19200, 8, System.IO.Ports.Parity.None, System.IO.Ports.StopBits.Two))
			{
				// Пишем в КЛ
				short[] data = new short[ZONES_DATA_LENGTH_ONCE];
				// There are 120 transfers of two sprinklers each. The start register grows by 32
				// per transfer, so sprinklers 5 and 6 go to 1088. Reading uses the same
				// addressing, so change both together.
				for (int i = 0; i < ADDRESS_LENGTH / 2; i++)
				{
					commands[i * 2].CopyTo(data, 0);
					commands[i * 2 + 1].CopyTo(data, COMMANDS_LENGTH);
					if (!mb.SendFc16(KLAddress, (ushort)(ZONES_DATA_START + i * ZONES_DATA_LENGTH_ONCE), ZONES_DATA_LENGTH_ONCE, data))
					{
						OnChangeStatus(mb.modbusStatus);
						mb.Close();
						return false;
					}
					OnChangeStatus(mb.modbusStatus);

					short[] readData = new short[ZONES_DATA_LENGTH_ONCE];
					// Each block is read back at once and compared word by word. The first
					// mismatch stops the write, and blocks written before it stay in the
					// controller.
					if (!mb.SendFc3(KLAddress, (ushort)(ZONES_DATA_START + i * ZONES_DATA_LENGTH_ONCE), ZONES_DATA_LENGTH_ONCE, ref readData))
					{
						OnChangeStatus(mb.modbusStatus);
						mb.Close();
						return false;
					}
					OnChangeStatus(mb.modbusStatus);
					for (int j = 0; j < ZONES_DATA_LENGTH_ONCE; j++)
					{
						if (data[j] != readData[j])
						{
							OnChangeStatus("Ошибка проверки");
							mb.Close();
							return false;
						}
					}
				}

				mb.Close();
			}
			else
			{
				OnChangeStatus(mb.modbusStatus);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Читает массив команд поливов из КЛ.
		/// </summary>
		/// <returns>Двумерный массив команд: первое измерение — номер
		/// оросителя [0 … 239], второе измерение — команды оросителя;
		/// null при ошибке обмена.</returns>
		internal short[][] ReadZoneCommands()
		{
			short[][] returned = new short[ADDRESS_LENGTH][];
			if (mb.Open(port, 19200, 8, System.IO.Ports.Parity.None, System.IO.Ports.StopBits.Two))
			{
				short[] commands;

				// Читаем из КЛ
				commands = new short[ZONES_DATA_LENGTH_ONCE];
				for (int i = 0; i < ADDRESS_LENGTH / 2; i++)
				{
					// Any failed read discards what was already read and returns null.
					if (!mb.SendFc3(KLAddress, (ushort)(ZONES_DATA_START + i * ZONES_DATA_LENGTH_ONCE), ZONES_DATA_LENGTH_ONCE, ref commands))
					{
						OnChangeStatus(mb.modbusStatus);
						mb.Close();
						return null;
					}
					OnChangeStatus(mb.modbusStatus);

					// Преобразуем массив commands в двумерный массив.
					// Записываем первую команду
					short[] first = new short[COMMANDS_LENGTH];
					Array.Copy(commands, first, COMMANDS_LENGTH);
					returned[i * 2] = first;
					// Записываем вторую команду
					short[] second = new short[COMMANDS_LENGTH];
					Array.ConstrainedCopy(commands, COMMANDS_LENGTH, second, 0, COMMANDS_LENGTH);
					returned[i * 2 + 1] = second;

				}
				mb.Close();
				return returned;
			}
			OnChangeStatus(mb.modbusStatus);
			return null;
		}

		/// <summary>
		/// Проверяет, правильно ли записаны команды в КЛ.
		/// </summary>
		/// <param name="commands">Команды, с которыми сверяется содержимое КЛ.</param>
		/// <returns>TRUE - команды в КЛ совпадают с переданными</returns>
		internal bool VerifyZoneCommands(short[][] commands)
		{
			// Reads the whole controller table first, then compares every word including the CRC
			// word. A failed read or a different length returns false.
			short[][] kl = ReadZoneCommands();
			if ((commands != null) && (kl != null))
			{
				if (commands.Length == kl.Length)
				{
					for (int i = 0; i < ADDRESS_LENGTH; i++)
					{
						for (int j = 0; j < COMMANDS_LENGTH; j++)
						{
							if (commands[i][j] != kl[i][j])
							{
								return false;
							}
						}
					}
					return true;
				}
			}
			return false;
		}
	}
}
