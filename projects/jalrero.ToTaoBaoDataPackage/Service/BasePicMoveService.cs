/*
 * Shared helpers for services that move pictures. They cover a per-shop cache of picture
 * categories, naming of downloaded image files, downloading image bytes, and building the row
 * shown for one item after a move. GetPictureCategory and GetImgSortExist both read and fill
 * shopCateDic, so the first lookup for a shop id loads its category list and later lookups reuse
 * it. GetSourceUrl and IsLoalPic take an img-tag fragment or an address apart into a source URL or
 * a local file path. Derived services such as PicTransWeiboService call these helpers, and the
 * class holds no state besides the cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Renrafen.ToolBox.DbEntity;
using jalrero.ToTaoBaoDataPackage.IService;

namespace jalrero.ToTaoBaoDataPackage.Service
{
    public class BasePicMoveService
    {
        /// <summary>
        /// Keyed by shop id. An entry is added on the first lookup for a shop and is not refreshed
        /// by these methods. A null list from the shop data lookup is stored as well, so these
        /// methods don't query that shop again.
        /// </summary>
        public Dictionary<int, IList<Sys_pictureCategory>> shopCateDic = new Dictionary<int, IList<Sys_pictureCategory>>();

        /// <summary>
        /// Returns the first category whose Categoryid equals categoryId by ordinal string
        /// comparison. Returns null when the shop has no categories or when none matches.
        /// </summary>
        protected Sys_pictureCategory GetPictureCategory(int shopId, string categoryId)
        {
            IList<Sys_pictureCategory> picList = null;
            if (shopCateDic.ContainsKey(shopId))
            {
                picList = shopCateDic[shopId];
            }
            else
            {
                picList = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetPictureCategoryList(shopId);
                shopCateDic[shopId] = picList;
            }
            if (picList == null || picList.Count <= 0)
            {
                return null;
            }

            foreach (Sys_pictureCategory item in picList)
            {
                if (item.Categoryid == categoryId)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same cached lookup as GetPictureCategory and reports only whether a match
        /// exists.
        /// </summary>
        protected bool GetImgSortExist(int shopId, string categoryId)
        {
            IList<Sys_pictureCategory> picList = null;
            if (shopCateDic.ContainsKey(shopId))
            {
                picList = shopCateDic[shopId];
            }
            else
            {
                picList = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetPictureCategoryList(shopId);
                shopCateDic[shopId] = picList;
            }
            if (picList == null || picList.Count <= 0)
            {
                return false;
            }

            foreach (Sys_pictureCategory item in picList)
            {
                if (item.Categoryid == categoryId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Derives a local file name from an image URL, falling back to a random GUID name ending
        /// in .jpg.
        /// </summary>
        protected string GetFileName(string sourceUrl)
        {
            string fileName = string.Empty;
            // Path.GetFileName takes the text after the last slash. If it throws on characters it
            // rejects, the name stays empty and the GUID branch below is used.
            try
            {
                fileName = Path.GetFileName(sourceUrl);
            }
            catch
            {
            }

            int index;

            if (string.IsNullOrEmpty(fileName))
            {
                Guid guid = Guid.NewGuid();
                fileName = guid.ToString() + ".jpg";
            }
            else if (!fileName.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) &&
                     !fileName.EndsWith(".gif", StringComparison.OrdinalIgnoreCase) &&
                     !fileName.EndsWith(".png", StringComparison.OrdinalIgnoreCase) &&
                     !fileName.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase) &&
                     !fileName.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase))
            {
                // A name without a known image extension is cut at its first dot and given .jpg,
                // so photo.webp becomes photo.jpg and a.b.tmp becomes a.jpg. A name with no dot,
                // or one starting with a dot, gets a GUID name instead.
                index = fileName.IndexOf(".");
                if (index > 0)
                {
                    fileName = fileName.Substring(0, index) + ".jpg";
                }
                else
                {
                    fileName = Guid.NewGuid().ToString() + ".jpg";
                }
            }

            // A question mark from a query string becomes a space, so img?id=3.jpg becomes img
            // id=3.jpg.
            fileName = fileName.Replace('?', ' ');

            return fileName;
        }


        /// <summary>
        /// Downloads the URL into data. Returns false with the exception message in errorMsg when
        /// the download throws, and true otherwise, including when the download returns null.
        /// </summary>
        protected bool GetDataByUrl(string url, out byte[] data, out string errorMsg)
        {
            bool IsSuccess = false;
            errorMsg = "";
            data = null;
            try
            {
                data = DownloadAndChangePic.DownloadPicToBytes(url);
                if (data != null)
                {

                    // Two exact byte lengths from qpic.cn addresses are rejected. data still holds
                    // the downloaded bytes on this false return.
                    if (data.Length == 3691 || data.Length == 2121)
                    {
                        if (url.IndexOf("qpic.cn", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            //保存成功，但图片格式不对，淘宝不认
                            IsSuccess = false;
                            return IsSuccess;
                        }
                    }
                }

                IsSuccess = true;
            }
            catch (Exception exc)
            {
                IsSuccess = false;
                errorMsg = exc.Message;
                Renrafen.CommonUtil.Log.WriteLog(exc);
            }
            return IsSuccess;
        }


        /// <summary>
        /// Builds the result row for one item. count is the total number of pictures, failed ones
        /// included. The item counts as finished only with no urgent error, no time-outs and no
        /// missing pictures.
        /// </summary>
        protected DbEntity.PicMoveItemViewEntity GetPicMoveItemViewEntity(int count, int timeOut, int notFind, KeyValuePair<int, string> itemIdToName, bool urgentErrOccor, string urgentErrInfo)
        {
            DbEntity.PicMoveItemViewEntity entity = new DbEntity.PicMoveItemViewEntity();
            entity.UrgentErrInfo = urgentErrInfo;
            entity.UrgentErrOccor = urgentErrOccor;
            if (!entity.UrgentErrOccor && timeOut == 0 && notFind == 0)
            {
                #region 成功
                if (count <= 0)
                {
                    // The format argument is not used by this message, so it reads the same for a
                    // zero or negative count.
                    entity.MovedMsg = string.Format("没有图片需要搬家", count);
                }
                else
                {
                    entity.MovedMsg = string.Format("搬家成功{0}张", count);
                }
                entity.ItemId = itemIdToName.Key;
                entity.ItemName = itemIdToName.Value;
                entity.ModifyText = "编辑";
                entity.MoveState = DbEntity.PicMoveItemViewEntity.MoveStateEnum.Finished;
                entity.RegainMoveText = "";
                entity.RemoveText = "移除";
                #endregion
            }
            else
            {
                entity.ItemId = itemIdToName.Key;
                entity.ItemName = itemIdToName.Value;
                entity.ModifyText = "编辑";
                entity.MoveState = DbEntity.PicMoveItemViewEntity.MoveStateEnum.Failed;
                entity.RegainMoveText = "重新搬家";
                entity.RemoveText = "移除";
                if (entity.UrgentErrOccor)
                {
                    entity.MovedMsg = "搬家过程中出现错误，请按提示修正错误后重新搬家";
                }
                else if (timeOut > 0 && notFind > 0)
                {
                    // Successes are count minus both kinds of failure. With count 10, notFind 2
                    // and timeOut 1 the message shows 7 moved, 3 failed, 2 missing and 1 timed
                    // out.
                    entity.MovedMsg = string.Format("搬家成功{0}张，失败{1}张，其中图片{2}张不存在或无法搬家，{3}张搬家超时，建议尝试重新搬家", count - notFind - timeOut, notFind + timeOut, notFind, timeOut);
                }
                else if (timeOut > 0)
                {
                    entity.MovedMsg = string.Format("搬家成功{0}张，失败{1}张，{2}张搬家超时，建议尝试重新搬家", count - timeOut, timeOut, timeOut);
                }
                else
                {
                    // Reached when notFind is above zero and there are no time-outs. With count 5
                    // and notFind 2 the message shows 3 moved and 2 missing.
                    entity.MovedMsg = string.Format("搬家成功{0}张，{1}张图片不存在或无法搬家", count - notFind, notFind);
                }
            }
            return entity;
        }

        private string GetSourceUrl(string mValue)
        {
            if (string.IsNullOrEmpty(mValue))
            {
                return string.Empty;
            }

            // The conditional group matches a double-quoted value when a quote follows src=.
            // Otherwise it matches optional whitespace and a run of non-space characters.
            string pattern = @"src=(?(\"")\""([^\""]*?)\""|\s*[^\s]*)";
            string sourceUrl = string.Empty;


            if (mValue.StartsWith("http", StringComparison.OrdinalIgnoreCase))//从内网直接复制而来
            {
                sourceUrl = mValue;
            }
            else
            {
                string matchMValue = string.Empty;
                string patternIgno = @"(?<url>file:///[^\u0022]+\.(?:jpg|gif|bmp|png|jpeg))[\s\u0022]?";
                Match matched = Regex.Match(mValue, patternIgno);

                if (matched.Success)
                {
                    matchMValue = matched.Groups["url"].Value;//内网本地编辑带有file:///
                    if (string.IsNullOrEmpty(matchMValue))
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    matched = Regex.Match(mValue, pattern);
                    if (matched.Success)
                    {
                        matchMValue = matched.Groups[0].Value;//线上编辑
                    }
                    // When the src= pattern does not match, matchMValue stays empty and an empty
                    // string is returned.
                    if (string.IsNullOrEmpty(matchMValue) || !Regex.IsMatch(matchMValue, pattern))
                    {
                        return string.Empty;
                    }
                }
                //如果用"括着的
                if (matchMValue.IndexOf('\"') > 0)
                {
                    // Takes the text between the first and last quote. For src="a.jpg" the first
                    // quote is at 4, so index is 5 and length is 10 - 4 - 1 = 5, giving a.jpg.
                    int index = matchMValue.IndexOf('\"');
                    index = index + 1;
                    int length = matchMValue.LastIndexOf('\"') - matchMValue.IndexOf('\"') - 1;
                    if (index > 0 && length > 0)
                    {
                        sourceUrl = System.Web.HttpUtility.HtmlDecode(matchMValue.Substring(index, length));
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else if (matchMValue.Substring(matchMValue.Length - 1, 1) == "/")//如果用/结尾
                {
                    // Drops the text up to the equals sign and the trailing slash. src=a.jpg/ has
                    // length 10 and '=' at 3, so index is 4 and length is 10 - 3 - 2 = 5, giving
                    // a.jpg.
                    int index = matchMValue.IndexOf('=');
                    index = index + 1;
                    int length = matchMValue.Length - matchMValue.IndexOf('=') - 2;//去掉/ 末尾
                    if (index > 0 && length > 0)
                    {
                        sourceUrl = System.Web.HttpUtility.HtmlDecode(matchMValue.Substring(index, length));
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else//全部不是的
                {
                    int index = matchMValue.IndexOf('=');
                    index = index + 1;
                    if (index >= 0)
                    {
                        sourceUrl = System.Web.HttpUtility.HtmlDecode(matchMValue.Substring(index));
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            return sourceUrl;
        }

        private bool IsLoalPic(string url, out string file)
        {
            file = string.Empty;

            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            bool IsLoalPic = false;
            if (url.IndexOf("file:///", StringComparison.OrdinalIgnoreCase) >= 0 ||
                url.IndexOf("file:\\\\", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                try
                {
                    Uri uri = new Uri(url);
                    file = uri.LocalPath;
                    IsLoalPic = true;
                }
                catch
                {
                }
            }

            return IsLoalPic;
        }
    }
}
