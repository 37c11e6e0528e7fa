using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using KLController;
using Xunit;

namespace KL.Tests
{
	/// <summary>
	/// The serial cable (a socat pty pair) with the KL controller stand-in on its far end, answering
	/// units 1 and 2; the programs' end is ProgramEnd.
	/// </summary>
	public sealed class Cable : IDisposable
	{
		public readonly string ProgramEnd;
		public readonly Controller Controller;
		readonly Process socat;

		public Cable()
		{
			string folder = Path.Combine(Path.GetTempPath(), "kl-tests-" + Process.GetCurrentProcess().Id);
			Directory.CreateDirectory(folder);
			ProgramEnd = Path.Combine(folder, "program");
			string controllerEnd = Path.Combine(folder, "controller");
			socat = Process.Start(new ProcessStartInfo("socat",
				"pty,raw,echo=0,link=" + ProgramEnd + " pty,raw,echo=0,link=" + controllerEnd) { UseShellExecute = false });
			for (int wait = 0; !File.Exists(ProgramEnd) || !File.Exists(controllerEnd); wait++)
			{
				Assert.True(wait < 100, "socat made no pty pair");
				Thread.Sleep(50);
			}
			Controller = new Controller(controllerEnd);
			Controller.Units[1] = new ushort[65536];
			Controller.Units[2] = new ushort[65536];
			new Thread(Controller.Serve) { IsBackground = true }.Start();
		}

		/// <summary>Unit 1's registers, all cleared.</summary>
		public ushort[] ClearedUnit1()
		{
			Array.Clear(Controller.Units[1], 0, 65536);
			return Controller.Units[1];
		}

		public void Dispose()
		{
			socat.Kill();
		}
	}

	[CollectionDefinition("cable")]
	public class CableCollection : ICollectionFixture<Cable> { }
}
