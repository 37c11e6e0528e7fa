// Stand-in (stubs/) for ModbusClassLibrary, the Modbus library that Zones names, which no registry
// here serves: class modbus with what ZonesClass calls, handing each exchange on to the RTU master
// of Modbus.Device. Every call leaves its success or the reason of its failure in modbusStatus.
using System;
using System.IO.Ports;
using System.Linq;
using Modbus;
using Modbus.Device;

namespace ModbusClassLibrary
{
	public class modbus
	{
		public string modbusStatus;

		SerialPort port;
		IModbusSerialMaster master;

		public bool Open(string portName, int baudRate, int databits, Parity parity, StopBits stopBits)
		{
			try
			{
				port = new SerialPort(portName, baudRate, parity, databits, stopBits) { ReadTimeout = 1000, WriteTimeout = 1000 };
				port.Open();
				master = ModbusSerialMaster.CreateRtu(port);
				modbusStatus = portName + " открыт";
				return true;
			}
			catch (Exception ex)
			{
				modbusStatus = "Ошибка открытия " + portName + ": " + ex.Message;
				return false;
			}
		}

		public void Close()
		{
			port.Close();
			modbusStatus = port.PortName + " закрыт";
		}

		/// <summary>Reads holding registers from start on into values.</summary>
		public bool SendFc3(byte address, ushort start, ushort registers, ref short[] values)
		{
			short[] read = values;
			return Send("Чтение выполнено", () => master.ReadHoldingRegisters(address, start, registers)
				.Select(v => (short)v).ToArray().CopyTo(read, 0));
		}

		/// <summary>Writes the first registers of values to the registers from start.</summary>
		public bool SendFc16(byte address, ushort start, ushort registers, short[] values)
		{
			return Send("Запись выполнена", () => master.WriteMultipleRegisters(address, start,
				values.Take(registers).Select(v => (ushort)v).ToArray()));
		}

		/// <summary>CRC-16 of the whole message, low byte in crc[0].</summary>
		public void GetCRC(byte[] message, ref byte[] crc)
		{
			ushort value = Rtu.Crc(message, message.Length);
			crc[0] = (byte)value;
			crc[1] = (byte)(value >> 8);
		}

		bool Send(string done, Action exchange)
		{
			try
			{
				exchange();
				modbusStatus = done;
				return true;
			}
			catch (Exception ex)
			{
				modbusStatus = "Ошибка обмена: " + ex.Message;
				return false;
			}
		}
	}
}
