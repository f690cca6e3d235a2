using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;

namespace Renrafen.Tool.ComModule.PicMove.Common
{
    public class CheckItemContentPic
    {
        public static readonly string PATTERN_LOCAL_FILE = "(?<url>file:///[^\\u0022]+\\.(?:jpg|gif|bmp|png|jpeg))[\\s\\u0022]?";
        public static readonly string PATTERN = @"<\s*img\s+[^>]*(src)+[^>]*|http[s]?://[^<>\s&\u0022]+\.(?:jpg|gif|bmp|png|jpeg)[^<>""\s\(\)]*|(?<=background=[""]?)(http[s]?://)+[^>\s""]*|(?<=background=[""]?)file://[^>""]*\.(?:jpg|gif|bmp|png|jpeg)";
        /// <summary>
        /// Matches alt= or src= attributes. The conditional (?(\")...) takes the quoted text up to
        /// the next quote when a quote follows '='; otherwise it takes optional spaces and a run of
        /// non-space characters. Group 0 keeps the "alt=" or "src=" prefix, so GetSourceUrlDic
        /// strips it later using the quotes or the first '='.
        /// </summary>
        public static readonly string PATTERN_SRC = "alt=(?(\")\"([^\"]+?)\"|\\s*[^\\s]*)|src=(?(\")\"([^\"]+?)\"|\\s*[^\\s]*)"; 
        /// <summary>
        /// Used only as a fallback for values that fail URL validation. It matches either an http
        /// URL ending in .jpg or any occurrence of .gif.
        /// </summary>
        public static readonly string SRC = @"http://[\S]+?\.jpg|\.gif";

        private static Dictionary<int, string> _dicShopIdToUserId = new Dictionary<int, string>();
        #region Public method

        /// <summary>
        /// Case-insensitive, to match tags written as IMG or SRC. Callers check for empty content
        /// first, because Regex.Matches throws on a null input.
        /// </summary>
        public static MatchCollection GetMatchPicPath(string itemContent)
        {
            return Regex.Matches(itemContent, PATTERN, RegexOptions.IgnoreCase);
        }

        #region 判断是否可以移动图片  需要权限的提示 
        /// <summary>
        /// Example: Sysid 3 and Username "ab" give "3_YWI=". CanMovePhoto looks for this text
        /// inside a URL to recognise images this shop has already processed.
        /// </summary>
        private static string GetShopSign(ToolBox.DbEntity.Sys_shop shop)
        {
            if (shop == null) return string.Empty;
            return (shop.Sysid + "_" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(shop.Username)));
        }
        /// <summary>
        /// 获取宝贝中能够移动图片的数量   先通过平台判断图片是否能移动（避免同源） 再判断签名----
        /// </summary>
        /// <param name="itemContent">宝贝内容</param>
        /// <param name="spaceType">平台</param>
        /// <param name="shop">店铺</param>
        /// <param name="needCheckShopSign">是否去掉自己编辑过的图片</param>
        /// <returns></returns>
        public static int GetPhotoNumWhichCanMove(string itemContent, PicMoveViewEntity.PicSpaceTypeEnum spaceType, ToolBox.DbEntity.Sys_shop shop, bool needCheckShopSign)
        {
            // Returns 0 for empty content, and also when no fragment matches.
            int total = 0;
            if (string.IsNullOrEmpty(itemContent)) return total;
            MatchCollection matchList = GetMatchPicPath(itemContent);
            if (matchList.Count <= 0)
            {
                return 0;
            }

            #region 获取属性
            int sysId = 0;
            // With a null shop, shopSign stays empty, and that turns off the signature check in
            // CanMovePhoto.
            string shopSign = string.Empty;
            if (shop != null)
            {
                sysId = shop.Id;
                shopSign = GetShopSign(shop);
            }

           
            #endregion


            // One fragment can yield several URLs, such as an img tag with both src and alt, and
            // each is counted. Repeats inside one fragment collapse in the dictionary, but the
            // same URL in two fragments is counted twice.
            for (int i = 0; i < matchList.Count; i++)
            {
                string mValue = matchList[i].Groups[0].Value;
                if (string.IsNullOrEmpty(mValue)) continue;

                Dictionary<string, string> sourceUrlList = GetSourceUrlDic(mValue);
                if (sourceUrlList.Count <= 0)
                {
                    continue;
                }
                foreach (KeyValuePair<string, string> itemSource in sourceUrlList)
                {
                    string srcUrl = itemSource.Key;
                    if (string.IsNullOrEmpty(srcUrl))
                    {
                        continue;
                    }
                    // The dictionary key is the HTML-decoded URL, not the raw attribute text.
                    bool isFromTrue = CanMovePhoto(srcUrl, shop, spaceType, shopSign, needCheckShopSign);
                    if (isFromTrue)
                    {
                        total++;
                    }
                }


            }
            return total;
        }

