using System;
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 网址工具：打开浏览器、拼接/移除/读取查询参数、创建请求
    /// </summary>
    public static partial class UrlUtil
    {
        /// <summary>
        /// 用系统默认浏览器打开网址
        /// </summary>
        public static void OpenUrlUseDefaultBrowser(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            try
            {
                Process.Start(url);
            }
            catch (System.Exception ex)
            {
                // Mono 在 Linux 上不把网址交给桌面的默认浏览器，改由 xdg-open 打开
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    try
                    {
                        Process.Start(new ProcessStartInfo("xdg-open", "\"" + url + "\"") { UseShellExecute = false });
                        return;
                    }
                    catch (System.Exception)
                    {
                    }
                }
                Log.WriteLog("打开网址失败：" + url, ex);
            }
        }

        /// <summary>
        /// 在网址后追加参数 name=value（值原样拼接）；未给参数名时原样返回
        /// </summary>
        public static string AddParmToUrl(string url, string parmName = null, string parmValue = null)
        {
            if (string.IsNullOrEmpty(parmName))
            {
                return url;
            }
            url = url ?? string.Empty;
            string separator = url.Contains("?") ? (url.EndsWith("?") || url.EndsWith("&") ? string.Empty : "&") : "?";
            return url + separator + parmName + "=" + parmValue;
        }

        /// <summary>
        /// 移除网址中的参数 name
        /// </summary>
        public static string RemoveParmFromUrl(string url, string parmName)
        {
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(parmName))
            {
                return url;
            }
            return Regex.Replace(url, @"([?&])" + Regex.Escape(parmName) + @"=[^&#]*(&|$)", m => m.Groups[2].Value == "&" ? m.Groups[1].Value : string.Empty);
        }

        /// <summary>
        /// 读取网址（或查询串）中参数 name 的值，没有时返回空串
        /// </summary>
        public static string GetParmValueFromUrl(string url, string parmName)
        {
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(parmName))
            {
                return string.Empty;
            }
            int q = url.IndexOf('?');
            string query = q >= 0 ? url.Substring(q + 1) : url;
            int hash = query.IndexOf('#');
            if (hash >= 0)
            {
                query = query.Substring(0, hash);
            }
            foreach (string pair in query.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0 && pair.Substring(0, eq) == parmName)
                {
                    return HttpUtility.UrlDecode(pair.Substring(eq + 1));
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 创建 HTTP 请求
        /// </summary>
        public static HttpWebRequest GetHttpWebRequest(string url)
        {
            return (HttpWebRequest)WebRequest.Create(url);
        }

        /// <summary>
        /// 是否为 http/https 绝对网址
        /// </summary>
        public static bool IsValidUrl(string url)
        {
            return DataDetect.IsValidUrl(url, true);
        }
    }

    /// <summary>
    /// 数据格式检测
    /// </summary>
    public static partial class DataDetect
    {
        /// <summary>
        /// 是否为网址；requireProtocol 为 false 时不带 http(s):// 的网址也算
        /// </summary>
        public static bool IsValidUrl(string url, bool requireProtocol)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            url = url.Trim();
            if (!requireProtocol && !Regex.IsMatch(url, @"^[a-zA-Z][a-zA-Z0-9+.-]*://"))
            {
                url = "http://" + url;
            }
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                && uri.Host.Length > 0 && (uri.Host.Contains(".") || uri.Host == "localhost");
        }

        /// <summary>
        /// 是否为整数
        /// </summary>
        public static bool IsInt(object value)
        {
            int i;
            return value != null && int.TryParse(value.ToString().Trim(), out i);
        }

        /// <summary>
        /// 是否为电子邮箱地址
        /// </summary>
        public static bool IsEmail(string value)
        {
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value.Trim(), @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");
        }
    }
}
