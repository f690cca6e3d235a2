// Renrafen.Tool.ComModule.Commom.DownloadContentPic: the pictures of an item's html description (find them, save them locally, read back their source), written from the item modules' callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 商品描述中的图片：下载到本地、取来源地址、去掉无用图片
    /// </summary>
    public static partial class DownloadContentPic
    {
        /// <summary>
        /// 一个完整的img元素
        /// </summary>
        public static string _imgPatern = @"<img\b[^>]*>";

        /// <summary>
        /// img元素中src的网址（第1组）
        /// </summary>
        public static string _patternUrl = @"\bsrc\s*=\s*[""']?([^""'\s>]+)[""']?";

        /// <summary>
        /// 下载失败的图片换成的占位地址，搬迁和上传时不算作图片
        /// </summary>
        public static string _baohuSrcUrl = "about:blank";

        private static string _patternOSrc = @"\bosrc\s*=\s*[""']?([^""'\s>]+)[""']?";

        /// <summary>
        /// img元素的来源地址(oSrc，没有时为src) -> 当前src
        /// </summary>
        public static Dictionary<string, string> GetSourceUrlDic(string imgTag)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(imgTag))
            {
                return dic;
            }
            Match src = Regex.Match(imgTag, _patternUrl, RegexOptions.IgnoreCase);
            if (!src.Success)
            {
                return dic;
            }
            Match oSrc = Regex.Match(imgTag, _patternOSrc, RegexOptions.IgnoreCase);
            dic[oSrc.Success ? oSrc.Groups[1].Value : src.Groups[1].Value] = src.Groups[1].Value;
            return dic;
        }

        /// <summary>
        /// 去掉没有地址和下载失败（占位地址）的图片
        /// </summary>
        public static string RemoveUselessPictures(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return content;
            }
            return Regex.Replace(content, _imgPatern, m =>
            {
                Match src = Regex.Match(m.Value, _patternUrl, RegexOptions.IgnoreCase);
                return !src.Success || src.Groups[1].Value == _baohuSrcUrl ? string.Empty : m.Value;
            }, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 下载描述中的网络图片到path，src换成本地文件地址（来源记在oSrc）；下载过的地址（movedUrls）不再下载。
        /// 下载失败的图片换成占位地址；目录或文件写不了时isError为true，描述不变。
        /// </summary>
        public static string DownloadItemContentPic(int itemId, string content, string path, bool isTaobao5, ref Dictionary<string, string> movedUrls, ref bool isError)
        {
            if (string.IsNullOrEmpty(content))
            {
                return content;
            }
            Dictionary<string, string> moved = movedUrls ?? new Dictionary<string, string>();
            bool error = false;
            int index = 0;
            string result = Regex.Replace(content, _imgPatern, m =>
            {
                Match src = Regex.Match(m.Value, _patternUrl, RegexOptions.IgnoreCase);
                string url = src.Success ? src.Groups[1].Value : string.Empty;
                if (error || !url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                {
                    return m.Value;
                }
                string localPath;
                lock (moved)
                {
                    moved.TryGetValue(url, out localPath);
                }
                if (localPath == null)
                {
                    string ext = Path.GetExtension(new Uri(url).AbsolutePath);
                    localPath = Path.Combine(path, itemId + "_" + (index++) + (string.IsNullOrEmpty(ext) ? ".jpg" : ext));
                    try
                    {
                        Directory.CreateDirectory(path);
                        using (WebClient client = new WebClient())
                        {
                            File.WriteAllBytes(localPath, client.DownloadData(url));
                        }
                    }
                    catch (WebException ex)
                    {
                        Log.WriteLog("下载描述图片失败：" + url, ex);
                        localPath = null;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("保存描述图片失败：" + url, ex);
                        error = true;
                        return m.Value;
                    }
                    if (localPath != null)
                    {
                        lock (moved)
                        {
                            moved[url] = localPath;
                        }
                    }
                }
                string newSrc = localPath == null ? _baohuSrcUrl : (isTaobao5 ? "FILE:///" + localPath.Replace('\\', '/') : localPath);
                return m.Value.Substring(0, src.Index) + "src=\"" + newSrc + "\" oSrc=\"" + url + "\"" + m.Value.Substring(src.Index + src.Length);
            }, RegexOptions.IgnoreCase);
            movedUrls = moved;
            if (error)
            {
                isError = true;
                return content;
            }
            return result;
        }
    }
}
