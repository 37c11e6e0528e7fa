using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using Modbus.Device;
using TestKL;
using Xunit;

namespace KL.Tests
{
	/// <summary>
	/// TestKL's commands with the RTU master on the cable, as MainWindow joins them: what reached
	/// the controller's registers of unit 1 and what the window's delegates received.
	/// </summary>
	[Collection("cable")]
	public class CommandTests : IDisposable
	{
		readonly SerialPort port;
		readonly IModbusSerialMaster mb;
		readonly ushort[] registers;
		readonly List<string> log = new List<string>();
		readonly List<StateStruct> states = new List<StateStruct>();
		readonly List<(int, KLState)> klStates = new List<(int, KLState)>();
		readonly List<byte> amperages = new List<byte>();

		public CommandTests(Cable cable)
		{
			registers = cable.ClearedUnit1();
			// The short ReadTimeout makes polls of unit 9, which Cable does not set up, fail after
			// 200 ms rather than stalling the test.
			port = new SerialPort(cable.ProgramEnd, 19200, Parity.None, 8, StopBits.Two) { ReadTimeout = 200 };
			port.Open();
			mb = ModbusSerialMaster.CreateRtu(port);
		}

		public void Dispose()
		{
			port.Close();
		}

		/// <summary>
		/// Keeps only the text, prefixed "! " when it is an error so assertions can tell error
		/// lines from plain ones; this and the other recorders ignore the KL argument.
		/// </summary>
		void Log(byte kl, string message, bool error)
		{
			log.Add((error ? "! " : "") + message);
		}

		void States(byte kl, StateStruct[] received)
		{
			states.AddRange(received);
		}

		void UpdateKLState(int kl, KLState state)
		{
			klStates.Add((kl, state));
		}

		void UpdateAmperage(byte kl, byte amperage)
		{
			amperages.Add(amperage);
		}

		void Check(byte kl)
		{
			new CheckCommand(kl, kl, mb, Log, States, UpdateAmperage, UpdateKLState).Execute();
		}

		static StateStruct State(byte sensor, byte state)
		{
			return new StateStruct { Address = new AddressStruct { KL = 1, addr = sensor }, State = state };
		}

		void ArmAll()
		{
			// Sets all 16 words from 926, 256 sensor bits, so the Regime and FaultOff tests can
			// see which single bit their command cleared.
			for (int i = 926; i < 942; i++)
				registers[i] = 0xFFFF;
		}

		[Fact]
		public void CheckReadsEventsAsSensorStates()
		{
			// Event words read as sensor in the high byte and state in the low byte: 0x0C03 gives
			// sensor 12, state 3. The low byte of 958 equals the number of event words, 2 here and
			// 1 in the next test.
			registers[958] = 0x0402;
			registers[0] = 0x0C03;
			registers[1] = 0x0D01;

			Check(1);

			Assert.Equal(new[] { State(12, 3), State(13, 1) }, states);
			Assert.Equal(new[] { (1, KLState.ENABLED) }, klStates);
			Assert.Empty(amperages);
		}

		[Fact]
		public void CheckKeepsLineFaultAndShortCircuitAsErrorWhenEventsAreRead()
		{
			registers[958] = 0x0701;
			registers[0] = 0x0504;

			Check(1);

			Assert.Equal(new[] { "! Неисправность линии", "! КЗ линии" }, log);
			Assert.Equal(KLState.ERROR, klStates.Last().Item2);
			Assert.Equal(new[] { State(5, 4) }, states);
		}

		[Fact]
		public void CheckWithoutEventsReportsCurrent()
		{
			// With a high byte of 0, the low byte 0x37 is expected back as the amperage.
			registers[958] = 0x0037;

			Check(1);

			Assert.Equal(new byte[] { 0x37 }, amperages);
			Assert.Equal(new[] { (1, KLState.ENABLED) }, klStates);
		}

		[Fact]
		public void CheckWithoutReplyDisablesKL()
		{
			Check(9);

			Assert.Equal(new[] { (9, KLState.DISABLED) }, klStates);
			Assert.Equal(new[] { "! Ошибка связи" }, log);
		}

		[Fact]
		public void CheckAllPollsEachKL()
		{
			registers[958] = 0x0012;

			new CheckAllCommand(new byte[] { 1, 9 }, mb, Log, States, UpdateAmperage, UpdateKLState).Execute();

			Assert.Equal(new[] { (1, KLState.ENABLED), (9, KLState.DISABLED) }, klStates);
			Assert.Equal(new byte[] { 0x12 }, amperages);
		}

