// Stand-in (stubs/) for the Modbus master library that TestKL names (Modbus.Device), which no
// registry here serves: a Modbus RTU master on a System.IO.Ports.SerialPort with the three calls
// that TestKL's commands make.
using System.IO;
using System.IO.Ports;

namespace Modbus.Device
{
	public interface IModbusSerialMaster
	{
		ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
		void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data);
		void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value);
	}

	public class ModbusSerialMaster : IModbusSerialMaster
	{
		readonly SerialPort port;

		ModbusSerialMaster(SerialPort port)
		{
			this.port = port;
		}

		/// <summary>An RTU master on an open port; replies are awaited for the port's ReadTimeout.</summary>
		public static ModbusSerialMaster CreateRtu(SerialPort port)
		{
			return new ModbusSerialMaster(port);
		}

		public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
		{
			byte[] reply = Transact(slaveAddress, 3, (byte)(startAddress >> 8), (byte)startAddress,
				(byte)(numberOfPoints >> 8), (byte)numberOfPoints);
			ushort[] registers = new ushort[numberOfPoints];
			for (int i = 0; i < numberOfPoints; i++)
				registers[i] = (ushort)(reply[3 + i * 2] << 8 | reply[4 + i * 2]);
			return registers;
		}

		public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
		{
			Transact(slaveAddress, 6, (byte)(registerAddress >> 8), (byte)registerAddress, (byte)(value >> 8), (byte)value);
		}

		public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
		{
			byte[] request = new byte[7 + data.Length * 2];
			request[0] = slaveAddress;
			request[1] = 16;
			request[2] = (byte)(startAddress >> 8);
			request[3] = (byte)startAddress;
			request[4] = (byte)(data.Length >> 8);
			request[5] = (byte)data.Length;
			request[6] = (byte)(data.Length * 2);
			for (int i = 0; i < data.Length; i++)
			{
				request[7 + i * 2] = (byte)(data[i] >> 8);
				request[8 + i * 2] = (byte)data[i];
			}
			Transact(request);
		}

		/// <summary>
		/// Sends the request with its CRC and returns the checked reply. Throws the port's
		/// TimeoutException when no reply comes, and IOException for a bad CRC, a reply to another
		/// request or an exception reply.
		/// </summary>
		byte[] Transact(params byte[] request)
		{
			port.DiscardInBuffer();
			byte[] frame = Rtu.Frame(request);
			port.Write(frame, 0, frame.Length);

			byte[] reply = Rtu.Read(port, new byte[0], 2);
			if ((reply[1] & 0x80) != 0)
				reply = Rtu.Read(port, reply, 3);
			else if (reply[1] == 3)
			{
				reply = Rtu.Read(port, reply, 1);
				reply = Rtu.Read(port, reply, reply[2] + 2);
			}
			else
				reply = Rtu.Read(port, reply, 6);

			if (!Rtu.Check(reply))
				throw new IOException("Modbus reply with a bad CRC");
			if (reply[0] != request[0] || (reply[1] & 0x7F) != request[1])
				throw new IOException("Modbus reply to another request");
			if ((reply[1] & 0x80) != 0)
				throw new IOException(string.Format("Modbus exception reply: function {0}, exception code {1}", request[1], reply[2]));
			return reply;
		}
	}
}
