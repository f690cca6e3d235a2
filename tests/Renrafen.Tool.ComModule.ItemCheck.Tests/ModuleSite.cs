using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;
using Renrafen.Tests;

// The tests share the program's database, container and ToolServer: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renrafen.Tool.ComModule.Tests
{
    /// <summary>
    /// An item module as a tool that ships it runs it: the shell's container and data services
    /// (categories, enums, shops of a fresh program database), the module's registers run the way
    /// the shell runs a tool folder's, and the tool's database set for the tool code.
    /// </summary>
    public sealed class ModuleSite : IDisposable
    {
        public const string ToolCode = "ITEMMODULETEST";
        public const int SortId = 50011;
        private readonly string _toolDb;

        /// <summary>
        /// 工具数据库
        /// </summary>
        public Session Tool { get; private set; }

        /// <summary>
        /// 程序数据库
        /// </summary>
        public Session Shell { get; private set; }

        public ModuleSite(Assembly module)
        {
            string dir = AppConfig.CurrentDomainDirectory;
            ShellDatabase.Renew();
            this.Shell = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            this.Shell.InsertOrUpdateByKey(new Sys_sysSort { Id = SortId, Sysid = 1, Name = "T恤", Path = "女装" }); // a category of the base data, under its own id

            IContainer container = new Container();
            ObjectGetter.Container = container;
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.Load("Renrafen.ToolBox")).Build(container);
            // ToolServer as the shell initialises it, with its data services (no marketplace API is called here)
            Type[] data = { typeof(IBaseData), typeof(IProductData), typeof(IShopData), typeof(IConfigData), typeof(ISysData) };
            MethodInfo initial = typeof(ToolServer).GetMethod("Initial");
            initial.Invoke(null, initial.GetParameters().Select(p => data.Contains(p.ParameterType) ? container.Resolve(p.ParameterType) : null).ToArray());
            // the tool folder: the module's registers, run as the shell runs them
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(module).Build(container);

            _toolDb = Path.Combine(Path.GetTempPath(), "itemmodule-" + Guid.NewGuid().ToString("N") + ".sdf");
            ToolServer.SetDdConnString(ToolCode, "Data source=" + _toolDb);
            this.Tool = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
            // the item tables as the modules make them where they open the tool database
            this.Tool.ExecuteNonQuery(File.ReadAllText(Path.Combine(dir, "DB", "items.sql")));
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(_toolDb);
        }
    }
}
