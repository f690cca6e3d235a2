/*
 * Finds image references in item description HTML and decides which of them should be moved.
 * GetMatchPicPath scans the content with PATTERN, and each whole match goes to GetSourceUrlDic.
 * That method turns the match into a dictionary from HTML-decoded URL to the raw text it came
 * from. The callers then test each key: GetPhotoNumWhichCanMove counts the keys that CanMovePhoto
 * accepts, while NeedMovePhoto stops at the first key that settles the answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool.ToolDataAccess;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.ToTaoBaoDataPackage.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.Common
{
    /// <summary>
    /// 检查itemContent中的图片
    /// </summary>
    public class CheckItemContentPic
    {
        //不含两边的标签，只检测图片路径
        public static readonly string PATTERN_LOCAL_FILE = "(?<url>file:///[^\\u0022]+\\.(?:jpg|gif|bmp|png|jpeg))[\\s\\u0022]?";//local
        /// 查找 <img../> 标签
        public static readonly string PATTERN = "<\\s*img\\s+[^>]*(src)+[^>]*|http[s]?://[^<>\\s&\\u0022]+\\.(?:jpg|gif|bmp|png|jpeg)[^<>\"\\s\\(\\)]*|(?<=background=[\"]?)(http[s]?://)+[^>\\s\"]*|(?<=background=[\"]?)file://[^>\"]*\\.(?:jpg|gif|bmp|png|jpeg)";
        /// 在 <img../>标签中，获取 alt 和 src。
        public static readonly string PATTERN_SRC = "alt=(?(\")\"([^\"]+?)\"|\\s*[^\\s]*)|src=(?(\")\"([^\"]+?)\"|\\s*[^\\s]*)";
        /// <summary>
        /// Used as a fallback test on text that failed DataDetect.IsValidUrl; as an alternation it
        /// matches either an http URL ending in .jpg or any text containing .gif.
        /// </summary>
        public static readonly string SRC = @"http://[\S]+?\.jpg|\.gif";
        private static Dictionary<int, string> _dicShopIdToUserId = new Dictionary<int, string>();//key:ShopId value:userId

        public static MatchCollection GetMatchPicPath(string itemContent)
        {
            //第二种正则替换： 捕获图片的路径 
            return Regex.Matches(itemContent, PATTERN, RegexOptions.IgnoreCase);
        }

        #region 淘宝助手2.7的实现
        /// <summary>
        /// 获取店铺标识
        /// </summary> 
        private static string GetShopSign(Sys_shop shop)
        {
            if (shop == null)
            {
                return string.Empty;
            }
            // Joins Sysid and the Base64 of the UTF-8 username with an underscore; for Sysid 1 and
            // username "ab" this gives "1_YWI=". A null shop gives an empty string.
            return shop.Sysid + "_" + Convert.ToBase64String(Encoding.UTF8.GetBytes(shop.Username));
        }
        #region 淘宝助手3.0 
        /// <summary>
        /// Counts every source URL, across all matches, that CanMovePhoto accepts for the given
        /// space type. URLs are collected per match, so the same URL in two tags counts twice.
        /// Empty content or no matches give 0.
        /// </summary>
        public static int GetPhotoNumWhichCanMove(string itemContent, PicMoveViewEntity.PicSpaceTypeEnum spaceType, Sys_shop shop, bool needCheckShopSign)
        {
            int num = 0;
            if (string.IsNullOrEmpty(itemContent))
                return num;

            MatchCollection mcs = GetMatchPicPath(itemContent);

            if (mcs.Count <= 0)
                return 0;

            for (int j = 0; j < mcs.Count; j++)
            {
                string value = mcs[j].Groups[0].Value;
                if (!string.IsNullOrEmpty(value))
                {
                    Dictionary<string, string> sourceUrlDic = GetSourceUrlDic(value);
                    if (sourceUrlDic.Count > 0)
                    {
                        foreach (var item in sourceUrlDic)
                        {
                            string sourceUrl = item.Key;
                            if (!string.IsNullOrEmpty(sourceUrl))
                            {
                                if (CanMovePhoto(sourceUrl, shop, spaceType))
                                    num++;
                            }
                        }
                    }
                }
            }

            return num;
        }

        /// <summary>
        /// Local file references are movable for any space type. For tBuyer, the checked short-link
        /// prefix is refused, any URL without taobaocdn is accepted, and a taobaocdn URL is
        /// accepted only if it contains "!!". Every other case, including http URLs for other space
        /// types, returns false.
        /// </summary>
        public static bool CanMovePhoto(string sourceUrl, Sys_shop shop, PicMoveViewEntity.PicSpaceTypeEnum spaceType)
        {
            if (string.IsNullOrEmpty(sourceUrl))
                return false;

            if (sourceUrl.IndexOf("file://", StringComparison.OrdinalIgnoreCase) >= 0)
                return true;

            if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.tBuyer)
            {
                if (sourceUrl.StartsWith("http://t.cn/", StringComparison.OrdinalIgnoreCase))
                    return false;

                if (sourceUrl.IndexOf("taobaocdn") < 0)
                    return true;

                if (sourceUrl.IndexOf("!!") >= 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 获取 src 与 alt 
        /// </summary> 
        public static Dictionary<string, string> GetSourceUrlDic(string mValue)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            List<string> matchUrlList = new List<string>();
            if (mValue == null || string.IsNullOrEmpty(mValue))
                return result;

            string url = string.Empty, validUrl = string.Empty;

            // A match from PATTERN's bare-URL alternative is already a URL, so it is returned as
            // its own key and value without further checks.
            if (mValue.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                url = mValue;
                validUrl = mValue;
                result[url] = validUrl;
                return result;
            }

            string input = string.Empty;

            MatchCollection ms_file = Regex.Matches(mValue, PATTERN_LOCAL_FILE);
            if (ms_file != null && ms_file.Count > 0)
            {
                foreach (Match m in ms_file)
                {
                    input = m.Groups["url"].Value;
                    if (!string.IsNullOrEmpty(input.Trim()))
                        matchUrlList.Add(input);
                }
            }
            else
            {
                // PATTERN_SRC matches alt= as well as src=, so alt text enters the list too and is
                // kept only if it later passes a URL check.
                MatchCollection ms = Regex.Matches(mValue, PATTERN_SRC);
                if (ms != null)
                {
                    foreach (Match m in ms)
                    {
                        input = m.Groups[0].Value;
                        if (!matchUrlList.Contains(input))
                            matchUrlList.Add(input);
                    }
                }

                // input holds the last match seen. It is empty when the tag had no alt or src
                // attribute, and the method then returns an empty map.
                if (string.IsNullOrEmpty(input) || !Regex.IsMatch(input, PATTERN_SRC))
                    return result;
            }

            // Sorting fixes the processing order, so when two raw texts decode to the same key,
            // the one that sorts later supplies the stored value.
            matchUrlList.Sort();

            int startIndex, urlLength, index;
            bool gotUrl;

            foreach (string match in matchUrlList)
            {
                // Quoted form: the text between the first and last double quote is taken. For
                // src="a.jpg", startIndex is 5 and urlLength is 10 - 4 - 1 = 5, giving a.jpg.
                if (match.IndexOf('"') > 0)
                {
                    startIndex = match.IndexOf('"') + 1;
                    urlLength = match.LastIndexOf('"') - match.IndexOf('"') - 1;
                    if (startIndex >= 0 && urlLength > 0)
                    {
                        validUrl = match.Substring(startIndex, urlLength);
                        url = HttpUtility.HtmlDecode(validUrl);
                    }
                }
                else if (match.Substring(match.Length - 1, 1) == "/")
                {
                    startIndex = match.IndexOf('=') + 1;
                    urlLength = match.Length - match.IndexOf('=') - 2;
                    if (startIndex >= 0 && urlLength > 0)
                    {
                        validUrl = match.Substring(startIndex, urlLength);
                        url = HttpUtility.HtmlDecode(validUrl);
                    }
                }
                else
                {
                    // Otherwise everything after the first '=' is taken. A local path with no '='
                    // gives IndexOf -1, so index is 0 and the whole path is used.
                    index = match.IndexOf('=') + 1;
                    if (index >= 0)
                    {
                        validUrl = match.Substring(index);
                        url = HttpUtility.HtmlDecode(validUrl);
                    }
                }

                gotUrl = true;
                if (url.IndexOf("file:///", StringComparison.OrdinalIgnoreCase) >= 0 || url.IndexOf("file:\\\\", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    try
                    {
                        new Uri(url); // ']' 暂时认为是合法的 path name，进行过滤  
                    }
                    catch (Exception)
                    {
                        gotUrl = false;
                    }
                }
                else
                {
                    // Other text is checked with DataDetect.IsValidUrl; text that fails it is
                    // still stored when it matches SRC.
                    gotUrl = DataDetect.IsValidUrl(url, false);
                    if (!gotUrl)
                    {
                        if (Regex.IsMatch(url, SRC))
                        {
                            result[url] = validUrl;
                        }
                    }

                }
                // A valid URL is stored unless it is blank after trimming.
                if (gotUrl && !string.IsNullOrEmpty(url.Trim()))
                {
                    result[url] = validUrl;
                }
            }
            return result;
        }
        #endregion
        #region 判断是否要搬家图片（包含安装文件夹中的图片,现在淘宝助手会刷新图片地址，现在不区分是否搬过，已经搬过的文件也会搬家）
        /// <summary>
        /// 返回true表示要搬家
        /// </summary>
        /// <param name="itemContent"></param>
        /// <returns></returns>
        public static bool NeedMovePhoto(string itemContent, Sys_shop shop)
        {
            // Only shops whose Sysid is 1 are examined; a null shop or any other Sysid means no
            // move.
            if (shop == null)
                return false;

            int shopId = shop.Id;
            int taoBaoId = shop.Sysid;

            if (taoBaoId == 1)
            {
                return NeedMovePhotoForTaobao(itemContent, shopId);
            }

            return false;
        }

        /// <summary>
        /// 返回true表示要搬家
        /// </summary>
        /// <param name="itemContent"></param>
        /// <returns></returns>
        private static bool NeedMovePhotoForTaobao(string itemContent, int shopId)
        {
            if (string.IsNullOrEmpty(itemContent))
                return false;
            MatchCollection mcs = GetMatchPicPath(itemContent);
            foreach (Match m in mcs)
            {
                string value = m.Groups[0].Value;
                Dictionary<string, string> sourceUrlDic = GetSourceUrlDic(value);
                if (sourceUrlDic.Count > 0)
                {
                    foreach (var item in sourceUrlDic)
                    {
                        string sourceUrl = item.Key;
                        if (!string.IsNullOrEmpty(sourceUrl))
                        {
                            if (sourceUrl.IndexOf("t.picrelay.example", StringComparison.OrdinalIgnoreCase) >= 0)//特殊处理
                                return false;

                            if (sourceUrl.IndexOf("taobaocdn", StringComparison.OrdinalIgnoreCase) < 0)
                                return true;
                            if (sourceUrl.IndexOf("file://", StringComparison.OrdinalIgnoreCase) >= 0)
                                return true;
                            if (sourceUrl.IndexOf("!!") >= 0)
                                return true;

                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 获取淘宝的userId
        /// </summary>
        /// <returns></returns>
        private static IList<string> GetTaobUserId()
        {
            // Collects the UserId of each shop from ToolServer.ShopData.GetShops, converted with
            // DataConvert.ToString; a null or empty shop list yields an empty list.
            IList<string> idList = new List<string>();
            IList<Sys_shop> shops = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShops();
            if (shops == null || shops.Count == 0)
                return idList;

            foreach (Sys_shop shop in shops)
            {
                idList.Add(DataConvert.ToString( shop.UserId));
            }
            return idList;
        }
        #endregion
        #endregion

    }
}
