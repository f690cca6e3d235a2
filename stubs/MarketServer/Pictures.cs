// Stand-in for the vendors' picture servers: a GET that no platform handler takes is answered with the file <data folder>/pictures/<host>/<path>, when it is there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace MarketServer
{
    public class Pictures
    {
        private readonly string _folder;

        private readonly Dictionary<string, Platform> _platforms;

        public Pictures(DataStore data, Dictionary<string, Platform> platforms)
        {
            _folder = Path.Combine(data.Folder, "pictures");
            _platforms = platforms;
        }

        /// <summary>
        /// Writes the picture file of the request's address into the answer; false when a handler takes the call or no file is there.
        /// </summary>
        public bool Serve(HttpListenerContext context, MarketCall call)
        {
            Platform platform;
            if (context.Request.HttpMethod != "GET"
                || (_platforms.TryGetValue(call.Platform, out platform) && platform.Handlers.ContainsKey(platform.MethodOf(call) ?? string.Empty)))
            {
                return false;
            }
            string file = Path.GetFullPath(Path.Combine(_folder, context.Request.Url.Host, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
            if (!file.StartsWith(_folder + Path.DirectorySeparatorChar, StringComparison.Ordinal) || !File.Exists(file))
            {
                return false;
            }
            byte[] bytes = File.ReadAllBytes(file);
            string ext = Path.GetExtension(file).TrimStart('.').ToLowerInvariant();
            context.Response.ContentType = "image/" + (ext == "jpg" ? "jpeg" : ext);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " picture " + context.Request.Url.Host + context.Request.Url.AbsolutePath + " -> " + bytes.Length + " bytes");
            return true;
        }
    }
}
