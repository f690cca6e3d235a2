// The address of the marketplace stand-in (stubs/MarketServer) for the SDK client stand-ins (linked into their projects).
using System;
using System.Configuration;

namespace SdkSupport
{
    internal static class MarketUrl
    {
        /// <summary>
        /// The vendor address moved to the stand-in: appSettings MarketServer.Url (default http://127.0.0.1:8768/),
        /// then the platform, then the address's own path and query. An address on this machine stays as given.
        /// </summary>
        public static string Of(string platform, string address)
        {
            Uri uri = new Uri(address);
            if (uri.IsLoopback)
            {
                return address;
            }
            return Root + platform + uri.PathAndQuery;
        }

        /// <summary>
        /// appSettings MarketServer.Url with a closing '/', or http://127.0.0.1:8768/ when it is not set;
        /// the environment variable MARKETSERVER_URL, where set, comes first (a test's stand-in on a free port).
        /// </summary>
        public static string Root
        {
            get
            {
                string baseUrl = Environment.GetEnvironmentVariable("MARKETSERVER_URL");
                if (string.IsNullOrEmpty(baseUrl))
                {
                    baseUrl = ConfigurationManager.AppSettings["MarketServer.Url"];
                }
                return string.IsNullOrEmpty(baseUrl) ? "http://127.0.0.1:8768/" : baseUrl.TrimEnd('/') + "/";
            }
        }
    }
}
