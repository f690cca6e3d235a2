// Stand-in for the marketplaces' and couriers' servers: the HTTP side, /<platform>/<path> handed to that platform's handler.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace MarketServer
{
    public class MarketHttpServer
    {
        private readonly HttpListener _listener = new HttpListener();

        private readonly Dictionary<string, Platform> _platforms = new Dictionary<string, Platform>(StringComparer.OrdinalIgnoreCase);

        private readonly Pictures _pictures;

        public MarketHttpServer(DataStore data, int port)
        {
            _pictures = new Pictures(data, _platforms);
            _platforms["kdniao"] = new Kdniao(data);
            _platforms["tms"] = new Tms(data);
            _platforms["anneng"] = new Anneng(data);
            _platforms["best"] = new Best(data);
            _platforms["zto"] = new Zto(data);
            _platforms["yunda"] = new Yunda(data);
            _platforms["fengqiao"] = new Fengqiao(data);
            _platforms["yto"] = new Yto(data);
            _platforms["taobao"] = new Taobao(data);
            _platforms["paipai"] = new Paipai(data);
            _platforms["douyin"] = new Douyin(data);
            _platforms["pdd"] = new Pdd(data);
            _platforms["jd"] = new Jd(data);
            _platforms["ks"] = new Ks(data);
            _platforms["sms"] = new Sms(data);
            _platforms["zhe800"] = new Zhe800(data);
            _platforms["weimob"] = new Weimob(data);
            _platforms["mengdian"] = new Mengdian(data);
            _platforms["meilishuo"] = new Meilishuo(data);
            _platforms["youzan"] = new Youzan(data);
            _platforms["dangdang"] = new Dangdang(data);
            _platforms["mt"] = new Mengtui(data);
            _platforms["vip"] = new Vipshop(data);
            _platforms["ixvonex"] = new Ixvonex(data);
            _platforms["amazon"] = new Amazon(data);
            _platforms["juanpi"] = new Juanpi(data);
            _platforms["haoshiqi"] = new Haoshiqi(data);
            _platforms["zzpt"] = new Zzpt(data);
            _platforms["suning"] = new Suning(data);
            DYDDOrderPrint.AddTo(_platforms["douyin"], data);
            DouyinWaybill.AddTo(_platforms["douyin"], data);
            DouyinCipher.AddTo(_platforms["douyin"], data);
            DouyinDistribute.AddTo(_platforms["douyin"], data);
            JdAlpha.AddTo(_platforms["jd"], data);
            _platforms["beike"] = new Beike(data);
            _platforms["fanli"] = new Fanli(data);
            _platforms["fcc"] = new Fcc(data);
            _platforms["eleme"] = new Eleme(data);
            _platforms["xp"] = new Shopee(data);
            ShopeeWaybill.AddTo(_platforms["xp"], data);
            _platforms["jg"] = new Jingua(data);
            DDDDOrderPrint.AddTo(_platforms["pdd"], data);
            PddWaybill.AddTo(_platforms["pdd"], data);
            _platforms["rrd"] = new Rrd(data);
            _platforms["cct"] = new Chuchutong(data);
            _platforms["ccj"] = new Chuchujie(data);
            _platforms["pqd"] = new Pqd(data);
            _platforms["yhd"] = new Yhd(data);
            _platforms["beibei"] = new Beibei(data);
            _platforms["gallator"] = new Gallator(data);
            _platforms["weidian"] = new Weidian(data);
            _platforms["mogujie"] = new Mogujie(data);
            _platforms["zy"] = new ZyScanInput(data);
            Url = "http://127.0.0.1:" + port + "/";
            // Any host name: a call that the program sends to a vendor's http address through its proxy setting
            // (system.net/defaultProxy, this server) comes with the full address, whose host names the platform (Hosts).
            _listener.Prefixes.Add("http://*:" + port + "/");
        }

        public string Url { get; private set; }

        /// <summary>
        /// The vendors' http addresses that the program calls itself (with its own HttpWebRequest), by host: the platform that answers them.
        /// </summary>
        private static readonly Dictionary<string, string> Hosts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["tokens.example"] = "taobao",
            ["taobao.vendor.example"] = "taobao",
            ["pdd.xingfan.example"] = "douyin",
            ["api.ordertool.example"] = "pdd",
            ["relay.vendor.example"] = "youzan",
            ["sop.example"] = "jd",
            ["orders.example"] = "zy",
            ["www.kuaidi100.com"] = "kdniao"
        };

        public void Start()
        {
            _listener.Start();
            _listener.BeginGetContext(OnContext, null);
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(ar);
            }
            catch (Exception)
            {
                return;
            }
            _listener.BeginGetContext(OnContext, null);
            try
            {
                MarketCall call = ReadCall(context.Request);
                if (_pictures.Serve(context, call))
                {
                    return;
                }
                string answer = Answer(call);
                if (!_platforms.ContainsKey(call.Platform))
                {
                    // nobody answers that address (e.g. a vendor's picture or page through the program's proxy setting)
                    context.Response.StatusCode = 404;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = (answer.StartsWith("<") ? "text/xml" : "application/json") + "; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + call.Platform + "/" + call.Path + " " + MethodOf(call) + " -> " + (answer.Length > 100 ? answer.Substring(0, 100) : answer));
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

        private string MethodOf(MarketCall call)
        {
            Platform platform;
            return _platforms.TryGetValue(call.Platform, out platform) ? platform.MethodOf(call) : string.Empty;
        }

        internal string Answer(MarketCall call)
        {
            Platform platform;
            if (!_platforms.TryGetValue(call.Platform, out platform))
            {
                return "{\"error\":\"no such platform: " + call.Platform + "\"}";
            }
            string method = platform.MethodOf(call) ?? string.Empty;
            Func<MarketCall, string> handler;
            if (!platform.Handlers.TryGetValue(method, out handler))
            {
                return platform.Error(call, "404", "unknown method: " + method);
            }
            try
            {
                return handler(call);
            }
            catch (MarketError err)
            {
                return platform.Error(call, err.Code, err.Message);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                return platform.Error(call, "500", ex.Message);
            }
        }

        private static MarketCall ReadCall(HttpListenerRequest request)
        {
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            NameValueCollection form = HttpUtility.ParseQueryString(request.Url.Query);
            string contentType = request.ContentType ?? string.Empty;
            if (body.Length > 0 && contentType.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
            {
                form.Add(HttpUtility.ParseQueryString(body, Encoding.UTF8));
            }
            string path = request.Url.AbsolutePath.Trim('/');
            string platform;
            if (Hosts.TryGetValue(request.Url.Host, out platform))
            {
                path = platform + "/" + request.Url.Host + "/" + path;
            }
            else if (request.Url.HostNameType == UriHostNameType.Dns && request.Url.Host != "localhost")
            {
                // another vendor's address: answered as an unknown platform of that host name
                path = request.Url.Host + "/" + path;
            }
            int slash = path.IndexOf('/');
            return new MarketCall
            {
                Platform = slash < 0 ? path : path.Substring(0, slash),
                Path = slash < 0 ? string.Empty : path.Substring(slash + 1),
                Form = form,
                Body = body,
                Host = request.Url.Authority,
                Headers = request.Headers
            };
        }
    }
}
