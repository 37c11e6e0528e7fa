using System;
using System.Windows.Forms;

namespace Zones
{
	/// <summary>
	/// Точка входа; главное окно работает в STA-потоке, как требует Windows Forms.
	/// </summary>
	static class Program
	{
		/// Главная точка входа для приложения.
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			Application.Run(new Form1());
		}
	}
}
