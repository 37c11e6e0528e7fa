using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Modbus.Device;

namespace TestKL
{
	// Вызовы окна, которые команды (ClientCommands.cs) делают из фонового потока.
	public delegate void GUILog(byte kl, string message, bool error);
	public delegate void GUIStates(byte kl, StateStruct[] states);
	public delegate void GUIUpdateAmperage(byte kl, byte amperage);
	public delegate void GUIUpdateKLState(int kl, KLState state);

	/// <summary>
	/// Главное окно: плитки КЛ, датчики выбранной КЛ, команды ей и журнал. Команды выполняются
	/// по одной в фоновом потоке; их вызовы окна передаются в поток интерфейса.
	/// </summary>
	public partial class MainWindow : Form
	{
		private static readonly string[] SensorStateNames = { "норма", "тревога", "КЗ", "обрыв", "на охране" };

		private readonly Dictionary<byte, KL> kls = new Dictionary<byte, KL>();
		private readonly Queue<CommandClass> commands = new Queue<CommandClass>();
		private SerialPort port;
		private IModbusSerialMaster mb;
		private Thread worker;
		private volatile bool working;
		private volatile bool polling;
		/// <summary>
		/// КЛ, которой подаются команды; null, пока ни одна не выбрана.
		/// </summary>
		private KL selected;

		#region Конструктор
		public MainWindow()
		{
			InitializeComponent();
			portComboBox.Items.AddRange(SerialPort.GetPortNames());
			if (portComboBox.Items.Count > 0)
				portComboBox.SelectedIndex = 0;

			// Адреса КЛ те же, что предлагает программа «Зоны КЛ»: 1–14 и 247.
			foreach (byte address in Enumerable.Range(1, 14).Concat(new[] { 247 }))
			{
				var kl = new KL(address);
				kl.SelectStateChanged += KL_SelectStateChanged;
				kl.SensorStateChanged += KL_SensorStateChanged;
				kls.Add(address, kl);
				klPanel.Controls.Add(new KLControl(kl));
			}
			for (int i = 0; i < 256; i++)
				sensorsListBox.Items.Add(SensorText(i, 0xff));
		}
		#endregion Конструктор

