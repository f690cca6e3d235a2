// Stand-in for the vendor's upgrade server: start command of the stand-in (folder, port and latest version from the command line).
using System;
using System.IO;
using System.Threading;

namespace UpgradeServer
{
    internal static class Program
    {
        /// <summary>
        /// UpgradeServer.exe &lt;folder&gt; [port=8765] [latestVer=1.0.0]
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length < 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: UpgradeServer.exe <folder> [port=8765] [latestVer=1.0.0]");
                return 2;
            }
            int port = args.Length > 1 ? int.Parse(args[1]) : 8765;
            string latestVer = args.Length > 2 ? args[2] : "1.0.0";
            UpgradeFileServer server = new UpgradeFileServer(args[0], port, latestVer);
            server.Start();
            Console.WriteLine("upgrade stand-in serving " + Path.GetFullPath(args[0]) + " on " + server.Url);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
