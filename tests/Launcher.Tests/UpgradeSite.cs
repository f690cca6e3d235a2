using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using UpgradeServer;
using Xunit;

// The runs share the program's settings file and the service's static settings: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Launcher.Tests
{
    /// <summary>
    /// The upgrade server's stand-in on a free port, serving a folder of its own, and the program's settings
    /// (AppConfig.xml in the test's program folder) pointing at it. The files of one run live in a folder
    /// of their own (Sub) under the tool start path, the parent of the program folder.
    /// </summary>
    internal sealed class UpgradeSite : IDisposable
    {
        public const string ToolCode = "TESTTOOL";
        public const string ToolName = "测试工具";

        private readonly string _served = Path.Combine(Path.GetTempPath(), "upgrade-served-" + Guid.NewGuid().ToString("N"));
        private readonly UpgradeFileServer _server;

        public UpgradeSite()
        {
            Sub = "t" + Guid.NewGuid().ToString("N");
            StartPath = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\')) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Path.Combine(_served, Sub));
            int port = FreePort();
            Domain = "http://127.0.0.1:" + port + "/";
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppConfig.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><AppConfig><Basic>"
                + "<add key=\"ToolCode\" value=\"" + ToolCode + "\" /><add key=\"ToolName\" value=\"" + ToolName + "\" />"
                + "<add key=\"CurVer\" value=\"1.0.0\" /><add key=\"UpgradeDomain\" value=\"" + Domain + "\" />"
                + "</Basic></AppConfig></configuration>");
            _server = new UpgradeFileServer(_served, port, "2.0.0");
            _server.Start();
        }

        public string Sub { get; private set; }

        public string StartPath { get; private set; }

        public string Domain { get; private set; }

        /// <summary>
        /// Puts a file on the server, at Sub/relativePath.
        /// </summary>
        public void Serve(string relativePath, byte[] data)
        {
            Write(Path.Combine(_served, Sub, relativePath), data);
        }

        /// <summary>
        /// Puts a file in the local folder, at Sub/relativePath under the tool start path.
        /// </summary>
        public void PutLocal(string relativePath, byte[] data)
        {
            Write(LocalPath(relativePath), data);
        }

        public string LocalPath(string relativePath)
        {
            return Path.Combine(StartPath, Sub, relativePath);
        }

        /// <summary>
        /// Waits for a run to end, letting the calling thread handle the window messages the run posts to it.
        /// </summary>
        public static void WaitFor(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                Assert.True(DateTime.Now < until, "the run did not end within 60 s");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            _server.Stop();
            Directory.Delete(_served, true);
            if (Directory.Exists(Path.Combine(StartPath, Sub)))
            {
                Directory.Delete(Path.Combine(StartPath, Sub), true);
            }
        }

        private static void Write(string path, byte[] data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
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
