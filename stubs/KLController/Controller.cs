// Stand-in (stubs/) for the KL controller, a device that is not rebuilt: it answers Modbus RTU
// requests FC3, FC6 and FC16 on a serial port for the unit addresses it is given, each with its own
// plain memory of 65536 holding registers, and prints each request that it served. Units it was
// not given stay silent.
//
// usage: KLController PORT UNIT[:REGISTER=VALUE[,REGISTER=VALUE...]]...
//   e.g. KLController /tmp/kl-controller 1:958=0x0403,0=0x0C03 2 247
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using Modbus;

namespace KLController
{
	public class Controller
	{
		/// <summary>Holding registers by unit address.</summary>
		public readonly Dictionary<byte, ushort[]> Units = new Dictionary<byte, ushort[]>();

		readonly SerialPort port;

		public Controller(string portName)
		{
			port = new SerialPort(portName, 19200, Parity.None, 8, StopBits.Two);
			port.Open();
		}

		/// <summary>Answers requests until the port fails.</summary>
		public void Serve()
		{
			while (true)
			{
				byte[] request = Rtu.Read(port, new byte[0], 2);
				if (request[1] == 3 || request[1] == 6)
					request = Rtu.Read(port, request, 6);
				else if (request[1] == 16)
				{
					request = Rtu.Read(port, request, 5);
					request = Rtu.Read(port, request, request[6] + 2);
				}
				ushort[] memory;
				if (request.Length < 8 || !Rtu.Check(request) || !Units.TryGetValue(request[0], out memory))
				{
					port.DiscardInBuffer();
					continue;
				}
				byte[] reply = Rtu.Frame(Answer(request, memory));
				port.Write(reply, 0, reply.Length);
				Console.WriteLine("КЛ {0}: FC{1}, регистр {2}, {3}", request[0], request[1],
					request[2] << 8 | request[3], request[4] << 8 | request[5]);
			}
		}

		static byte[] Answer(byte[] request, ushort[] memory)
		{
			int start = request[2] << 8 | request[3];
			int count = request[1] == 6 ? 1 : request[4] << 8 | request[5];
			if (start + count > memory.Length)
				return new byte[] { request[0], (byte)(request[1] | 0x80), 2 };
			if (request[1] == 3)
			{
				byte[] reply = new byte[3 + count * 2];
				reply[0] = request[0];
				reply[1] = 3;
				reply[2] = (byte)(count * 2);
				for (int i = 0; i < count; i++)
				{
					reply[3 + i * 2] = (byte)(memory[start + i] >> 8);
					reply[4 + i * 2] = (byte)memory[start + i];
				}
				return reply;
			}
			// FC6 carries its value where FC16 carries its count; FC16's values follow the byte count.
			int data = request[1] == 6 ? 4 : 7;
			for (int i = 0; i < count; i++)
				memory[start + i] = (ushort)(request[data + i * 2] << 8 | request[data + 1 + i * 2]);
			return request.Take(6).ToArray();
		}

		static void Main(string[] args)
		{
			var controller = new Controller(args[0]);
			foreach (string unit in args.Skip(1))
			{
				string[] parts = unit.Split(':');
				var memory = new ushort[65536];
				if (parts.Length > 1)
					foreach (string preset in parts[1].Split(','))
					{
						string[] pair = preset.Split('=');
						memory[Number(pair[0])] = (ushort)Number(pair[1]);
					}
				controller.Units[(byte)Number(parts[0])] = memory;
			}
			controller.Serve();
		}

		static int Number(string text)
		{
			return text.StartsWith("0x") ? Convert.ToInt32(text.Substring(2), 16) : int.Parse(text);
		}
	}
}
