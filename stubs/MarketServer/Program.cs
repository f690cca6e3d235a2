// Stand-in for the marketplaces' open platforms, couriers' e-waybill services and SMS gateway: start command (data folder and port from the command line).
using System;
using System.IO;
using System.Threading;

namespace MarketServer
{
    internal static class Program
    {
        /// <summary>
        /// MarketServer.exe &lt;data folder&gt; [port=8768]
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: MarketServer.exe <data folder> [port=8768]");
                return 2;
            }
            Directory.CreateDirectory(args[0]);
            int port = args.Length > 1 ? int.Parse(args[1]) : 8768;
            MarketHttpServer server = new MarketHttpServer(new DataStore(args[0]), port);
            server.Start();
            Console.WriteLine("marketplace stand-in on " + server.Url + " with data of " + Path.GetFullPath(args[0]));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
