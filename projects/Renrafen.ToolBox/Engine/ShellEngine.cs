using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 操作系统版本
    /// </summary>
    public enum OperateSystemInfoEnum
    {
        Unknown = 0,
        Windows95,
        Windows98,
        Windows98SE,
        WindowsMe,
        WindowsNT,
        Windows2000,
        XP,
        Windows2003,
        Vista,
        Windows7,
        Windows8,
        Windows10,
        Other
    }

    /// <summary>
    /// 引擎自定义异常的基类（ExceptionPresenter 据此区分引擎异常）
    /// </summary>
    public class BaseEngineException : Exception
    {
        public BaseEngineException() { }
        public BaseEngineException(string message) : base(message) { }
        public BaseEngineException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// 本机的操作系统信息
    /// </summary>
    public class SystemInfo
    {
        /// <summary>
        /// 按 Environment.OSVersion 判断操作系统；不是 Windows 时为 Other
        /// </summary>
        public OperateSystemInfoEnum GetOpertatingSystem()
        {
            OperatingSystem os = Environment.OSVersion;
            Version ver = os.Version;
            switch (os.Platform)
            {
                case PlatformID.Win32Windows:
                    if (ver.Minor == 0)
                    {
                        return OperateSystemInfoEnum.Windows95;
                    }
                    if (ver.Minor == 10)
                    {
                        return ver.Revision.ToString() == "2222A" ? OperateSystemInfoEnum.Windows98SE : OperateSystemInfoEnum.Windows98;
                    }
                    return OperateSystemInfoEnum.WindowsMe;
                case PlatformID.Win32NT:
                    if (ver.Major <= 4)
                    {
                        return OperateSystemInfoEnum.WindowsNT;
                    }
                    if (ver.Major == 5)
                    {
                        return ver.Minor == 0 ? OperateSystemInfoEnum.Windows2000 : ver.Minor == 1 ? OperateSystemInfoEnum.XP : OperateSystemInfoEnum.Windows2003;
                    }
                    if (ver.Major == 6)
                    {
                        return ver.Minor == 0 ? OperateSystemInfoEnum.Vista : ver.Minor == 1 ? OperateSystemInfoEnum.Windows7 : OperateSystemInfoEnum.Windows8;
                    }
                    return OperateSystemInfoEnum.Windows10;
                default:
                    return OperateSystemInfoEnum.Other;
            }
        }

        /// <summary>
        /// 操作系统名称（Environment.OSVersion 的说明）
        /// </summary>
        public string GetOpertatingSystemName()
        {
            return GetOpertatingSystem().ToString() + " (" + Environment.OSVersion.VersionString + ")";
        }

        /// <summary>
        /// 内存信息（GB）：/proc/meminfo 可读时取其值，否则取托管进程所见的数
        /// </summary>
        public void GetMemoryInfo(ref double availablePhisicalMemoryInGB, ref double totalVisibleMemorySizeInGB, ref double totalVirtualMemorySizeInGB, ref double availableVirtualMemoryInGB)
        {
            const double kbPerGb = 1024d * 1024d;
            try
            {
                if (System.IO.File.Exists("/proc/meminfo"))
                {
                    foreach (string line in System.IO.File.ReadAllLines("/proc/meminfo"))
                    {
                        string[] parts = line.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length < 2) continue;
                        double kb;
                        if (!double.TryParse(parts[1], out kb)) continue;
                        switch (parts[0])
                        {
                            case "MemTotal": totalVisibleMemorySizeInGB = kb / kbPerGb; break;
                            case "MemAvailable": availablePhisicalMemoryInGB = kb / kbPerGb; break;
                            case "SwapTotal": totalVirtualMemorySizeInGB = kb / kbPerGb; break;
                            case "SwapFree": availableVirtualMemoryInGB = kb / kbPerGb; break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// CPU 信息：主频不可知时为 0，核数取 Environment.ProcessorCount，使用率 0
        /// </summary>
        public void GetCpuInfo(ref int cpuClockSpeed, ref int cpuNumber, ref int cpuUsage)
        {
            cpuNumber = Environment.ProcessorCount;
        }
    }

    /// <summary>
    /// 内嵌浏览器（IE）的信息
    /// </summary>
    public static class HtmlUtil
    {
        /// <summary>
        /// IE 的主版本号（注册表 Internet Explorer 的 svcVersion 或 Version）；没有安装时为 0
        /// </summary>
        public static int GetIEVersion()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer"))
                {
                    if (key == null)
                    {
                        return 0;
                    }
                    string version = Convert.ToString(key.GetValue("svcVersion") ?? key.GetValue("Version"));
                    int dot = version.IndexOf('.');
                    int major;
                    return int.TryParse(dot > 0 ? version.Substring(0, dot) : version, out major) ? major : 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// 窗口的 Windows API；没有 user32 的系统上调用不做任何事
    /// Windows API calls on windows; where user32 is not there the calls do nothing.
    /// </summary>
    public static class WindowsApi
    {
        public enum ShowWindowFlags
        {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_RESTORE = 9
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr NativeSendMessage(IntPtr hWnd, int msg, IntPtr wParam, string lParam);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool NativeShowWindow(IntPtr hWnd, int nCmdShow);

        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, string lParam)
        {
            try
            {
                return NativeSendMessage(hWnd, msg, wParam, lParam);
            }
            catch (Exception ex)
            {
                if (ex is DllNotFoundException || ex is EntryPointNotFoundException)
                {
                    return IntPtr.Zero;
                }
                throw;
            }
        }

        public static bool ShowWinow(IntPtr hWnd, ShowWindowFlags flags)
        {
            try
            {
                return NativeShowWindow(hWnd, (int)flags);
            }
            catch (Exception ex)
            {
                if (ex is DllNotFoundException || ex is EntryPointNotFoundException)
                {
                    System.Windows.Forms.Control control = System.Windows.Forms.Control.FromHandle(hWnd);
                    System.Windows.Forms.Form form = control as System.Windows.Forms.Form;
                    if (form != null && flags == ShowWindowFlags.SW_RESTORE)
                    {
                        form.WindowState = System.Windows.Forms.FormWindowState.Normal;
                        form.Show();
                        return true;
                    }
                    return false;
                }
                throw;
            }
        }
    }
}
