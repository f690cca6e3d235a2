using System;
using System.Runtime.InteropServices;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.Service
{
    /// <summary>
    /// 自动关闭内嵌浏览器弹出的“安全警报”窗口：启动后每秒查找一次并关闭
    /// Closes the embedded browser's security alert windows once a second while started.
    /// </summary>
    class AutoCloseSafeAlertService : IAutoCloseSafeAlertService, IServiceBase
    {
        private const int WM_CLOSE = 0x0010;
        private static readonly string[] AlertTitles = new string[] { "安全警报", "安全警告", "Security Alert" };

        private System.Threading.Timer _timer = null;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public void Start()
        {
            if (_timer == null)
            {
                _timer = new System.Threading.Timer(CloseAlerts, null, 1000, 1000);
            }
        }

        public void Stop()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
        }

        private void CloseAlerts(object state)
        {
            try
            {
                foreach (string title in AlertTitles)
                {
                    IntPtr hWnd = FindWindow(null, title);
                    if (hWnd != IntPtr.Zero)
                    {
                        PostMessage(hWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                    }
                }
            }
            catch (Exception ex)
            {
                // 没有 user32 的系统上停止查找
                Renrafen.CommonUtil.Log.WriteLog(ex);
                Stop();
            }
        }
    }
}
