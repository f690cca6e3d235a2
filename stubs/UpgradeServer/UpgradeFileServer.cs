// Stand-in for the vendor's upgrade server: the file list (with real MD5s) and the files (with byte ranges) of one folder over HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace UpgradeServer
{
    /// <summary>
    /// GET /upgrade/filelist?toolCode=..&amp;curVer=.. answers the files under the folder as JSON;
    /// GET /file/{UuidName} answers one file, honouring a "Range: bytes=from-to" header.
    /// </summary>
    public class UpgradeFileServer
    {
        private readonly string _folder;
        private readonly string _latestVer;
        private readonly HttpListener _listener = new HttpListener();

        public UpgradeFileServer(string folder, int port, string latestVer)
        {
            _folder = Path.GetFullPath(folder);
            _latestVer = latestVer;
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
        }

        public string Url { get; private set; }

        public void Start()
        {
            _listener.Start();
            Thread thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(state => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath;
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + context.Request.Headers["Range"]);
                if (path == "/upgrade/filelist")
                {
                    WriteFileList(context);
                }
                else if (path.StartsWith("/file/"))
                {
                    WriteFile(context, path.Substring("/file/".Length));
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                context.Response.StatusCode = 500;
            }
            finally
            {
                context.Response.Close();
            }
        }

        private void WriteFileList(HttpListenerContext context)
        {
            string toolCode = context.Request.QueryString["toolCode"];
            string curVer = context.Request.QueryString["curVer"];
            object answer;
            if (string.IsNullOrEmpty(toolCode))
            {
                answer = new { NeedUpdate = false, ErrorMessage = "toolCode is empty" };
            }
            else
            {
                var files = ListFiles().Select(f => new
                {
                    Name = Path.GetFileName(f.Key),
                    Path = (Path.GetDirectoryName(f.Key) ?? string.Empty).Replace('/', '\\'),
                    Md5 = Md5Hex(File.ReadAllBytes(f.Value)),
                    UuidName = UuidName(f.Key),
                    Size = new FileInfo(f.Value).Length,
                    FilePath = "file/" + UuidName(f.Key),
                    NeedReg = 0,
                    Version = _latestVer
                }).ToList();
                answer = new { NeedUpdate = IsOlder(curVer, _latestVer), LatestVer = _latestVer, Files = files };
            }
            Write(context, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer)), "application/json; charset=utf-8");
        }

        private void WriteFile(HttpListenerContext context, string uuidName)
        {
            KeyValuePair<string, string> file = ListFiles().FirstOrDefault(f => UuidName(f.Key) == uuidName);
            if (file.Value == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            byte[] data = File.ReadAllBytes(file.Value);
            string range = context.Request.Headers["Range"];
            if (!string.IsNullOrEmpty(range) && range.StartsWith("bytes="))
            {
                string[] bounds = range.Substring("bytes=".Length).Split('-');
                long from = long.Parse(bounds[0]);
                long to = bounds.Length > 1 && bounds[1].Length > 0 ? Math.Min(long.Parse(bounds[1]), data.Length - 1) : data.Length - 1;
                if (from > to)
                {
                    context.Response.StatusCode = 416;
                    return;
                }
                context.Response.StatusCode = 206;
                context.Response.AddHeader("Content-Range", "bytes " + from + "-" + to + "/" + data.Length);
                data = data.Skip((int)from).Take((int)(to - from + 1)).ToArray();
            }
            Write(context, data, "application/octet-stream");
        }

        private static void Write(HttpListenerContext context, byte[] data, string contentType)
        {
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Relative path (with '/') to full path of every file under the folder, read anew on each request.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> ListFiles()
        {
            return Directory.GetFiles(_folder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new KeyValuePair<string, string>(f.Substring(_folder.Length).TrimStart('/', '\\').Replace('\\', '/'), f));
        }

        /// <summary>
        /// A stable unique name for a relative path.
        /// </summary>
        private static string UuidName(string relativePath)
        {
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(relativePath))).ToString("N");
            }
        }

        private static string Md5Hex(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(data).Select(b => b.ToString("x2")));
            }
        }

        private static bool IsOlder(string curVer, string latestVer)
        {
            Version cur;
            Version latest;
            if (Version.TryParse(curVer, out cur) && Version.TryParse(latestVer, out latest))
            {
                return cur < latest;
            }
            return !string.Equals(curVer, latestVer, StringComparison.Ordinal);
        }
    }
}
