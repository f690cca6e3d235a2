using System;
using System.IO;
using System.Text;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 日志：写入程序目录下 Log\yyyy-MM-dd.log
    /// </summary>
    public static partial class Log
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// 日志目录（程序目录下的 Log）
        /// </summary>
        public static string LogDirectory
        {
            get { return Path.Combine(AppConfig.CurrentDomainDirectory, "Log"); }
        }

        /// <summary>
        /// 写日志
        /// </summary>
        public static void WriteLog(string message)
        {
            Write(message);
        }

        /// <summary>
        /// 写异常日志
        /// </summary>
        public static void WriteLog(System.Exception ex)
        {
            Write(ex == null ? string.Empty : ex.ToString());
        }

        /// <summary>
        /// 写带说明的异常日志
        /// </summary>
        public static void WriteLog(string message, System.Exception ex)
        {
            Write(message + (ex == null ? string.Empty : Environment.NewLine + ex));
        }

        /// <summary>
        /// 未处理异常日志
        /// </summary>
        public static void ErrorHandler(string message, System.Exception ex)
        {
            Write("[Error] " + message + (ex == null ? string.Empty : Environment.NewLine + ex));
        }

        private static void Write(string text)
        {
            try
            {
                lock (_lock)
                {
                    string dir = LogDirectory;
                    Directory.CreateDirectory(dir);
                    string file = Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
                    File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch
            {
                // 写日志失败不影响调用方
            }
        }
    }
}
