/*
 * Entry point: turns on visual styles and text rendering defaults before any form exists, then
 * runs XiGuaForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace WFmusic
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new XiGuaForm());
        }
    }
}