		#region Подключение и очередь команд
		private void connectButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Параметры линии те же, что у программы «Зоны КЛ».
				port = new SerialPort((string)portComboBox.SelectedItem, 19200, Parity.None, 8, StopBits.Two);
				port.ReadTimeout = 200;
				port.WriteTimeout = 200;
				port.Open();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Ошибка: " + ex.Message);
				return;
			}
			mb = ModbusSerialMaster.CreateRtu(port);
			connectButton.Enabled = false;
			portComboBox.Enabled = false;
			working = true;
			worker = new Thread(Work);
			worker.Start();
			Enqueue(new KLInterrogation(kls.Keys.Select(a => (int)a), mb, UpdateKLState));
		}

		/// <summary>
		/// Ставит команду в очередь; до подключения команда отбрасывается.
		/// </summary>
		private void Enqueue(CommandClass command)
		{
			if (mb == null)
				return;
			lock (commands)
				commands.Enqueue(command);
		}

		/// <summary>
		/// Ставит в очередь команду выбранной КЛ; без выбранной КЛ ничего не делает.
		/// </summary>
		private void Send(Func<byte, CommandClass> command)
		{
			if (selected != null)
				Enqueue(command(selected.Address));
		}

		/// <summary>
		/// Фоновый поток: выполняет команды очереди по одной, а при пустой очереди и включённом
		/// опросе опрашивает КЛ, отмеченные флажками.
		/// </summary>
		private void Work()
		{
			while (working)
			{
				CommandClass command = null;
				lock (commands)
					if (commands.Count > 0)
						command = commands.Dequeue();
				if (command == null && polling)
				{
					byte[] polled = kls.Values.Where(kl => kl.PollState).Select(kl => kl.Address).ToArray();
					if (polled.Length > 0)
						command = new CheckAllCommand(polled, mb, Log, States, UpdateAmperage, UpdateKLState);
				}
				if (command == null)
				{
					Thread.Sleep(50);
					continue;
				}
				BeginInvoke((Action)(() => commandStatusLabel.Text = command.ToString()));
				command.Execute();
			}
		}

		private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
		{
			working = false;
			if (worker != null)
			{
				worker.Join();
				port.Close();
			}
		}
		#endregion Подключение и очередь команд

		#region Callbacks
		private void UpdateKLState(int kl, KLState state)
		{
			BeginInvoke((Action)(() => kls[(byte)kl].State = state));
		}

		private void States(byte kl, StateStruct[] states)
		{
			BeginInvoke((Action)(() => kls[kl].SetSensorStates(states)));
		}

		private void UpdateAmperage(byte kl, byte amperage)
		{
			BeginInvoke((Action)(() =>
			{
				if (selected != null && selected.Address == kl)
					amperageLabel.Text = "Ток: " + amperage;
			}));
		}

		private void Log(byte kl, string message, bool error)
		{
			BeginInvoke((Action)(() =>
				logListBox.TopIndex = logListBox.Items.Add((error ? "(!) " : "") + "КЛ " + kl + ": " + message)));
		}
		#endregion Callbacks

		#region Выбор КЛ и её датчики
		private void KL_SelectStateChanged(byte address, bool value)
		{
			if (!value)
				return;
			// Выбрана может быть одна КЛ, и выбранная КЛ опрашивается всегда.
			foreach (KL kl in kls.Values.Where(kl => kl.Address != address))
				kl.SelectState = false;
			selected = kls[address];
			selected.PollState = true;
			amperageLabel.Text = "Ток:";
			for (int i = 0; i < 256; i++)
				sensorsListBox.Items[i] = SensorText(i, selected.GetSensorStates((byte)i));
			Enqueue(new SyncCommand(address, 0, mb, Log, States));
		}

		private void KL_SensorStateChanged(int klAddress, int sensorAddress, byte state)
		{
			if (selected != null && selected.Address == klAddress)
				sensorsListBox.Items[sensorAddress] = SensorText(sensorAddress, state);
		}

		/// <summary>
		/// Строка списка датчиков; запись 0 — сама КЛ, туда приходит вспомогательная информация.
		/// </summary>
		private static string SensorText(int address, byte state)
		{
			if (state < SensorStateNames.Length)
				return address + ": " + SensorStateNames[state];
			return address + ": " + (state == 0xff ? "нет данных" : state.ToString());
		}
		#endregion Выбор КЛ и её датчики

		#region Команды выбранной КЛ
		private void pollCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			polling = pollCheckBox.Checked;
		}

		private void commandButton_Click(object sender, EventArgs e)
		{
			Send(kl => new CommandCommand(kl, (byte)sensorNumericUpDown.Value, mb, Log, States));
		}

		private void regimeButton_Click(object sender, EventArgs e)
		{
			Send(kl => new RegimeCommand(kl, (byte)sensorNumericUpDown.Value, mb, Log, States));
		}

		private void allOnButton_Click(object sender, EventArgs e)
		{
			Send(kl => new RegimeAllCommand(kl, true, mb, Log, States));
		}

		private void allOffButton_Click(object sender, EventArgs e)
		{
			Send(kl => new RegimeAllCommand(kl, false, mb, Log, States));
		}

		private void faultOffButton_Click(object sender, EventArgs e)
		{
			// Неисправны датчики в состоянии КЗ (2) или обрыв (3); им передаётся состояние 0,
			// «с охраны». Запись 0 — сама КЛ, а не датчик.
			Send(kl => new FaultOffCommand(kl, mb, selected.SensorStates
				.Select((state, sensor) => new StateStruct { Address = new AddressStruct { KL = kl, addr = (byte)sensor }, State = state })
				.Where(s => s.Address.addr != 0 && (s.State == 2 || s.State == 3))
				.Select(s => new StateStruct { Address = s.Address, State = 0 })
				.ToArray(), Log, States));
		}

		private void relayStateButton_Click(object sender, EventArgs e)
		{
			Send(kl => new RequestRelayCommand(kl, mb, Log));
		}

		private void relayButton_Click(object sender, EventArgs e)
		{
			Send(kl => new RelayCommand(kl, mb, Log));
		}

		private void autoStateButton_Click(object sender, EventArgs e)
		{
			Send(kl => new RequestAutoCommand(kl, mb, Log, States));
		}

		private void autoButton_Click(object sender, EventArgs e)
		{
			Send(kl => new ResetAutoCommand(kl, mb, Log));
		}

		private void infoButton_Click(object sender, EventArgs e)
		{
			Send(kl => new RequestAuxiliaryInfoCommand(kl, mb, Log, States));
		}

		private void addressButton_Click(object sender, EventArgs e)
		{
			Send(kl => new SetKLAddress(kl, (byte)addressNumericUpDown.Value, mb, Log));
		}
		#endregion Команды выбранной КЛ
	}
}
