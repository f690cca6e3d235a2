/*
 * Rewrites the image addresses in an item's HTML description through TransferUrl.EnTransfer, saves
 * the description back and returns the row describing the result. PicMove loads the item's
 * description and shop, then finds image tags with the shared image pattern and collects their
 * source URLs. It skips local files, t.cn links and taobaocdn addresses without "!!". The
 * collected URLs are replaced longest first. The picture count passed to GetPicMoveItemViewEntity
 * is the tag count minus the skipped URLs. GetShortUrlList turns long URLs into short ones through
 * the Weibo client.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.IDao;
using jalrero.ToTaoBaoDataPackage.IService;
using Renrafen.CommonUtil;
using NetDimension.Weibo;

namespace jalrero.ToTaoBaoDataPackage.Service
{
    public class PicTransWeiboService : BasePicMoveService, IPicMoveBaseService, Renrafen.ToolBox.Common.IServiceBase
    {
        private OAuth _oAuth;
        private Client _client;
        private string _weiboUsername = string.Empty;
        private string _weiboToken = string.Empty;
        private IDictionary<string, string> _newUserTokenDic;
        private IPicMoveDao _picMoveDao;
        public PicTransWeiboService(IPicMoveDao picMoveDao)
        {
            _picMoveDao = picMoveDao;
            _oAuth = new OAuth("YOUR_WEIBO_APP_KEY",
                                    "YOUR_WEIBO_APP_SECRET",
                                    "http://www.picmove.example");
        }

        #region 封装方法

        /// <summary>
        /// Returns null when the item has no content, no positive shop id or no shop. Otherwise the
        /// content is written back through UpdateItemContent even when nothing was replaced.
        /// </summary>
        public DbEntity.PicMoveItemViewEntity PicMove(KeyValuePair<int, string> itemIdToName, PicMoveViewEntity picMoveEntity, ref List<Bean> movedPhotos)
        {
            if (movedPhotos == null)
            {
                movedPhotos = new List<Bean>();
            }
            Sp_itemContent content = _picMoveDao.GetItemContent(itemIdToName.Key);
            if (content == null)
            {
                return null;
            }
            int count = 1;
            int shopId = _picMoveDao.GetItemShopId(itemIdToName.Key, out count);
            if (shopId <= 0)
            {
                return null;
            }
            Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }

            string username = shop.Sysid + "_" + Convert.ToBase64String(Encoding.UTF8.GetBytes(shop.Username));
            string htmlDesc = content.Content;

            List<string> urlList = new List<string>();

            string patten = Renrafen.Tool.ComModule.Commom.DownloadContentPic._imgPatern;
            MatchCollection match = Regex.Matches(htmlDesc, patten, RegexOptions.IgnoreCase);
            // timeOut and urgentErrOccor keep their initial values in this method, so the result
            // is finished unless some matched tag text is empty.
            int notFind = 0;
            int timeOut = 0;
            int photoNum = 0;

            bool urgentErrOccor = false;
            string urgentErrInfo = string.Empty;


            if (match != null)
            {
                photoNum = match.Count;
            }

            Dictionary<string, string> urlDic = new Dictionary<string, string>();

            if (match != null && match.Count > 0)
            {
                string matchMValue = string.Empty;
                for (int i = 0; i < match.Count; i++)
                {
                    matchMValue = match[i].Groups[0].Value;

                    if (string.IsNullOrEmpty(matchMValue))
                    {
                        notFind++;
                        continue;
                    }
                    urlDic = Renrafen.Tool.ComModule.Commom.DownloadContentPic.GetSourceUrlDic(matchMValue);
                    foreach (var item in urlDic)
                    {
                        if (item.Key.IndexOf("file:///", StringComparison.OrdinalIgnoreCase) >= 0 ||
                            item.Key.IndexOf("file:\\\\", StringComparison.OrdinalIgnoreCase) >= 0 ||
                            item.Key.IndexOf("http://t.cn", StringComparison.OrdinalIgnoreCase) >= 0 )
                        {
                            // photoNum drops once per skipped URL, so 5 tags with 2 skipped
                            // addresses report 3 moved pictures.
                            photoNum--;
                            continue; 
                        }

                        if (item.Key.IndexOf("taobaocdn") >= 0
                            && item.Key.IndexOf("!!") < 0)
                        {
                            photoNum--;
                            continue; 
                        }

                        urlList.Add(item.Key);
                    }
                }

            }

            urlList.Sort(new StringLengthComparer());
            foreach (var item in urlList)
            {
                // Addresses already on this host are left unchanged.
                if (item.Contains("http://t.picmove.example"))
                {
                    continue;
                }
                string transfer = Renrafen.ApiClient.TransferImgUrl.TransferUrl.EnTransfer(item);
                content.Content = content.Content.Replace(item, transfer);
            }
            _picMoveDao.UpdateItemContent(content);


            return GetPicMoveItemViewEntity(photoNum, timeOut, notFind, itemIdToName, urgentErrOccor, urgentErrInfo);
        }

        #endregion

        /// <summary>
        /// Fills dicLongUrlAndShortUrl with each returned pair that has both URLs, overwriting an
        /// existing key. A null or empty input returns true without calling the API.
        /// </summary>
        private bool GetShortUrlList(string[] longUrlStrs, Dictionary<string, string> dicLongUrlAndShortUrl)
        {
            IEnumerable<NetDimension.Weibo.Entities.shortUrl.Url> url = null;
            try
            {
                if (longUrlStrs != null && longUrlStrs.Length > 0)
                {
                    url = _client.API.ShortUrl.Shorten(longUrlStrs);
                    if (url != null)
                    {
                        foreach (NetDimension.Weibo.Entities.shortUrl.Url item in url)
                        {
                            if (!string.IsNullOrEmpty(item.ShortUrl) && !string.IsNullOrEmpty(item.LongUrl))
                            {
                                dicLongUrlAndShortUrl[item.LongUrl] = item.ShortUrl;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                // The error is logged and rethrown only when _newUserTokenDic is empty and the
                // message is not the connection-closed text. Otherwise false is returned.
                if (_newUserTokenDic.Count <= 0)
                {
                    if (exc.Message != "基础连接已经关闭: 连接被意外关闭。")
                    {
                        if (exc.Message.IndexOf("用户请求超过上限", StringComparison.OrdinalIgnoreCase)>=0)
                        {
                            Log.WriteLog(exc);
                        }
                        else
                        {
                            Log.WriteLog(exc);
                        }
                        throw exc;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public class StringLengthComparer : IComparer<string>
        {
            /// <summary>
            /// Sorts longer strings first. Lengths 10 and 4 give 4 - 10 = -6, which places the
            /// longer x before y. Equal lengths compare as 0.
            /// </summary>
            public int Compare(string x, string y)
            {
                return y.Length - x.Length;
            }
        }
    }
}
