/*
 * Starts the desktop app: turns on visual styles, sets the default text rendering, then runs the
 * main window's message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace TestKL
{
    static class MainProgram
    {
        /// Главная точка входа для приложения.
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new MainWindow());
        }
    }
}
