/*
 * Runs FrmDown as the main form on an STA thread; an exception escaping startup or the message
 * loop is shown in a message box and logged instead of going unhandled.
 */
using System;
using System.Windows.Forms;
using System.Net;

namespace jalrero.AutoRepair
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
          
                // Set before any web request is made, so every later ServicePoint in the process
                // inherits it.
                ServicePointManager.Expect100Continue = false;
                Application.Run(new FrmDown());
                Application.Exit();
            }
            catch (Exception ex)
            {
                MessageBox.Show("启动修复程序失败，" + ex.Message);
                Renrafen.CommonUtil.Log.WriteLog("启动修复程序失败", ex);
            }
        }
    }
}
