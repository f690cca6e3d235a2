using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Renrafen.CommonUtil;
using Data = Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using SignInServer;
using Xunit;

// The tests share the program's settings file, database and container: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renrafen.ToolBox.Tests
{
    /// <summary>
    /// The shell as the program starts it, in the test's program folder: settings (AppConfig.xml)
    /// pointing at the sign-in stand-in on a free port, an empty database, the container from the
    /// shell's registers and ToolServer initialised.
    /// </summary>
    public sealed class ShellSite : IDisposable
    {
        private readonly SignInHttpServer _server;
        private string _dbFile;

        public ShellSite()
        {
            int port = FreePort();
            string dir = AppConfig.CurrentDomainDirectory;
            string users = Path.Combine(dir, "test-users.txt");
            File.WriteAllText(users, "LOGIN_APP_KEY_HEX LOGIN_APP_SECRET_HEX\n", Encoding.UTF8);
            _server = new SignInHttpServer(UserList.Load(users), port);
            this.MsgsFile = Path.Combine(dir, "test-msgs.txt");
            File.WriteAllText(this.MsgsFile, string.Empty);
            _server.MsgsFile = this.MsgsFile;
            this.BaseDataDir = Path.Combine(dir, "test-basedata");
            Directory.CreateDirectory(this.BaseDataDir);
            _server.BaseDataDir = this.BaseDataDir;
            _server.Start();
            this.Domain = "http://127.0.0.1:" + port + "/";
            // a thread that the site before left running (the shell's timers) may be reading the settings at this moment, and Mono keeps
            // Windows' sharing rules ("Sharing violation" once in a full run): the write is tried again for up to five seconds
            for (int tries = 0; ; tries++)
            {
                try
                {
                    File.WriteAllText(Path.Combine(dir, AppConfig.ConfigFileName),
                        "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><AppConfig><Basic><add key=\"UpdatePath\" value=\"Update\" /></Basic><Domain>"
                        + "<add key=\"Login\" value=\"" + this.Domain + "\" /><add key=\"UserService\" value=\"" + this.Domain + "\" />"
                        + "</Domain></AppConfig></configuration>", Encoding.UTF8);
                    break;
                }
                catch (IOException) when (tries < 50)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }

            // a fresh database each run (the data source is DB\toolboxdata.sdf; without MONO_IOMAP the
            // backslash stays in the file name)
            foreach (string dbFile in new[] { AppConfig.SqlServerCeDataSource, Path.Combine(dir, "DB", "toolboxdata.sdf") })
            {
                if (File.Exists(dbFile))
                {
                    File.Delete(dbFile);
                }
            }
            // and a file of its own: connections that the previous site's shell left open keep theirs
            ObjectGetter.Container = Program.BuildContainer();
            this.NewDatabase();
            Presenter.ProgramPresenter.InitialToolServer();
        }

        /// <summary>
        /// A new database file made by the program's start from the shipped script, as a new install's first start makes it
        /// </summary>
        public void NewDatabase()
        {
            if (_dbFile != null)
            {
                File.Delete(_dbFile);
            }
            _dbFile = Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "toolboxdata-" + Guid.NewGuid().ToString("N") + ".sdf");
            AppConfig.SqlServerCe_Conn = "Data Source=" + _dbFile;
            Presenter.ProgramPresenter.SetupDatabase();
        }

        /// <summary>
        /// 登录服务器（替身）的地址
        /// </summary>
        public string Domain { get; private set; }

        /// <summary>
        /// 替身服务器的基础数据（每表一个 &lt;表名&gt;.txt）
        /// </summary>
        public string BaseDataDir { get; private set; }

        /// <summary>
        /// 替身服务器发出的消息（每行 id|msgType|crtDate|title|content）
        /// </summary>
        public string MsgsFile { get; private set; }

        public void Dispose()
        {
            _server.Stop();
            File.Delete(_dbFile);
            File.Delete(Path.Combine(Path.GetTempPath(), "marketsite-port-" + new Uri(this.Domain).Port));
        }

        /// <summary>
        /// Test processes run side by side and Mono's listener shares a port it binds: a port is this site's only once its
        /// claim file is created, as the marketplace site claims its ports (tests/jalrero.BatchDelete.Tests/MarketSite.cs).
        /// </summary>
        private static int FreePort()
        {
            while (true)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                try
                {
                    File.Open(Path.Combine(Path.GetTempPath(), "marketsite-port-" + port), FileMode.CreateNew).Dispose();
                    return port;
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