        public static bool CanMovePhoto(string sourceUrl, ToolBox.DbEntity.Sys_shop shop, PicMoveViewEntity.PicSpaceTypeEnum spaceType, string shopSign, bool needCheckShopSign)
        {
            #region 修正
            if (string.IsNullOrEmpty(sourceUrl))
            {
                return false;
            }
            // Local files count as movable for every space, before spaceType is examined.
            if (sourceUrl.IndexOf("file://", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            // Nothing is ever moved into PicMove_RenrafenSpace except local files.
            if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_RenrafenSpace)
            {
                return false;
            }
            else if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_TaobaoSpace)
            {
                if (sourceUrl.IndexOf("taobaocdn") < 0 && sourceUrl.IndexOf("alicdn") < 0)
                {
                    return true;
                }

                // shop is dereferenced here, so this branch needs a shop. The image is moved only
                // when no path segment of the URL equals this shop's own UserId.
                string userId = Renrafen.CommonUtil.DataConvert.ToString(shop.UserId);
                if (IsMyTaobaoPhoto(sourceUrl, userId))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace)
            {
                // Either marker counts as already hosted on a platform, so the URL is not moved
                // into PicMove_PaipaiSpace.
                if (sourceUrl.IndexOf("qpic.cn") >= 0)
                {
                    return false;
                }
                else if (sourceUrl.IndexOf("360buyimg.com") >= 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_YupooSpace)
            {
                // In this branch and the next two, a foreign host returns true directly; an
                // own-host URL continues to the signature check below.
                if (sourceUrl.IndexOf("pic.yupoo.com") < 0)
                {
                    return true;
                }
            }
            else if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_ZcmSpace)
            {
                if (sourceUrl.IndexOf("myzcm.com") < 0)
                {
                    return true;
                }
            }
            else if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_JingDongSpace)
            {
                if (sourceUrl.IndexOf("360buyimg.com") < 0)
                {
                    return true;
                }
            }
            else if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_AlibbSpace)
            {
                // Every non-local URL counts as movable for PicMove_AlibbSpace, whatever its host.
                return true;
            }

            #endregion

            // Reached only when the branches above did not return. A URL that carries the shop's
            // sign gives false, any other gives true.
            if (needCheckShopSign && !string.IsNullOrEmpty(shopSign))//去掉自己编辑过的图片--包含签名
            {
                if (sourceUrl.Contains(shopSign))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            // Without a sign to compare, an own-host URL is not counted.
            return false;
        }
        #endregion

        #region 获取使用的图片
        /// <summary>
        /// Maps each decoded URL (the key) to the raw text it came from (the value). Because keys
        /// are unique, repeated URLs collapse. Bare URLs are taken as they are; tag fragments are
        /// searched first for local file paths and otherwise for alt=/src= attributes.
        /// </summary>
        public static Dictionary<string, string> GetSourceUrlDic(string mValue)
        {
            Dictionary<string, string> dicSourceUrl = new Dictionary<string, string>();
            List<string> listValue = new List<string>();
            if (string.IsNullOrEmpty(mValue))
            {
                return dicSourceUrl;
            }

            string srcUrl = string.Empty;
            string srcValue = string.Empty;
            // Bare URL fragments from PATTERN's http alternatives need no parsing and no HTML
            // decoding.
            if (mValue.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                srcUrl = mValue;
                srcValue = mValue;
                dicSourceUrl[srcUrl] = srcValue;
            }
            else
            {
                string matchValue = string.Empty;
                // When a fragment holds any local file path, only those paths are used and its
                // attributes are ignored.
                MatchCollection matchLocalFile = Regex.Matches(mValue, PATTERN_LOCAL_FILE);
                Match matchItem;
                if (matchLocalFile!= null && matchLocalFile.Count>0) {
                    foreach (var item in matchLocalFile) {
                        matchItem = (Match)item;
                        matchValue = matchItem.Groups["url"].Value;
                        // The whitespace test uses a trimmed copy, but the untrimmed value is what
                        // gets added.
                        if (!string.IsNullOrEmpty(matchValue.Trim())) {
                            listValue.Add(matchValue);
                        }
                    }
                }
                else
                {
                    // Each match keeps its "src=" or "alt=" prefix. Duplicates are skipped by the
                    // Contains test.
                    MatchCollection matchs = Regex.Matches(mValue, PATTERN_SRC);
                    if (matchs != null)
                    {
                        foreach (var item in matchs)
                        {
                            matchItem = (Match)item;
                            matchValue = matchItem.Groups[0].Value;//src值
                            if (!listValue.Contains(matchValue))
                            {
                                listValue.Add(matchValue);
                            }
                        }
                    }
                    // matchValue still holds the last attribute match, so a fragment with no alt=
                    // or src= attribute returns an empty dictionary here.
                    if (string.IsNullOrEmpty(matchValue) || !Regex.IsMatch(matchValue, PATTERN_SRC))
                    {
                        return dicSourceUrl;
                    }
                }
                

                // Fixes the processing order; with the default comparer, alt= entries come before
                // src= entries. srcUrl and srcValue are declared outside the loop, so an entry
                // whose branch assigns nothing re-examines the previous entry's values.
                listValue.Sort();
                foreach (string itemValue in listValue)
                {
                    //src = "http://aliimg.com/image2.png" target="_blank"
                    if (itemValue.IndexOf('\"') > 0)
                    {
                        int index = itemValue.IndexOf('\"') + 1;
                        int length = itemValue.LastIndexOf('"') - itemValue.IndexOf('"') - 1;
                        if (index >= 0 && length > 0)
                        {
                            srcValue = itemValue.Substring(index, length);
                            srcUrl = HttpUtility.HtmlDecode(srcValue);
                        }
                    }
                    else if (itemValue.Substring(itemValue.Length - 1, 1) == "/")//无双引号，但是以"/"结尾 src=http://xxx.com/aa.jpg/ alt=图片地址
                    {
                        int index = itemValue.IndexOf('=') + 1;//第一个 = 符号后面开始  为开始符
                        int length = itemValue.Length - itemValue.IndexOf('=') - 2;
                        if (index >= 0 && length > 0)
                        {
                            srcValue = itemValue.Substring(index, length);
                            srcUrl = HttpUtility.HtmlDecode(srcValue);
                        }
                    }
                    else
                    {
                        // Takes everything after the first '='. Local file paths contain no '=',
                        // so IndexOf returns -1, index becomes 0, and the whole path passes
                        // through unchanged.
                        int index = itemValue.IndexOf('=') + 1;//第一个 = 符号后面开始  为开始符
                        if (index >= 0)
                        {
                            srcValue = itemValue.Substring(index);
                            srcUrl = HttpUtility.HtmlDecode(srcValue);
                        }

                    }



                    // File paths are validated by whether Uri can parse them. Other values go to
                    // DataDetect.IsValidUrl. alt= values pass through the same checks as src=
                    // values, so they are kept only if they pass.
                    bool isValid = true;
                    if (srcUrl.IndexOf("file:///", StringComparison.OrdinalIgnoreCase) >= 0 || srcUrl.IndexOf(@"file:\\", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        try
                        {
                            Uri newsUri = new Uri(srcUrl);
                        }
                        catch (Exception)
                        {
                            isValid = false;
                        }
                    }
                    else
                    {
                        isValid = Renrafen.CommonUtil.DataDetect.IsValidUrl(srcUrl, false);
                        if (!isValid)
                        {
                            if (Regex.IsMatch(srcUrl, SRC))//图片路径
                            {
                                // A value rejected by IsValidUrl is still kept when it matches the
                                // SRC pattern.
                                dicSourceUrl[srcUrl] = srcValue;
                            }
                        }
                    }
                    // A value is stored only if it is valid and not blank after trimming. Storing
                    // it again under the same key just overwrites the entry.
                    if (isValid && !string.IsNullOrEmpty(srcUrl.Trim()))
                    {
                        dicSourceUrl[srcUrl] = srcValue;
                    }
                }
            }




            return dicSourceUrl;
        }
        #endregion

        /// <summary>
        /// Chooses the helper by comparing shop.Sysid with the enum values. A null shop, or a space
        /// without a helper (Yupoo, Zcm, Renrafen), gives false.
        /// </summary>
        public static bool NeedMovePhoto(string itemContent, ToolBox.DbEntity.Sys_shop shop)
        {
            if (shop == null) return false;

            int shopId = shop.Id;
            int siteId = shop.Sysid;//平台
            if (siteId == Renrafen.Tool.ComModule.PicMove.ViewEntity.PicMoveViewEntity.PicSpaceTypeEnum.PicMove_TaobaoSpace.ToInt32())
            {
                return NeedMovePhotoForTaobao(itemContent, shopId);
            }
            else if (siteId == Renrafen.Tool.ComModule.PicMove.ViewEntity.PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace.ToInt32())
            {
                return NeedMovPhotoForPaipai(itemContent);
            }
            else if (siteId == Renrafen.Tool.ComModule.PicMove.ViewEntity.PicMoveViewEntity.PicSpaceTypeEnum.PicMove_JingDongSpace.ToInt32())
            {
                return NeedMovPhotoForJingdong(itemContent);
            }
            else if (siteId == Renrafen.Tool.ComModule.PicMove.ViewEntity.PicMoveViewEntity.PicSpaceTypeEnum.PicMove_AlibbSpace.ToInt32())
            {
                return NeedMovePhoteForIxvonex(itemContent);
            }
            return false;
        }

        private static bool NeedMovePhoteForIxvonex(string itemContent)
        {
            if (string.IsNullOrEmpty(itemContent)) return false;

            MatchCollection matchs = GetMatchPicPath(itemContent);

            foreach (Match match in matchs)
            {
                string mValue = match.Groups[0].Value;
                Dictionary<string, string> dicSourceUrl = GetSourceUrlDic(mValue);
                if (dicSourceUrl.Count <= 0)
                {
                    continue;
                }

                foreach (KeyValuePair<string, string> item in dicSourceUrl)
                {
                    string sourceUrl = item.Key;
                    if (string.IsNullOrEmpty(sourceUrl))
                    {
                        continue;
                    }
                    //仅仅用于移动本地的图片，并且满足如下过滤规则的图片
                    if (sourceUrl.IndexOf("alicdn.com", StringComparison.OrdinalIgnoreCase) < 0
                        && sourceUrl.IndexOf("ixvonex.com", StringComparison.OrdinalIgnoreCase) <= 0
                        && sourceUrl.IndexOf("aliimg.com", StringComparison.OrdinalIgnoreCase) <= 0)//对非阿里图片的存储，还是需要移动到阿里空间的
                    {
                        return true; //只要有一个图片代表支持移动图片
                    }
                    else if (sourceUrl.IndexOf("file://", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static bool NeedMovPhotoForJingdong(string itemContent)
        {
            if (string.IsNullOrEmpty(itemContent)) return false;

            MatchCollection matchs = GetMatchPicPath(itemContent);

            foreach (Match match in matchs)
            {
                string mValue = match.Groups[0].Value;
                Dictionary<string, string> dicSourceUrl = GetSourceUrlDic(mValue);
                if (dicSourceUrl.Count <= 0)
                {
                    continue;
                }

                foreach (KeyValuePair<string, string> item in dicSourceUrl)
                {
                    string sourceUrl = item.Key;
                    if (string.IsNullOrEmpty(sourceUrl))
                    {
                        continue;
                    }
                    //仅仅用于移动本地的图片，并且满足如下过滤规则的图片
                    if (sourceUrl.IndexOf("360buyimg.com") >= 0)
                    { continue; }
                    if (sourceUrl.IndexOf("file://", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return true;
                    }//对非360buyimg图片的存储，还是需要移动到360空间的
                    if (sourceUrl.IndexOf("360buyimg.com") < 0)
                    {
                        return true; //只要有一个图片代表支持移动图片
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Skips the 360buyimg.com host, then returns true for a local file or for any URL without
        /// the qpic.cn marker. The result is false only if every URL carries one of those two
        /// markers.
        /// </summary>
        private static bool NeedMovPhotoForPaipai(string itemContent)
        {
            if (string.IsNullOrEmpty(itemContent)) return false;

            MatchCollection matchs = GetMatchPicPath(itemContent);

            foreach (Match match in matchs)
            {
                string mValue = match.Groups[0].Value;
                Dictionary<string, string> dicSourceUrl = GetSourceUrlDic(mValue);
                if (dicSourceUrl.Count <= 0)
                {
                    continue;
                }

                foreach (KeyValuePair<string, string> item in dicSourceUrl)
                {
                    string sourceUrl = item.Key;
                    if (string.IsNullOrEmpty(sourceUrl))
                    {
                        continue;
                    }
                    if (sourceUrl.IndexOf("360buyimg.com") >= 0)
                    { continue; }

                    if (sourceUrl.IndexOf("file://", StringComparison.OrdinalIgnoreCase) >= 0)
                    { return true; }

                    //仅仅用于移动本地的图片，并且满足如下过滤规则的图片
                    if (sourceUrl.IndexOf("qpic.cn") < 0)//对非拍拍图片的存储，还是需要移动到拍拍空间的
                    {
                        return true; //只要有一个图片代表支持移动图片
                    }
                }
            }
            return false;
        }

        private static bool NeedMovePhotoForTaobao(string itemContent, int shopId)
        {
            //获取所有淘宝店铺的用户Id数据  
            IList<string> taobUsrIdList = GetTaobUserId();
            // The user id list is loaded before the content is checked. An empty list gives false
            // even for content with local file paths.
            if (taobUsrIdList == null || taobUsrIdList.Count == 0) return false;

            if (string.IsNullOrEmpty(itemContent)) return false;

            MatchCollection matchs = GetMatchPicPath(itemContent);

            foreach (Match match in matchs)
            {
                string mValue = match.Groups[0].Value;
                Dictionary<string, string> dicSourceUrl = GetSourceUrlDic(mValue);
                if (dicSourceUrl.Count <= 0)
                {
                    continue;
                }

                foreach (KeyValuePair<string, string> item in dicSourceUrl)
                {
                    string sourceUrl = item.Key;

                    // Blank URLs and about:blank placeholders are never moved.
                    if (string.IsNullOrEmpty(sourceUrl) || sourceUrl.IndexOf("about:blank") >= 0)
                    {
                        continue;
                    }
                    //仅仅用于移动本地的图片，并且满足如下过滤规则的图片
                    if (IsOtherPeopleTaobaoPhoto(sourceUrl, taobUsrIdList))//对别人的淘宝图片(包括自己其他店铺的图片)，还是需要移动到自己空间的
                    {
                        return true; //只要有一个图片代表支持移动图片
                    }
                    if (sourceUrl.IndexOf("file://", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        #region 判断图片

        /// <summary>
        /// Splits the URL on '/', drops empty parts, and compares each trimmed segment exactly and
        /// case-sensitively with userId. Example: a URL with either marker whose path is
        /// /i1/12345/x.jpg matches userId "12345". URLs without either marker give false.
        /// </summary>
        private static bool IsMyTaobaoPhoto(string sourceUrl, string userId)
        {
            

            if (string.IsNullOrEmpty(sourceUrl))
            {
                return false;
            }
            sourceUrl = sourceUrl.Trim();
            if (sourceUrl.IndexOf("taobaocdn", StringComparison.OrdinalIgnoreCase) < 0 && sourceUrl.IndexOf("alicdn", StringComparison.OrdinalIgnoreCase) < 0)
            {
                return false;
            }
            string[] urlData = sourceUrl.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (urlData != null && urlData.Length > 0)
            {
                for (int i = 0; i < urlData.Length; i++)
                {
                    urlData[i] = urlData[i].Trim();
                    if (urlData[i] == userId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Tests run in order: a qpic.cn marker gives true; the three host markers give false; a
        /// URL without taobaocdn gives true. Otherwise the result is false if any path segment
        /// equals any listed id. Because the list holds the ids of every shop, images from any of
        /// the user's shops do not count as other people's.
        /// </summary>
        private static bool IsOtherPeopleTaobaoPhoto(string sourceUrl, IList<string> userIdList)
        {
            if (string.IsNullOrEmpty(sourceUrl))
            {
                return false;
            }

            if (userIdList == null || userIdList.Count == 0)
            {
                return false;
            }
            sourceUrl = sourceUrl.Trim();
            if (sourceUrl.IndexOf("qpic.cn", StringComparison.OrdinalIgnoreCase) > 0)
            {
                return true;
            }
            else if (sourceUrl.IndexOf("alicdn.com", StringComparison.OrdinalIgnoreCase) > 0 || sourceUrl.IndexOf("ixvonex.com", StringComparison.OrdinalIgnoreCase) >= 0 || sourceUrl.IndexOf("aliimg.com", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return false;
            }
            if (sourceUrl.IndexOf("taobaocdn", StringComparison.OrdinalIgnoreCase) < 0)
            {
                return true;
            }
            string[] urlData = sourceUrl.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (urlData != null && urlData.Length > 0)
            {
                for (int i = 0; i < urlData.Length; i++)
                {
                    urlData[i] = urlData[i].Trim();
                    for (int j = 0; j < userIdList.Count; j++)
                    {
                        // Trims the caller's list entries in place, so the list stays trimmed for
                        // later URLs.
                        userIdList[j] = userIdList[j].Trim();
                        if (urlData[i] == userIdList[j])
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }
        #endregion


        #region 获取淘宝图片数组数据
        /// <summary>
        /// Collects UserId from every shop that ShopData.GetShops returns, with no filter on Sysid,
        /// and gives an empty list when there are none. It is called again on each
        /// NeedMovePhotoForTaobao call.
        /// </summary>
        private static IList<string> GetTaobUserId()
        {
            IList<string> userIds = new List<string>();

            IList<ToolBox.DbEntity.Sys_shop> shops = ToolBox.Tool.ToolServer.ShopData.GetShops();



            if (shops == null || shops.Count == 0)
            {
                return userIds;
            }
            foreach (ToolBox.DbEntity.Sys_shop item in shops)
            {
                userIds.Add(Renrafen.CommonUtil.DataConvert.ToString(item.UserId));
            }
            return userIds;
        }
        #endregion
        #endregion

    }
}
