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

namespace Renrafen.Tool.ComModule.TransDetail.Tests
{
    /// <summary>
    /// The shell as the program starts it (its container, database and ToolServer), the registers of
    /// a tool folder holding TransDetail and ItemCheck run into its container the way the shell does,
    /// and a tool database made by the item tables' script.
    /// </summary>
    public sealed class TransDetailSite
    {
        public const string ToolCode = "TRANSDETAILTEST";

        private static readonly object _lock = new object();
        private static bool _started;

        public static readonly Assembly[] Modules =
        {
            typeof(Renrafen.Tool.ComModule.TransDetail.IPresenter.ITransDetailPresenter).Assembly,
            typeof(Renrafen.Tool.ComModule.ItemCheck.IService.IItemCheckService).Assembly,
        };

        public TransDetailSite()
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
            string dir = Path.Combine(Path.GetTempPath(), "transdetail-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            ToolServer.SetDdConnString(ToolCode, "Data source=" + Path.Combine(dir, "nsdata.sdf"));
            this.Tool = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
            this.Tool.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "items.sql")));
        }

        /// <summary>
        /// 工具数据库
        /// </summary>
        public Session Tool { get; private set; }

        /// <summary>
        /// 外壳数据库
        /// </summary>
        public static Session Shell
        {
            get { return new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn); }
        }

        /// <summary>
        /// Pumps the UI thread's messages (the presenter raises its events through ToolServer.InvokeLabel)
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
