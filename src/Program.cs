/*
 * Sets up visual styles and text rendering, then runs Form1 as the main window on the STA thread
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace QUARIRIX
{
    static class Program
    {
        //Точка входа приложения
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
