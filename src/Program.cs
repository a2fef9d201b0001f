/*
 * Entry point: enables visual styles and default text rendering, then runs the manifest form on a
 * single-threaded apartment thread until it closes.
 */
using System;

namespace UpdateServerXml
{
    static class Program
    {
        /// <summary>
        /// 程序主方法（程序入口）
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new FrmSetXml());
        }
    }
}
