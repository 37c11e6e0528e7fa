using System.Collections.Generic;
using System.Linq;

using Modbus;

namespace TestKL {
	/// <summary>
	/// Состояние КЛ.
	/// </summary>
	public enum KLState : byte {
		ENABLED = 0,
		ERROR = 2,
		DISABLED = 255
	}

    public class KL {
		/// <summary>
		/// Состояние КЛ изменилось.
		/// </summary>
		/// <param name="deviceAddress">Адрес изменившей состояние КЛ.</param>
		/// <param name="state">Новое состояние КЛ.</param>
		public delegate void StateChangedHandler(byte deviceAddress, KLState state);
		/// <summary>
		/// Состояние КЛ изменилось.
		/// </summary>
		public event StateChangedHandler StateChanged;

		/// <summary>
		/// Флаг, показывающий посылаются ли запросы состояния обрабатываемых КЛ.
		/// </summary>
		/// <param name="deviceAddress">Адрес КЛ в сети.</param>
		/// <param name="value">Состояние цикла запросов.</param>
		public delegate void BooleanStateChangedHandler(byte deviceAddress, bool value);
		/// <summary>
		/// Флаг, показывающий посылаются ли запросы состояния обрабатываемых КЛ.
		/// </summary>
		public event BooleanStateChangedHandler PollStateChanged;
		/// <summary>
		/// Состояние выбора КЛ изменилось.
		/// </summary>
		public event BooleanStateChangedHandler SelectStateChanged;

		public delegate void SensorStateChangedHandler(int klAddress, int sensorAddress, byte state);
		public event SensorStateChangedHandler SensorStateChanged;

		/// <summary>
		/// Состояние КЛ.
		/// </summary>
		protected KLState state = KLState.DISABLED;
		/// <summary>
		/// Состояние КЛ.
		/// </summary>
		public KLState State {
			// Setting the same value fires nothing. Any real change clears the error counter
			// before StateChanged is raised.
			get { return state; }
			set {
				if(state != value) {
					state = value;
					NumberErrors = 0;
					switch(state) {
						// Going DISABLED wipes every sensor state to 0xff, "no data". Subscribers
						// receive a SensorStateChanged event for each sensor whose value actually
						// changes.
						case KLState.DISABLED:
							NumberErrors = 0;
							ResetSensorStates();
							break;
					}
					StateChanged?.Invoke(Address, state);
				}
			}
		}

		protected bool pollState = false;
		/// <summary>
		/// Посылаются ли запросы к данному КЛ.
		/// </summary>
		public bool PollState {
			get { return pollState; }
			set {
				if(pollState != value) {
					pollState = value;
					PollStateChanged?.Invoke(Address, pollState);
				}
			}
		}
		protected bool selectState = false;
		public bool SelectState {
			get { return selectState; }
			set {
				if(selectState != value) {
					selectState = value;
					SelectStateChanged?.Invoke(Address, selectState);
				}
			}
		}

		///<summary>
		/// Состояния датчиков
		///</summary>
		protected byte[] sensorStates;
		/// <summary>
		/// Состояния датчиков.
		/// </summary>
		public IEnumerable<byte> SensorStates { get { return sensorStates; } }

		///<summary>
		/// Адрес КЛ
		///</summary>
		public byte Address { get; protected set; }

		/// <summary>
		/// Количество последовательных ошибок.
		/// </summary>
		protected int numberError;
		/// <summary>
		/// Количество последовательных ошибок.
		/// </summary>
		public int NumberErrors {
			get { return numberError; }
			set {
				numberError = value;
				// The counter wraps to 0 when it reaches 50, so callers that count consecutive
				// failures see at most 49.
				if(numberError == 50)
					numberError = 0;
			}
		}

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="address">Адрес в сети.</param>
		public KL(byte address) {
			Address = address;
			// There is one slot for every possible byte address 0-255, all starting at 0xff, "no
			// data". Because of this, any byte sensor address indexes safely.
			this.sensorStates = Enumerable.Repeat((byte) 0xff, 256).ToArray();
		}

		/// <summary>
		/// Установить состояния датчиков
		/// </summary>
		/// <param name="states">Состяния для установки</param>
		public void SetSensorStates(StateStruct[] states) {
			// Sensor addresses here come from StateStruct.Address.addr. The controller part of the
			// address is ignored.
			foreach(var s in states)
				SetSensorState(s.Address.addr, s.State);
		}

		/// <summary>
		/// Установить состояния датчиков
		/// </summary>
		/// <param name="states">Состяния для установки</param>
		public void SetSensorStates(byte[] states) {
			// Index 0 is skipped, so states[0] is never applied. An array longer than 256 throws
			// once i reaches 256.
			for(int i = 1; i < states.Length; i++)
				SetSensorState(i, states[i]);
		}

		/// <summary>
		/// Получить состояние датчика
		/// </summary>
		/// <param name="address">Адрес датчика</param>
		/// <returns>Состояние датчика (0-норма;1-тревога;2-КЗ;3-Обрыв;4-На охране;255-нет данных)</returns>
		public byte GetSensorStates(byte address) {
			return sensorStates[address];
		}

		/// <summary>
		/// Сделать состояние датчиков неопределенным
		/// </summary>
		public void ResetSensorStates() {
			for(int i = 0; i < sensorStates.Length; i++)
				SetSensorState(i, 0xff);
		}

		private void SetSensorState(int sensorAddress, byte state) {
			// An event is raised only on an actual change, so repeated identical polls stay
			// silent.
			if(sensorStates[sensorAddress] != state) {
				sensorStates[sensorAddress] = state;
				SensorStateChanged?.Invoke(Address, sensorAddress, state);
			}
		}

		/// <summary>
		/// Возвращает строковое представление объекта.
		/// </summary>
		/// <returns>Строковое представление текущего объектав.</returns>
		public override string ToString() {
			return "КЛ " + Address;
		}
	}
}
