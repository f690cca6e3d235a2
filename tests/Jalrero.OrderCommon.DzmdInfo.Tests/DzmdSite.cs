using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Autofac;
using Autofac.Registrars;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tests share the program's settings, databases and container: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jalrero.OrderCommon.DzmdInfo.Tests
{
    /// <summary>
    /// The program as the shell starts it (its container, database and ToolServer), with the module loaded the way the shell loads a
    /// tool folder: its assembly (with the print-record module it ships beside) in Tool/&lt;code&gt;/, registered by ContainerBuilderFactory into the shell's container.
    /// </summary>
    public sealed class DzmdSite
    {
        private static bool _started;

        /// <summary>The registrations the module's registers make (service type -> implementation).</summary>
        public static readonly List<ComponentRegistration> ModuleRegistrations = new List<ComponentRegistration>();

        public static void Start()
        {
            if (_started)
            {
                return;
            }
            _started = true;
            string dir = AppConfig.CurrentDomainDirectory;
            foreach (string dbFile in new[] { AppConfig.SqlServerCeDataSource, Path.Combine(dir, "DB", "toolboxdata.sdf") })
            {
                if (File.Exists(dbFile))
                {
                    File.Delete(dbFile);
                }
            }
            Type program = typeof(Renrafen.ToolBox.Register.PresenterRegister).Assembly.GetType("Renrafen.ToolBox.Program");
            Type programPresenter = program.Assembly.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            ObjectGetter.Container = (IContainer)Call(program, "BuildContainer");
            Call(programPresenter, "SetupDatabase");
            Call(programPresenter, "InitialToolServer");

            // the order-common database as an order tool's CommonData.Initial("ORDERCOMMON") opens it (with its update script), up to its
            // log database and first rows (which need the express-template tables of LogisticsTmp's script)
            string common = Path.Combine(dir, "DB", "ordercommon-test.sdf");
            File.Delete(common);
            typeof(CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "ORDERCOMMON");
            ToolServer.SetDdConnString("ORDERCOMMON", "Data source=" + common);
            Type updateDbSql = typeof(CommonData).Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql");
            Session commonDb = new Session(DbTypeEnum.Sqlite, CommonData.CommonConnString);
            System.Xml.XmlDocument updates = new System.Xml.XmlDocument();
            updates.LoadXml((string)updateDbSql.GetMethod("GetUpdateSql").Invoke(null, null));
            foreach (System.Xml.XmlNode sql in updates.SelectNodes("root/version/sql"))
            {
                try
                {
                    commonDb.ExecuteNonQuery(sql.InnerText.Trim());
                }
                catch (System.Data.SQLite.SQLiteException)
                {
                    // a change to a table that the script makes later or not at all
                }
            }

            // The tool folder that ships the module, as an order tool's build puts it there.
            string toolDir = Path.Combine(dir, "Tool", "DZMDINFO");
            Directory.CreateDirectory(toolDir);
            foreach (string module in new[] { typeof(AddKdInfoPresenter).Assembly.Location, typeof(Jalrero.OrderCommon.PrintInfo.Dao.PrintInfoDao).Assembly.Location })
            {
                File.Copy(module, Path.Combine(toolDir, Path.GetFileName(module)), true);
            }
            foreach (Assembly assembly in AssemblyLoader.Singleton.LoadAssembliesOnlyInPath(toolDir, true, true))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(assembly).Build(ObjectGetter.Container);
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(assembly).Build(new Recorder());
            }
        }

        /// <summary>
        /// A new database of the order tool of platform sysId (1: ORDERPRINT, nsdata.sdf; 59: KSORDER, whose database is nsdata.db; 57: the
        /// folder that the setting AppConfig/Basic/57 names, CJDDORDER) where
        /// SessionHelper.GetSessionBySysId opens it (beside the folder of the order-common assembly: Tool/&lt;code&gt;/DB in the program), with the
        /// tool's own order and sender-address tables, opened through it.
        /// </summary>
        public static Session NewOrderDb(int sysId = 1)
        {
            string toolDir = Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location));
            string folder = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", sysId.ToString(), "");
            folder = string.IsNullOrEmpty(folder) ? Jalrero.OrderCommon.Common.DbEntity.Enum.PathGetter.GetPathBySysId(sysId) : folder;
            string dbFile = Path.Combine(toolDir, folder, "DB", sysId == 59 ? "nsdata.db" : "nsdata.sdf");
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Directory.CreateDirectory(Path.GetDirectoryName(dbFile));
            File.Delete(dbFile);
            new Session(DbTypeEnum.Sqlite, "Data source=" + dbFile).ExecuteNonQuery(
                "create table bill_order (id integer primary key autoincrement, ordercode nvarchar(50), shopid int, logisticsno nvarchar(50), logisticscompanyid int,"
                + " logisticscompany nvarchar(50), logisticsprinttmpname nvarchar(50), receivername nvarchar(50), receivermobile nvarchar(50), receiverphone nvarchar(50),"
                + " receiverdistrict nvarchar(100), receiverdistrictid int, receiverstreetaddress nvarchar(200), deliveryaddressid int, islogisticsprinted int, isPackage int,"
                + " shortAddress nvarchar(100), packageCenterCode nvarchar(100), packageCenterName nvarchar(100), kcSaleCheckCode nvarchar(200), kcSaleCheckInCode nvarchar(200),"
                + " productname nvarchar(200), postfee decimal(18,2), payment decimal(18,2), printConfig nvarchar(200), printPageIndex int, printBatchTime nvarchar(50), printCount int, CNShopID int,"
                + " buyercustom1 nvarchar(50), printedShopId int, encrypteddata nvarchar(500), signature nvarchar(500));"
                + "create table bill_deliveryAddress (id integer primary key autoincrement, shopid int, contact nvarchar(50), deliveryname nvarchar(50), province nvarchar(50),"
                + " city nvarchar(50), district nvarchar(50), streetaddress nvarchar(200), telephone nvarchar(50), mobile nvarchar(50), isdefault bit)");
            return Jalrero.OrderCommon.Common.SessionHelper.GetSessionBySysId(sysId);
        }

        private static string _marketData;

        private static MarketServer.MarketHttpServer _market;

        /// <summary>
        /// The data folder of the marketplace stand-in (stubs/MarketServer), started here on a free port of this machine at its first use,
        /// with MarketServer.Url (the SDK clients' setting) pointed at it; it stops with the test process.
        /// </summary>
        public static string MarketData()
        {
            if (_marketData == null)
            {
                _marketData = Path.Combine(Path.GetTempPath(), "dzmd-market-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(_marketData);
                // a port is this process's only once its claim file is created (tests/jalrero.BatchDelete.Tests/MarketSite.cs)
                int port;
                do
                {
                    TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    port = ((IPEndPoint)probe.LocalEndpoint).Port;
                    probe.Stop();
                }
                while (!Claim(Path.Combine(Path.GetTempPath(), "marketsite-port-" + port)));
                _market = new MarketServer.MarketHttpServer(new MarketServer.DataStore(_marketData), port);
                _market.Start();
                // the setting as the program's .exe.config holds it. The SDK clients' HttpUtility brings in System.Web, whose configuration
                // system (under Mono) takes over the settings from the test host's: it is brought in first, and its settings get the address.
                System.Web.HttpUtility.UrlEncode("{}", System.Text.Encoding.UTF8);
                NameValueCollection settings = ConfigurationManager.AppSettings;
                typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, false);
                settings["MarketServer.Url"] = _market.Url;
            }
            return _marketData;
        }

        private static bool Claim(string file)
        {
            try
            {
                File.Open(file, FileMode.CreateNew).Dispose();
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        private static object Call(Type type, string method)
        {
            return type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, null);
        }

        /// <summary>Keeps what a builder adds, so the test knows every presenter the registers register.</summary>
        private sealed class Recorder : IContainer
        {
            public void AddRegistration(ComponentRegistration registration)
            {
                ModuleRegistrations.Add(registration);
            }

            public T Resolve<T>() { throw new NotSupportedException(); }

            public T Resolve<T>(string name) { throw new NotSupportedException(); }

            public object Resolve(Type service) { throw new NotSupportedException(); }

            public bool IsRegistered(Type service) { return false; }

            public bool IsRegistered(string name, Type service) { return false; }
        }
    }
}
