using System;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.Tests
{
    /// <summary>
    /// The shell's database (from DB/toolboxdata.sql) made anew for each test of one process, in a file of its own beside DB/toolboxdata.sdf,
    /// and the shell's connection (AppConfig.SqlServerCe_Conn, which every Session of the shell reads) pointed at it. A thread that a tool's
    /// job of the test before leaves running (the Kuaishou tool's security log, for one) may still use the shell's database: had the file
    /// been made again at one path, such a thread could meet no file or a half-made one, and SQLite, which names a transaction's journal
    /// after the file's path, could take that thread's journal for the new file's own (the likely cause of a "disk I/O error" seen once at a
    /// test's set-up; which thread wrote was not seen). The
    /// files of earlier runs are deleted at the first test; a later test's thread still finds the file that it had.
    /// </summary>
    public static class ShellDatabase
    {
        private static bool _cleared;

        public static void Renew()
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "DB");
            if (!_cleared)
            {
                foreach (string old in Directory.GetFiles(dir, "toolboxdata-*.sdf*"))
                {
                    File.Delete(old);
                }
                _cleared = true;
            }
            string fresh = Path.Combine(dir, "toolboxdata-" + Guid.NewGuid().ToString("N") + ".sdf");
            Session.CreateDbIfNotExists(AppConfig.DbType, "Data Source=" + fresh, Path.Combine(dir, "toolboxdata.sql"));
            AppConfig.SqlServerCe_Conn = "Data Source=" + fresh;
            new Session().ReloadDbSchema();
        }
    }
}