		[Fact]
		public void InterrogationFindsPresentAndSilentKLs()
		{
			new KLInterrogation(new[] { 1, 9 }, mb, UpdateKLState).Execute();

			Assert.Equal(new[] { (1, KLState.ENABLED), (9, KLState.DISABLED) }, klStates);
		}

		[Fact]
		public void SyncReadsFourSensorStatesARegister()
		{
			// The expected 3, 4, 1, 2 is 0x4321 read high byte first, with the low nibble before
			// the high nibble in each byte.
			registers[767] = 0x4321;

			new SyncCommand(1, 0, mb, Log, States).Execute();

			Assert.Equal(Enumerable.Range(1, 255), states.Select(s => (int)s.Address.addr));
			Assert.Equal(new byte[] { 3, 4, 1, 2 }, states.Skip(3).Take(4).Select(s => s.State));
		}

		[Fact]
		public void CommandTogglesTheSensorsBit()
		{
			new CommandCommand(1, 37, mb, Log, States).Execute();

			// The expected words follow one rule: word base + n / 16, with bit n % 16 counted
			// after swapping the word's bytes. For sensor 37 that is 0x0380 + 2, and bit 5 lands
			// in the high byte as 0x2000.
			Assert.Equal(0x2000, registers[0x0382]);
			Assert.Equal(new[] { "[37 ] Подать команду" }, log);
		}

		[Fact]
		public void RegimeTogglesTheArmingBitThatRegimeAllSets()
		{
			ArmAll();

			new RegimeCommand(1, 200, mb, Log, States).Execute();

			// By the same rule, sensor 200 is word 926 + 12 = 938, bit 8, which is the low byte's
			// bit 0, so 0xFFFF becomes 0xFFFE.
			Assert.Equal(0xFFFE, registers[938]);
			Assert.Equal(0, registers[950]);
			Assert.Equal(new[] { "[200 ] С охраны" }, log);
			Assert.Equal(new[] { State(200, 0) }, states);
		}

		[Fact]
		public void RegimeAllArmsEverySensorThenConfirms()
		{
			new RegimeAllCommand(1, true, mb, Log, States).Execute();

			Assert.All(registers.Skip(926).Take(16), r => Assert.Equal(0xFFFF, r));
			Assert.Equal(1, registers[978]);
			Assert.Equal(new[] { "Всё На охрану" }, log);
		}

		[Fact]
		public void FaultOffDisarmsOnlyTheGivenSensors()
		{
			ArmAll();
			var faulty = new[] { State(17, 0) };

			new FaultOffCommand(1, mb, faulty, Log, States).Execute();

			// Sensor 17 is word 927, bit 1, which lands in the high byte as 0x0200, giving 0xFDFF.
			Assert.Equal(0xFDFF, registers[927]);
			Assert.Equal(15, registers.Skip(926).Take(16).Count(r => r == 0xFFFF));
			Assert.Equal(faulty, states);
		}

		[Fact]
		public void RequestRelayReportsPolarity()
		{
			registers[966] = 1;

			new RequestRelayCommand(1, mb, Log).Execute();

			Assert.Equal(new[] { "Пусковая полярность" }, log);
		}

		[Fact]
		public void RelaySwitchesPolarity()
		{
			registers[966] = 1;

			new RelayCommand(1, mb, Log).Execute();

			Assert.Equal(0, registers[966]);
			Assert.Equal(new[] { "Нормальная полярность" }, log);
		}

		[Fact]
		public void RequestAutoReportsMode()
		{
			registers[964] = 1;

			new RequestAutoCommand(1, mb, Log, States).Execute();

			Assert.Equal(new[] { "Автономный" }, log);
		}

		[Fact]
		public void ResetAutoSwitchesModeAndClearsAuxiliaryInfo()
		{
			// Register 964 holds the mode in its low byte and auxiliary info in its high byte, so
			// ending at 1 means the high byte 0x2A was cleared.
			registers[964] = 0x2A00;

			new ResetAutoCommand(1, mb, Log).Execute();

			Assert.Equal(1, registers[964]);
			Assert.Equal(new[] { "Автономный" }, log);
		}

		[Fact]
		public void AuxiliaryInfoLandsOnTheKLsOwnEntry()
		{
			// From 0x2A01 the high byte 0x2A is expected as the state of address 0.
			registers[964] = 0x2A01;

			new RequestAuxiliaryInfoCommand(1, mb, Log, States).Execute();

			Assert.Equal(new[] { State(0, 0x2A) }, states);
		}

		[Fact]
		public void SetKLAddressWritesTheNewAddress()
		{
			new SetKLAddress(1, 5, mb, Log).Execute();

			Assert.Equal(5, registers[962]);
			Assert.Equal(new[] { "Адрес КЛ изменен на 5" }, log);
		}
	}
}
