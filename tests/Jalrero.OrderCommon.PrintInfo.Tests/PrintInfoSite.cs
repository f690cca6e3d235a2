using System;
using System.IO;
using System.Reflection;
using Autofac;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;
using Renrafen.Tests;

// The tests share the program's database, settings and container: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jalrero.OrderCommon.PrintInfo.Tests
{
    /// <summary>
    /// The shell as the program starts it (its container, database and ToolServer) in the test's program folder,
    /// with a shop, and the tool folder Tool/ORDERPRINT/ (the order modules Common and PrintInfo and the print-record
    /// script) loaded by the shell's own assembly loader, which runs the module's registers into the container.
    /// </summary>
    public sealed class PrintInfoSite
    {
        public const int SysId = 1;
        public static readonly string ToolDir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERPRINT");

        public PrintInfoSite()
        {
            if (File.Exists(Path.Combine(ToolDir, "DB", "nsdataLog.db"))) File.Delete(Path.Combine(ToolDir, "DB", "nsdataLog.db"));
            ShellDatabase.Renew();
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            ObjectGetter.Container = (IContainer)Call(shell.GetType("Renrafen.ToolBox.Program"), null, "BuildContainer");
            Type programPresenter = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            Call(programPresenter, null, "SetupDatabase");
            Call(programPresenter, null, "InitialToolServer");

            Sys_shop shop = new Sys_shop();
            shop.Sysid = SysId;
            shop.Name = "测试店铺";
            shop.UserId = 880001;
            shop.Appkey = "app-880001";
            this.ShopId = PrintedShopId = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;

            object loader = ObjectGetter.Container.Resolve(shell.GetType("Renrafen.ToolBox.IService.IAssemblyLoaderService"));
            Call(loader.GetType(), loader, "GetToolAsemblys", "ORDERPRINT");
        }

        /// <summary>
        /// 店铺标识
        /// </summary>
        public int ShopId { get; private set; }

        /// <summary>
        /// 取号（打印）店铺：站点的店铺
        /// </summary>
        public static int PrintedShopId { get; private set; }

        private static object Call(Type type, object target, string method, params object[] args)
        {
            return type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).Invoke(target, args);
        }
    }
}
