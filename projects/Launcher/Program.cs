/*
 * Entry point: sets up visual styles and HTTP behaviour, then runs FrmDown as the main form. Any
 * exception that escapes startup or the form's message loop is shown in a message box and logged.
 */
using System;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.AutoRepair;


namespace Launcher
{
	internal static class Program
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[STAThread]
		private static void Main(string[] args)
		{
			try
			{
				Application.EnableVisualStyles();
				// Must run before any window is created, which is why it comes before new
				// FrmDown().
				Application.SetCompatibleTextRenderingDefault(false);
				// Applies process-wide, so HTTP requests send their body without first waiting for
				// a 100-Continue reply.
				ServicePointManager.Expect100Continue = false;
				Application.Run(new FrmDown());
				Application.Exit();
			}
			catch (Exception exp)
			{
				MessageBox.Show("无法启动自动升级程序：" + exp.Message);
				Log.WriteLog("在加载自动升级程序时，发生了异常", exp);
			}
		}
	}
}
