using System;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.Tests
{
    /// <summary>
    /// The shell's database (DB/toolboxdata.sdf from DB/toolboxdata.sql) made anew for each test of one process. A thread that a tool's job
    /// of the test before leaves running (the Kuaishou tool's security log, for one) still reads the shell's shops: had the file been deleted
    /// and made again, such a thread could meet no file (SQLite then makes an empty one, which the set-up takes for the database) or cache the
    /// schema of a half-made one (SqliteHelper keeps each connection's tables in a static cache). So the new database is made beside the old
    /// one and moved over it in one step (a rename), and the schema kept for it is read anew: every reader meets a whole database.
    /// </summary>
    public static class ShellDatabase
    {
        public static void Renew()
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "DB");
            string file = Path.Combine(dir, "toolboxdata.sdf");
            string fresh = Path.Combine(dir, "toolboxdata-" + Guid.NewGuid().ToString("N") + ".sdf");
            Session.CreateDbIfNotExists(AppConfig.DbType, "Data Source=" + fresh, Path.Combine(dir, "toolboxdata.sql"));
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            if (File.Exists(file))
            {
                File.Replace(fresh, file, null);
            }
            else
            {
                File.Move(fresh, file);
            }
            new Session().ReloadDbSchema();
        }
    }
}
