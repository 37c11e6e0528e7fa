/*
 * Lets the user load a tab-separated sprinkler schedule and either write it to the КЛ or compare
 * it with the КЛ's memory, or read that memory back into a file in the same layout.
 * GetDataFromFile turns the file into 240 rows of 16 shorts: 15 packed pairs of byte cells plus a
 * checksum. ZonesClass does the exchange on the port and КЛ address chosen in the status strip
 * drop-downs, which are passed to it whenever they change. ZonesClass reports each exchange
 * through OneStep, which updates the status label and advances the progress bar.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;

namespace Zones
{
	public partial class Form1 : Form
	{
		private ZonesClass ZonesCommands;
		/// <summary>
		/// Row and column being parsed, kept in fields so the catch block can say where an invalid
		/// number was found.
		/// </summary>
		int StrNumError;
		int CommandNumError;
		StreamReader reader;

		#region Конструктор и деструктор
		public Form1()
		{
			InitializeComponent();
		}
		#endregion Конструктор и деструктор

		#region Подготовка к работе
		private void Form1_Load(object sender, EventArgs e)
		{
			ZonesCommands = new ZonesClass();

			#region Добавление доступных COM-портов в toolStripDropDownButtonCOM
			foreach (string s in SerialPort.GetPortNames())
			{
				toolStripDropDownButtonCOM.DropDownItems.Add(s);
			}

			if (toolStripDropDownButtonCOM.HasDropDownItems)
				toolStripDropDownButtonCOM.Text = toolStripDropDownButtonCOM.DropDownItems[0].Text;
			// With no ports found, the button keeps its designer text "COM", and that text is
			// passed on as the port name.
			ZonesCommands.SetCOMPort(toolStripDropDownButtonCOM.Text);
			#endregion Добавление доступных COM-портов в toolStripDropDownButtonCOM

			#region Добавление доступных адресов КЛ в КЛtoolStripDropDownButton
			// Offers addresses 1 through 14, then 247 as a separate entry.
			for (int n = 1; n < 15; n++)
			{
				KLtoolStripDropDownButton.DropDownItems.Add(n.ToString());
			}
			KLtoolStripDropDownButton.DropDownItems.Add("247");
			#endregion Добавление доступных адресов в КЛtoolStripDropDownButton
			ZonesCommands.SetStatusDelegate(OneStep);
		}

		/// <summary>
		/// Открывает диалоговое окно, позволяющее выбрать файл с расписанием 
		/// поливов, и заполняет массив согласно данным из файла.
		/// Формат файла следующий:
		/// Строка 0: заголовок с номерами команд
		/// Строки 1 - 240: координаты ороситыля (пришедшие из Excel)
		/// и команды с ячеек
		/// </summary>
		private short[][] GetDataFromFile() {
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.DefaultExt = "txt";
			openFileDialog1.Filter = "Текстовые файлы (*.txt)|*.txt";
			if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				labelFileName.Text = openFileDialog1.FileName;
				toolStripStatusLabelStatus.Text = "Чтение из файла";
				try
				{
					reader = new StreamReader(labelFileName.Text);
					short[][] commands = new short[ZonesClass.ADDRESS_LENGTH][];
					reader.ReadLine();	// заголовки
					for (int i = 0; i < ZonesClass.ADDRESS_LENGTH; i++)
					{
						short[] command = new short[ZonesClass.COMMANDS_LENGTH];
						if (!reader.EndOfStream)	// читаем остальные строки
						{
							// At most 33 fields are split; field 0 is the row label and fields
							// 1–30 are the cells read below.
							string[] StrArr = reader.ReadLine().Split(new char[] { '\t' },33);
							for (int j = 0; j < StrArr.Length; j++)
								if (StrArr[j].Contains(" "))
								{
									reader.Close();
									MessageBox.Show("Ошибка: ороситель № " + (i + 1) + ", команда № " + j + " содержит пробел! ");
									return null;
								}
							// Packs cells in pairs, high byte first: cells 3 and 7 give 0x0307
							// (775) in command[0]. An empty or missing cell becomes 0xFF, so two
							// blanks give 0xFFFF (-1).
							for (int k = 1; k < 31; k++)
							{	// читаем команды
								StrNumError = i + 1;
								CommandNumError = k;
								byte cell;
								// Only values 0–255 are accepted here; anything else throws
								// FormatException or OverflowException, which the catch reports
								// with the row and column.
								if ((k >= StrArr.Length) || (StrArr[k] == ""))
									cell = 0xFF;
								else
									cell = Convert.ToByte(StrArr[k]);
								command[(k - 1) / 2] += cell;
								if (k % 2 != 0)
									command[(k - 1) / 2] <<= 8;
							}
						}
						// The checksum goes in the last slot and is computed while that slot is
						// still 0. Rows past the end of the file stay all zeros, not 0xFF, and
						// still get a checksum.
						command[ZonesClass.COMMANDS_LENGTH - 1] = ZonesCommands.GetCRC(command);
						commands[i] = command;

					}//for
					reader.Close();
					return commands;
				}
				catch (Exception ex)
				{
					if (reader != null)
						reader.Close();
					if (ex is FormatException || ex is OverflowException)
						MessageBox.Show("Ошибка: ороситель № " + StrNumError + ", команда № " + CommandNumError + " — недопустимый символ!");
					else
						MessageBox.Show("Ошибка: " + ex.Message);
				}
				
								
			}
			toolStripStatusLabelStatus.Text = "Ошибка чтения из файла";
			return null;
		}

		#endregion Подготовка к работе

		private void buttonWrite_Click(object sender, EventArgs e)
		{
			short[][] commands = GetDataFromFile();
			if (commands != null)
			{
				// WriteZoneCommands reports twice per two-row transfer, once after writing and
				// once after reading back, so 120 transfers make 240 steps. Verify and save only
				// read, which makes 120 steps.
				progressBar1.Maximum = ZonesClass.ADDRESS_LENGTH;
				toolStripStatusLabelStatus.Text = "Запись информации";
				progressBar1.Value = 0;
				if (ZonesCommands.WriteZoneCommands(commands))
				{
					toolStripStatusLabelStatus.Text = "Запись завершена успешно";
				}
				else
				{
					toolStripStatusLabelStatus.Text = "Ошибка записи";
				}
			}
		}

		private void buttonVerify_Click(object sender, EventArgs e)
		{
			short[][] commands = GetDataFromFile();
			if (commands != null)
			{
				progressBar1.Maximum = ZonesClass.ADDRESS_LENGTH / 2;
				toolStripStatusLabelStatus.Text = "Проверка информации";
				progressBar1.Value = 0;
				if (ZonesCommands.VerifyZoneCommands(commands))
				{
					toolStripStatusLabelStatus.Text = "Проверка завершена успешно";
				}
				else
				{
					toolStripStatusLabelStatus.Text = "Ошибка проверки";
				}
			}
		}

		private void buttonRead_Click(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();
				saveFileDialog1.DefaultExt = "txt";
				saveFileDialog1.Filter = "Текстовые файлы (*.txt)|*.txt";
				if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					labelFileName.Text = saveFileDialog1.FileName;
					progressBar1.Maximum = ZonesClass.ADDRESS_LENGTH / 2;
					toolStripStatusLabelStatus.Text = "Сохранение информации";
					progressBar1.Value = 0;
					short[][] commands = ZonesCommands.ReadZoneCommands();
					if (commands != null)
					{
						toolStripStatusLabelStatus.Text = "Запись в файл";
						StreamWriter writer = new StreamWriter(labelFileName.Text);
						// The header has 32 numbered columns, though each row below writes only 30
						// cells.
						for (int i = 1; i <= 32; i++)
							writer.Write("\t{0:d}", i);
						writer.WriteLine();
						for (int j = 0; j < ZonesClass.ADDRESS_LENGTH; j++)
						{
							writer.Write("{0}", j + 1);
							// Stops before the checksum slot, so the saved file can be loaded
							// again by GetDataFromFile.
							for (int k = 0; k < ZonesClass.COMMANDS_LENGTH - 1; k++)
							{
								writer.Write("\t");
								// The shift keeps the sign, so the result is -1 only when the high
								// byte is 0xFF. Such cells, like low bytes of 0xFF, are left
								// blank, matching how the parser reads blanks.
								if (commands[j][k] >> 8 != -1)
									writer.Write("{0:d}", (byte)(commands[j][k] >> 8));
								writer.Write("\t");
								if (((byte)(commands[j][k])) != 0xFF)
									writer.Write("{0:d}", (byte)(commands[j][k]));
							}
							writer.WriteLine("\t\t");
						}
						writer.Close();
						toolStripStatusLabelStatus.Text = "Сохранение завершено успешно";
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Ошибка: " + ex.Message);
			}
		}
		
		#region Callbacks
		/// <summary>
		/// Called from ZonesClass after each exchange. A call from another thread is re-sent
		/// through Invoke so the controls change only on the UI thread.
		/// </summary>
		internal void OneStep(string status)
		{
			if (this.InvokeRequired)
			{
				StatusDelegate d = new StatusDelegate(OneStep);
				this.Invoke(d, status);
				return;
			}
			toolStripStatusLabelStatus.Text = status;
			progressBar1.PerformStep();
			// The exchange runs synchronously inside a button handler, so DoEvents lets the label
			// and bar repaint between steps.
			Application.DoEvents();
		}
		#endregion Callbacks

		#region Обработка событий toolStrip
		private void toolStripDropDownButtonCOM_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			toolStripDropDownButtonCOM.Text = e.ClickedItem.Text;
			ZonesCommands.SetCOMPort(toolStripDropDownButtonCOM.Text);
		}
		
		private void KLtoolStripDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			KLtoolStripDropDownButton.Text = "КЛ " + e.ClickedItem.Text;
			// The item text is a number from Form1_Load, so it always fits in a byte; 247
			// included.
			ZonesCommands.SetKLAddress(Convert.ToByte(e.ClickedItem.Text));
		}
		#endregion Обработка событий toolStrip
	}
}
