using System;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Xunit;

namespace Renrafen.DataUtil.Tests
{
    /// <summary>
    /// The shell's database is made from DB/toolboxdata.sql when its file does not exist yet.
    /// </summary>
    public class ToolBoxDbTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "toolboxdb-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            try { Directory.Delete(_dir, true); } catch { }
        }

        [Fact]
        public void DatabaseIsCreatedFromScriptOnFirstStartOnly()
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "toolboxdata.sql");
            string conn = "Temp File Max Size = 2048; Data source=" + _dir + "/DB/toolboxdata.sdf;Password = PLACEHOLDER;Max Database Size = 2048";

            Assert.True(Session.CreateDbIfNotExists(DbTypeEnum.Sqlite, conn, script));
            Session session = new Session(DbTypeEnum.Sqlite, conn);
            Assert.Equal("ORDERPRINT", session.GetFristEntityByWhere<Tool_productsInfo>("code={0} and del=0", "ORDERPRINT").Code);
            Assert.Equal("http://127.0.0.1:8765/", session.GetFristEntityByWhere<Sys_sysConfig>("sectionGroup={0} and sectionName={1} and configKey={2}", "AppConfig", "Url", "IPUrl").Configvalue);

            session.Insert(new Sys_userConfig { Sectiongroup = "AppConfig", Sectionname = "Basic", Configkey = "k", Configvalue = "v" });
            Assert.False(Session.CreateDbIfNotExists(DbTypeEnum.Sqlite, conn, script));
            Assert.Equal("v", session.GetFristEntityByWhere<Sys_userConfig>("configKey={0}", "k").Configvalue);
        }
    }
}
