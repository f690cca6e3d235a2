// Stand-in for the Paipai open-platform client SDK (Open.Paipai): its log, which the order tools' daos write failures to.
using System;
using System.IO;
using System.Text;

namespace Open.Paipai.Util
{
    /// <summary>日志：追加到程序目录下 log\paipai.log</summary>
    public static class Log
    {
        private static readonly object Sync = new object();

        /// <summary>写一行日志（带时间）</summary>
        public static void WriteLog(string message)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
            lock (Sync)
            {
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, "paipai.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine, Encoding.UTF8);
            }
        }
    }
}
