using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tests share the shell's database, container and ToolServer: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renrafen.Tool.ComModule.ItemSmall.Tests
{
    /// <summary>
    /// The shell as the program starts it (its container, database and ToolServer), the five
    /// modules' registers run into its container the way the shell does for a tool folder's
    /// assemblies, and a tool database made by the item tables' script.
    /// </summary>
    public sealed class ItemSite
    {
        public const string ToolCode = "ITEMTEST";

        private static readonly object _lock = new object();
        private static bool _started;

        public ItemSite()
        {
            lock (_lock)
            {
                if (!_started)
                {
                    string dbFile = Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "toolboxdata.sdf");
                    if (File.Exists(dbFile))
                    {
                        File.Delete(dbFile);
                    }
                    Assembly shell = Assembly.Load("Renrafen.ToolBox");
                    ObjectGetter.Container = (Autofac.IContainer)shell.GetType("Renrafen.ToolBox.Program").GetMethod("BuildContainer", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                    Type program = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
                    program.GetMethod("SetupDatabase", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                    program.GetMethod("InitialToolServer", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                    foreach (Assembly module in Modules)
                    {
                        ContainerBuilderFactory.GetContainerBuilderFromAssebly(module).Build(ObjectGetter.Container);
                    }
                    _started = true;
                }
            }
            string dir = Path.Combine(Path.GetTempPath(), "itemsmall-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            this.Dir = dir;
            ToolServer.SetDdConnString(ToolCode, "Data source=" + Path.Combine(dir, "nsdata.sdf"));
            this.Tool = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
            this.Tool.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "items.sql")));
        }

        public static readonly Assembly[] Modules =
        {
            typeof(Renrafen.Tool.ComModule.Download.IPresenter.IDownloadPresenter).Assembly,
            typeof(Renrafen.Tool.ComModule.Export.IService.IExportPackageService).Assembly,
            typeof(Renrafen.Tool.ComModule.Import.IPresenter.IImportPackagePresenter).Assembly,
            typeof(Renrafen.Tool.ComModule.PicMove.IPresenter.IPicMovePresenter).Assembly,
            typeof(Renrafen.Tool.ComModule.TransSort.IPresenter.ITransSortPresenter).Assembly,
        };

        /// <summary>
        /// 工具数据库
        /// </summary>
        public Session Tool { get; private set; }

        public string Dir { get; private set; }

        /// <summary>
        /// 外壳数据库
        /// </summary>
        public static Session Shell
        {
            get { return new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn); }
        }

        public static Sys_shop AddShop(int sysId, string userName)
        {
            Sys_shop shop = new Sys_shop();
            shop.Sysid = sysId;
            shop.Name = userName;
            shop.Username = userName;
            return Shell.Insert(shop);
        }

        public static Sys_sysSort AddSort(int sysId, string keys, string name)
        {
            Sys_sysSort sort = new Sys_sysSort();
            sort.Sysid = sysId;
            sort.Keys = keys;
            sort.Name = name;
            sort.Levels = 1;
            return Shell.Insert(sort);
        }

        /// <summary>
        /// The container's object of a type by its full name in a module (its interfaces may be internal).
        /// </summary>
        public static object Get(string getter, string typeName)
        {
            Type type = null;
            foreach (Assembly module in Modules)
            {
                type = type ?? module.GetType(typeName);
            }
            return typeof(ObjectGetter).GetMethod(getter).MakeGenericMethod(type).Invoke(null, null);
        }

        /// <summary>
        /// Pumps the UI thread's messages (the modules raise their events through ToolServer.InvokeLabel)
        /// until done() or the time is up.
        /// </summary>
        public static bool WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }
    }
}
