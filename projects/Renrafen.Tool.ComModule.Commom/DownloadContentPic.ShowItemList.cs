// Renrafen.Tool.ComModule.Commom.DownloadContentPic: the description-picture jobs of the ShowItemList module (picture addresses, download with a result record, anti-theft pictures, mobile description), written from their callers.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.Commom
{
    public static partial class DownloadContentPic
    {
        /// <summary>
        /// 描述中所有img元素的src地址（按出现顺序，不含占位地址）
        /// </summary>
        public static List<string> GetAllPicUrlByItemContent(string content)
        {
            List<string> urls = new List<string>();
            if (string.IsNullOrEmpty(content))
            {
                return urls;
            }
            foreach (Match img in Regex.Matches(content, _imgPatern, RegexOptions.IgnoreCase))
            {
                Match src = Regex.Match(img.Value, _patternUrl, RegexOptions.IgnoreCase);
                if (src.Success && src.Groups[1].Value != _baohuSrcUrl)
                {
                    urls.Add(src.Groups[1].Value);
                }
            }
            return urls;
        }
            /// <summary>
        /// 同6个参数的下载；另把每张下载到本地的图片记入picResults（本地文件 -> 原地址）。
        /// isCompress 和 stopView：调用方都传 false / null，不影响下载。
        /// </summary>
        public static string DownloadItemContentPic(int itemId, string content, string path, bool isTaobao5, bool isCompress,
            ref Dictionary<string, string> movedUrls, ref bool isError, IViewStop stopView, Dictionary<string, string> picResults)
        {
            Dictionary<string, string> moved = movedUrls ?? new Dictionary<string, string>();
            string result = DownloadItemContentPic(itemId, content, path, isTaobao5, ref moved, ref isError);
            movedUrls = moved;
            if (picResults != null && !string.IsNullOrEmpty(result))
            {
                foreach (Match img in Regex.Matches(result, _imgPatern, RegexOptions.IgnoreCase))
                {
                    foreach (KeyValuePair<string, string> pair in GetSourceUrlDic(img.Value))
                    {
                        if (pair.Key != pair.Value && pair.Value != _baohuSrcUrl)
                        {
                            picResults[pair.Value] = pair.Key;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 防盗链图片：已下载到本地的图片（picResults：本地文件 -> 原地址）用本地文件，去掉来源记录；没下载成功的图片去掉
        /// </summary>
        public static string ProtectPic(string content, Dictionary<string, string> picResults)
        {
            if (string.IsNullOrEmpty(content))
            {
                return content;
            }
            return Regex.Replace(content, _imgPatern, m =>
            {
                Match src = Regex.Match(m.Value, _patternUrl, RegexOptions.IgnoreCase);
                if (!src.Success || picResults == null || !picResults.ContainsKey(src.Groups[1].Value))
                {
                    return string.Empty;
                }
                return Regex.Replace(m.Value, _patternOSrc, string.Empty, RegexOptions.IgnoreCase);
            }, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 手机详情（wapDesc 的内容）：描述中的图片依次成为 img 段，图片之间的文字成为 txt 段；
        /// isFilterChar 时去掉 filterChar（逗号分隔）中的词。图片用本地下载的原地址（picResults）。
        /// </summary>
        public static string GetMobileDesc(int itemId, string content, string mobilePicPath, Dictionary<string, string> picResults,
            bool isCreateAllPic, bool isFilterChar, string filterChar)
        {
            if (string.IsNullOrEmpty(content))
            {
                return string.Empty;
            }
            StringBuilder desc = new StringBuilder();
            int last = 0;
            foreach (Match img in Regex.Matches(content, _imgPatern, RegexOptions.IgnoreCase))
            {
                AppendMobileText(desc, content.Substring(last, img.Index - last), isFilterChar, filterChar);
                last = img.Index + img.Length;
                Match src = Regex.Match(img.Value, _patternUrl, RegexOptions.IgnoreCase);
                if (!src.Success || src.Groups[1].Value == _baohuSrcUrl)
                {
                    continue;
                }
                string url;
                if (picResults == null || !picResults.TryGetValue(src.Groups[1].Value, out url))
                {
                    url = src.Groups[1].Value;
                }
                desc.Append("<img>").Append(url).Append("</img>");
            }
            AppendMobileText(desc, content.Substring(last), isFilterChar, filterChar);
            return desc.ToString();
        }

        private static void AppendMobileText(StringBuilder desc, string html, bool isFilterChar, string filterChar)
        {
            string text = System.Net.WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", string.Empty)).Trim();
            if (isFilterChar && !string.IsNullOrEmpty(filterChar))
            {
                foreach (string word in filterChar.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    text = text.Replace(word, string.Empty);
                }
            }
            if (text.Length > 0)
            {
                desc.Append("<txt>").Append(System.Security.SecurityElement.Escape(text)).Append("</txt>");
            }
        }
    }
}
