using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Autofac.Builder;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.Dao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tests;

namespace jalrero.DOUYINOrderPrint.Tests
{
    /// <summary>
    /// The shell as the program starts it, with the tool's registers added to its container the way the shell loads a
    /// tool folder, the tool's database opened the way the tool's Daos open it (CommonData) with the tables of its script, and a
    /// Douyin shop (platform shop 9001, token AT-9001) in the shell's shop list.
    /// </summary>
    public sealed class ToolSite : IDisposable
    {
        private readonly string _dir;
        public readonly Session Db;
        public readonly int ShopId;

        private class DouyinToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public ToolSite()
        {
            // the shell as the program starts it: a fresh database, the container of its registers, ToolServer initialised
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(ToolDao).Assembly).Build(ObjectGetter.Container);
            _dir = Path.Combine(Path.GetTempPath(), "douyin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new DouyinToolView { Code = "DYXDORDER" }, "Data source=" + Path.Combine(_dir, "nsdata.sdf"));
            // the order modules' data in the same database, as Jalrero.OrderCommon.Common.CommonData.Initial sets it (its own
            // start reads a Windows path of the calling assembly); on the test's copy of the module and on the tool folder's
            // (Tool/DYXDORDER/ beside the test), which the shell's container loads the modules from
            string toolFolderCommon = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "DYXDORDER", "Jalrero.OrderCommon.Common.dll");
            foreach (Assembly module in new[] { typeof(Jalrero.OrderCommon.Common.CommonData).Assembly, Assembly.LoadFrom(toolFolderCommon) })
            {
                module.GetType("Jalrero.OrderCommon.Common.CommonData").GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "DYXDORDER");
            }
            Db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            foreach (string sql in File.ReadAllText(Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "douyinorder.sql")).Split(';'))
            {
                // its tables and first rows (the statements after the comments)
                int create = sql.IndexOf("create table", StringComparison.Ordinal);
                int insert = sql.IndexOf("insert into", StringComparison.Ordinal);
                int start = create >= 0 && (insert < 0 || create < insert) ? create : insert;
                if (start >= 0)
                {
                    Db.ExecuteNonQuery(sql.Substring(start));
                }
            }
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 50;
            shop.Name = "抖店一号";
            shop.Username = "dy-seller";
            shop.Appkey = "9001";
            shop.Authcode = RijndaelCrypt.EncryptTo("AT-9001");
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            ShopId = shellDb.GetFristEntityByWhere<Sys_shop>("appkey={0}", "9001").Id;
        }

        /// <summary>
        /// Of an order module, the copy that the tool's code is bound to, which the container must register: once a tool folder has been
        /// loaded (by a test before, in this domain or another), Mono binds the tool's references to the folder's copy, while a load by
        /// name still gives the test folder's. By: the assembly whose references are followed (the tool's when none is given).
        /// </summary>
        public static Assembly BoundModule(string name, Assembly by = null)
        {
            Module tool = (by ?? typeof(ToolDao).Assembly).ManifestModule;
            for (int row = 1; ; row++)
            {
                Type type;
                try
                {
                    // the tool's type references, each resolved as the tool resolves it
                    type = tool.ResolveType(0x01000000 | row);
                }
                catch (ArgumentOutOfRangeException)
                {
                    return Assembly.Load(name);
                }
                if (type.Assembly.GetName().Name == name)
                {
                    return type.Assembly;
                }
            }
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            try
            {
                Directory.Delete(_dir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
