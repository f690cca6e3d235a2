using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MarketServer;

namespace Renrafen.Tests
{
    /// <summary>
    /// The marketplace stand-in in-process on a free port, over a fresh data folder; the SDK stand-ins' address of it
    /// (MarketUrl) pointing there by the environment variable MARKETSERVER_URL.
    /// </summary>
    public sealed class MarketSite : IDisposable
    {
        private readonly MarketHttpServer _server;
        private readonly string _claim;

        public MarketSite()
        {
            this.DataDir = Path.Combine(Path.GetTempPath(), "market-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.DataDir);
            // Test processes run side by side and Mono's listener shares a port it binds: a port is this site's only once
            // its claim file is created (atomically, across processes).
            int port;
            while (true)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                _claim = Path.Combine(Path.GetTempPath(), "marketsite-port-" + port);
                try
                {
                    File.Open(_claim, FileMode.CreateNew).Dispose();
                    break;
                }
                catch (IOException)
                {
                }
            }
            _server = new MarketHttpServer(new DataStore(this.DataDir), port);
            _server.Start();

            Environment.SetEnvironmentVariable("MARKETSERVER_URL", _server.Url);
        }

        public string DataDir { get; private set; }

        /// <summary>
        /// Writes a data file of the stand-in: &lt;data&gt;/&lt;platform&gt;/&lt;kind&gt;.json
        /// </summary>
        public void Put(string platform, string kind, string json)
        {
            Directory.CreateDirectory(Path.Combine(this.DataDir, platform));
            File.WriteAllText(Path.Combine(this.DataDir, platform, kind + ".json"), json, Encoding.UTF8);
        }

        public string Read(string platform, string kind)
        {
            return File.ReadAllText(Path.Combine(this.DataDir, platform, kind + ".json"), Encoding.UTF8);
        }

        public void Dispose()
        {
            _server.Stop();
            File.Delete(_claim);
            Environment.SetEnvironmentVariable("MARKETSERVER_URL", null);
            Directory.Delete(this.DataDir, true);
        }
    }
}
