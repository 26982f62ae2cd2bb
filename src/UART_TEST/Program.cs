/*
 * Entry point that enables visual styles, makes GDI text rendering the default, and runs Form1
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace UART_TEST
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
