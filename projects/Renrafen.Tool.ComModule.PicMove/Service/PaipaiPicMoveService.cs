/*
 * Moves the pictures referenced by one item's HTML description into the shop's Paipai photo album
 * and rewrites the description to point at the uploaded copies. PicMove walks each <img> tag and
 * downloads every source URL. It hands the bytes to MovePic, which shrinks oversized images
 * through CompressImage and MakeThumbnail before uploading them. It then replaces the old address
 * in the content and saves the content through the DAO. The caller's movedPhotos list maps source
 * URLs to uploaded URLs, so a picture already moved for an earlier item is reused rather than
 * uploaded again. When an album folder reports itself full, GetAlbumIdCanUse,
 * NeedCreateNewAlbumDir and CreatePaipaiAlbum pick or create another folder under the static
 * _lockObj, and GetPath turns category ids into the album path sent with upload, count and create
 * requests.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Web;

using Renrafen.CommonUtil;

using Open.Paipai.Response;
using Open.Paipai.Request;

using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.PicMove.IDao;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.PicMove.Service
{
    /// <summary>
    /// 拍拍图片移动服务
    /// </summary>
    class PaipaiPicMoveService : BasePicMoveService, IService.IPicMoveBaseService
    {
        /// <summary>
        /// Marker used both to skip URLs that already equal it and as the replacement URL for
        /// failed pictures when AutoClearFailPic is set.
        /// </summary>
        private readonly string DEFAULTPIC = "";

        /// <summary>
        /// Per-instance cache of categories keyed by category id, filled by GetPath so repeated
        /// path lookups skip GetPictureCategory.
        /// </summary>
        private Dictionary<string, Sys_pictureCategory> _dicCate = null;

        private IPicMoveDao _picMoveDao = null;

        //第一次后用于记录之前创建的相册目录
        private string pathIndex = "";
        /// <summary>
        /// Cleared after the first upload attempt into any folder; from then on, uploads aimed at
        /// the root wait 30 seconds and reuse pathIndex when it has been set.
        /// </summary>
        private bool isFirstCreate = true;

        //由数据库获得的实际可用资源的相册信息
        private IDictionary<int, IList<Sys_pictureCategory>> _canUseCate = null;
        /// <summary>
        /// Static, so every instance of this service shares it: it guards folder switching in
        /// PicMove and the lazy setup of _canUseCate.
        /// </summary>
        private static object _lockObj = new object();

        /// <summary>
        /// Keeps the DAO for item reads and writes and also hands it to the base class through
        /// RegisterDao.
        /// </summary>
        public PaipaiPicMoveService(IPicMoveDao picMoveDao)
        {
            _picMoveDao = picMoveDao;
            RegisterDao(_picMoveDao);
            _dicCate = new Dictionary<string, Sys_pictureCategory>();
        }

        /// <summary>
        /// 拍拍图片移动
        /// </summary>
        /// <param name="itemIdToName"></param>
        /// <param name="picMoveEntity"></param>
        /// <param name="movedPhotos"></param>
        /// <returns></returns>
        public PicMoveItemViewEntity PicMove(KeyValuePair<int, string> itemIdToName, PicMoveViewEntity picMoveEntity, ref List<Bean> movedPhotos)
        {
            // The chosen folder-name prefix is written to user config so it persists; a blank one
            // becomes the default prefix, which CreatePaipaiAlbum also falls back to.
            if (picMoveEntity != null)
            {
                if (string.IsNullOrEmpty(picMoveEntity.AutoCategoryName))
                {
                    picMoveEntity.AutoCategoryName = "搬家相册";
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceCategary", "QianZui", picMoveEntity.AutoCategoryName);
            }
            // movedPhotos is passed by ref so the caller can carry one list across many items; a
            // null list is replaced and handed back.
            if (movedPhotos == null)
            {
                movedPhotos = new List<Bean>();
            }
            // Nothing is counted or saved when the item has no content record, its shop id is not
            // positive, or the shop cannot be loaded; each case returns null.
            Sp_itemContent spItem = _picMoveDao.GetItemContent(itemIdToName.Key);
            if (spItem == null)
            {
                return null;
            }

            int partnerId = 1;   //最后是平台缩写相关的信息，PC此处不用，因为此处会一直累加，且其用于水印用的，此处不用，设为1
            // GetItemShopId also fills partnerId, which is not used further here.
            int shopId = _picMoveDao.GetItemShopId(itemIdToName.Key, out partnerId);
            if (shopId <= 0)
            {
                return null;
            }
            //用于获取合法的域名
            Sys_shop shopEntity = ToolServer.ShopData.GetShopById(shopId);
            if (shopEntity == null)
            {
                return null;
            }
            // Shop signature of the form Sysid_base64(UTF-8 username), e.g. 12_YWJj for Sysid 12
            // and user abc; MovePic appends it as the sign parameter, and URLs containing it count
            // as already moved.
            string shopSign = shopEntity.Sysid + "_" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(shopEntity.Username));

            string content = spItem.Content;

            string patternImg = DownloadContentPic._imgPatern;  //完整处理图片界面<img>元素
            string patternUrl = DownloadContentPic._patternUrl; //取<img>元素中的src的网址

            //求出图片的数目
            MatchCollection matchImgs = Regex.Matches(content, patternImg, RegexOptions.IgnoreCase);
            // failPhotos counts tags with no usable source URL, failUpload counts URLs that could
            // not be downloaded or uploaded, and totalPhotos starts at the tag count and drops for
            // each URL skipped as already moved.
            int failPhotos = 0;
            int failUpload = 0;
            int totalPhotos = 0;
            if (matchImgs != null)
            {
                totalPhotos = matchImgs.Count;
            }

            // Set when an upload fails with one of the three codes that the handling below turns
            // into a user-facing message; it stops both loops and is reported in the result.
            bool foundError = false;
            string error = string.Empty;
            Dictionary<string, string> dicImgUrl = null;
            foreach (Match matchImg in matchImgs)
            {
                string newUrl = string.Empty;
                string sourceUrl = HttpUtility.HtmlDecode(string.Empty);
                string sourceUrlEncode = string.Empty;
                // The whole matched tag text; it is also the search key when the tag is later
                // rewritten inside spItem.Content, so it must track each earlier replacement.
                string imgHtml = matchImg.Groups[0].Value;
                if (string.IsNullOrEmpty(imgHtml))
                {
                    failPhotos++;
                    continue;
                }
                dicImgUrl = new Dictionary<string, string>();
                // Each entry's key is the URL to compare and download, and its value is the exact
                // text that gets replaced inside the tag; an empty dictionary counts as a failed
                // picture.
                dicImgUrl = DownloadContentPic.GetSourceUrlDic(imgHtml);
                if (dicImgUrl.Count == 0)
                {
                    failPhotos++;
                    //如果失败链接清除，则结尾处进行替换
                    if (picMoveEntity.AutoClearFailPic)
                    {
                        // Removes the whole unusable tag from the content straight away when
                        // failed pictures are to be cleared.
                        spItem.Content = spItem.Content.Replace(imgHtml, "");
                    }
                    continue;
                }

                // New URLs already produced for this tag; the first one stands in for a later URL
                // in the same tag whose download is too small to be a real image.
                List<string> listNewUrls = new List<string>();
                foreach (KeyValuePair<string, string> imgUrl in dicImgUrl)
                {
                    sourceUrl = imgUrl.Key;
                    sourceUrlEncode = imgUrl.Value;
                    //如果本身图片在拍拍上面，不再搬家
                    if (sourceUrl.Contains(shopSign) || sourceUrl == DEFAULTPIC || sourceUrl == "#")
                    {
                        // Already-moved or placeholder URLs are kept as they are and not counted
                        // toward totalPhotos, and the continue skips the replacement step.
                        newUrl = sourceUrl;
                        if (!listNewUrls.Contains(newUrl))
                        {
                            listNewUrls.Add(newUrl);
                        }
                        totalPhotos--;
                        continue;
                    }

                    if (sourceUrl.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                    {
                        Match matchUrl = Regex.Match(sourceUrl, @"http[s]?://[^<>\s&\u0022]+\.(?:jpg|gif|bmp|png|jpeg)", RegexOptions.IgnoreCase);
                        if (matchUrl.Success)
                        {
                            sourceUrl = matchUrl.Value;
                            sourceUrlEncode = sourceUrl;
                        }
                    }

                    // A source URL already uploaded, for this or an earlier item, is mapped
                    // through movedPhotos instead of being uploaded again.
                    Bean checkBean = movedPhotos.Find(item => item.Name == sourceUrl);
                    if (checkBean != null && null != checkBean)
                    {
                        newUrl = checkBean.Value;
                        if (!listNewUrls.Contains(newUrl))
                        {
                            listNewUrls.Add(newUrl);
                        }
                    }
                    else
                    {
                        try
                        {
                            //下载对应图片
                            byte[] imageData = null;
                            string picName = GetFileName(sourceUrl);
                            string errMsg = string.Empty;
                            // The download is tried a second time when the first attempt fails.
                            bool getDataSucc = GetDataByUrl(sourceUrl, out imageData, out errMsg);
                            if (!getDataSucc)
                            {
                                getDataSucc = GetDataByUrl(sourceUrl, out imageData, out errMsg);
                            }

                            if (getDataSucc)
                            {
                                // Data under 1024 bytes is not uploaded; the URL is pointed at the
                                // tag's first new URL or, failing that, at '#', and it is not
                                // counted as a failure.
                                if (imageData.Length < 1024)  //无源文件或者源文件为空
                                {
                                    if (listNewUrls.Count > 0)
                                    {
                                        newUrl = listNewUrls[0];
                                    }
                                    else
                                    {
                                        newUrl = "#";
                                    }
                                }
                                else
                                {
                                    // GetImgSortExist decides whether the selected category still
                                    // exists for the shop; if not, the upload targets the root,
                                    // which GetPath maps to '/'.
                                    if (!GetImgSortExist(shopId, picMoveEntity.PicCategoryId))
                                    {
                                        picMoveEntity.PicCategoryId = "根目录";
                                    }

                                    //获得全路径
                                    string dirUrl = GetPath(shopId, picMoveEntity.PicCategoryId);
                                    //以“/”结尾
                                    if (!dirUrl.EndsWith("/"))
                                    {
                                        dirUrl += "/";
                                    }

                                    string errCodeTmp = string.Empty;
                                    // After this instance's first upload attempt, root-targeted
                                    // uploads pause 30 seconds and go to pathIndex, the folder
                                    // last created by CreatePaipaiAlbum, when one exists.
                                    if (!isFirstCreate && picMoveEntity.PicCategoryId == "根目录")
                                    {
                                        Thread.Sleep(30000);
                                        if (!string.IsNullOrEmpty(pathIndex))
                                        {
                                            dirUrl = pathIndex;
                                        }
                                    }
                                    isFirstCreate = false;
                                    // Snapshot of the folder in use before the upload, compared
                                    // later under the lock to tell whether another thread has
                                    // already switched folders.
                                    string categoryIdOld = picMoveEntity.PicCategoryId;

                                    // A failed upload is repeated once unless its code is one of
                                    // the three that the handling below reports to the user.
                                    bool isSucc = MovePic(dirUrl, picName, imageData, shopId, movedPhotos, sourceUrl, shopSign, out newUrl, out errCodeTmp);
                                    if (!isSucc && errCodeTmp != "4293977293" && errCodeTmp != "4294960291" && errCodeTmp != "4293977287")
                                    {
                                        isSucc = MovePic(dirUrl, picName, imageData, shopId, movedPhotos, sourceUrl, shopSign, out newUrl, out errCodeTmp);
                                    }
                                    if (!isSucc)
                                    {
                                        #region 上传失败的错误代码处理
                                        // Only this code, and only with AutoNext on, triggers
                                        // switching to another folder: an existing non-full one if
                                        // GetAlbumIdCanUse finds one, otherwise a newly created
                                        // one.
                                        if (errCodeTmp == "4293977293")
                                        {
                                            if (picMoveEntity.AutoNext)
                                            {
                                                lock (_lockObj)
                                                {
                                                    // If the folder is unchanged, this thread is the
                                                    // first to see it full and a new folder is needed;
                                                    // if another thread already switched it, the new
                                                    // folder's picture count is checked first.
                                                    bool createNewAlbumDir = false;
                                                    if (categoryIdOld == picMoveEntity.PicCategoryId)   //多线程时小心判断
                                                    {
                                                        createNewAlbumDir = true;
                                                    }
                                                    else
                                                    {
                                                        createNewAlbumDir = NeedCreateNewAlbumDir(shopId, picMoveEntity);
                                                    }
                                                    if (createNewAlbumDir)
                                                    {
                                                        //若存在设置的相册已满，则从已经创建的相册里面选择一个合适的
                                                        string curCatIdTmp = GetAlbumIdCanUse(shopId, picMoveEntity.PicCategoryId);
                                                        if (!string.IsNullOrEmpty(curCatIdTmp))
                                                        {
                                                            picMoveEntity.PicCategoryId = curCatIdTmp;
                                                            // The switched folder is saved per shop in user
                                                            // config under shop_<id>, so later runs start from
                                                            // it.
                                                            ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceCategary", "shop_" + shopId, picMoveEntity.PicCategoryId);
                                                            //重新搬移
                                                            dirUrl = GetPath(shopId, picMoveEntity.PicCategoryId);
                                                            if (!dirUrl.EndsWith("/"))
                                                            {
                                                                dirUrl += "/";
                                                            }
                                                            isSucc = MovePic(dirUrl, picName, imageData, shopId, movedPhotos, sourceUrl, shopSign, out newUrl, out errCodeTmp);
                                                        }
                                                        else
                                                        {
                                                            //自动创建图片相册
                                                            int autoCreatePictureCategory = 0;
                                                            // The 0 passed here is CreatePaipaiAlbum's retry
                                                            // counter, so at most four create requests are made.
                                                            var resCreate = CreatePaipaiAlbum(shopId, autoCreatePictureCategory, picMoveEntity);
                                                            if (resCreate != null && !resCreate.IsError && !string.IsNullOrEmpty(resCreate.PathId))  //成功返回网站对应ID
                                                            {
                                                                // Shop data is refreshed and shopCateDic reloaded so
                                                                // AddAlbumIdCanUse can find the new folder by id.
                                                                ToolServer.ShopData.RefreshShopBaseData(shopId);
                                                                shopCateDic[shopId] = ToolServer.ShopData.GetPictureCategoryList(shopId);
                                                                picMoveEntity.PicCategoryId = resCreate.PathId;
                                                                ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceCategary", "shop_" + shopId, picMoveEntity.PicCategoryId);
                                                                //重新搬移
                                                                AddAlbumIdCanUse(shopId, resCreate.PathId);
                                                                dirUrl = GetPath(shopId, picMoveEntity.PicCategoryId);
                                                                if (!dirUrl.EndsWith("/"))
                                                                {
                                                                    dirUrl += "/";
                                                                }
                                                                // Remembered so that later root-targeted uploads are
                                                                // sent to this folder.
                                                                pathIndex = dirUrl;
                                                                isSucc = MovePic(dirUrl, picName, imageData, shopId, movedPhotos, sourceUrl, shopSign, out newUrl, out errCodeTmp);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Another thread has already moved to a folder that
                                                        // is not full, so this upload is simply retried
                                                        // there.
                                                        dirUrl = GetPath(shopId, picMoveEntity.PicCategoryId);
                                                        //以“/”结尾
                                                        if (!dirUrl.EndsWith("/"))
                                                        {
                                                            dirUrl += "/";
                                                        }
                                                        isSucc = MovePic(dirUrl, picName, imageData, shopId, movedPhotos, sourceUrl, shopSign, out newUrl, out errCodeTmp);
                                                    }
                                                }
                                            }
                                        }

                                        #endregion 重新上传代码完成

                                        // MovePic clears errCodeTmp on every call, so a successful
                                        // retry above leaves it empty and none of these branches
                                        // fire.
                                        if (errCodeTmp == "4293977293")
                                        {
                                            foundError = true;
                                            error = "当前拍拍相册文件夹的图片数目已达到最大值， 请更换拍拍相册的文件夹后再继续图片搬家。" + Environment.NewLine +
                                                "(您也可以到拍拍相册上去创建新的文件夹，然后单击图片搬家界面上的“刷新”按钮并选中新创建的文件夹)";
                                            // break leaves the inner link loop; the outer loop
                                            // stops below on foundError.
                                            break;
                                        }
                                        else if (errCodeTmp == "4294960291")
                                        {
                                            foundError = true;
                                            error = "请选择将图片搬家到拍拍相册的文件夹，而不是根目录中。" + Environment.NewLine + "(您可以到拍拍相册上去创建新的文件夹，然后单击图片搬家界面上的“刷新”按钮并选中新创建的文件夹)";
                                            break;
                                        }
                                        else if (errCodeTmp == "4293977287")
                                        {
                                            foundError = true;
                                            error = "您的拍拍相册已满。" + Environment.NewLine + "(您可以到拍拍相册上去删除未被引用的图片，或者扩容拍拍相册)";
                                            break;
                                        }
                                        // isSucc may have turned true in the folder-switching
                                        // retry; only an upload that is still failing is counted.
                                        if (!isSucc)
                                        {
                                            failUpload++;
                                            if (picMoveEntity.AutoClearFailPic)
                                            {
                                                // Failed pictures get DEFAULTPIC when clearing is on
                                                // and keep their source URL otherwise, so in the
                                                // latter case the replacement step below leaves them
                                                // untouched.
                                                newUrl = DEFAULTPIC;
                                            }
                                            else
                                            {
                                                newUrl = sourceUrl;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Both download attempts failed; this is logged and handled the
                                // same way as a failed upload.
                                Log.WriteLog("获取图片失败，无法获取网址为：" + sourceUrl + "的网络数据");
                                failUpload++;
                                if (picMoveEntity.AutoClearFailPic)
                                {
                                    newUrl = DEFAULTPIC;
                                }
                                else
                                {
                                    newUrl = sourceUrl;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception while downloading, compressing or uploading this URL
                            // counts as one failure and is logged; the loop then moves to the next
                            // URL.
                            failUpload++;
                            if (picMoveEntity.AutoClearFailPic)
                            {
                                newUrl = DEFAULTPIC;
                            }
                            else
                            {
                                newUrl = sourceUrl;
                            }
                            Log.WriteLog(ex);
                        }
                    }

                    // Swaps the URL text inside this tag, then the tag inside the content; imgHtml
                    // is updated so the next URL of the same tag is found in the already changed
                    // tag.
                    if (sourceUrl != newUrl)
                    {
                        if (!listNewUrls.Contains(newUrl))
                        {
                            listNewUrls.Add(newUrl);
                        }

                        if (!string.IsNullOrEmpty(spItem.Content))
                        {
                            var nImgHtml = string.Empty;
                            nImgHtml = imgHtml.Replace(sourceUrlEncode, newUrl);
                            spItem.Content = spItem.Content.Replace(imgHtml, nImgHtml);
                            //将搬过来的新图片地址替换到原先图片处
                            imgHtml = nImgHtml;
                        }
                    }
                }
                // Tags after the one that raised a user-facing error are left unchanged, but
                // everything replaced so far is still saved below.
                if (foundError)
                {
                    break;
                }
            }

            // DownloadContentPic.RemoveUselessPictures runs over the final content only when
            // failed pictures are to be cleared.
            if (picMoveEntity.AutoClearFailPic)
            {
                spItem.Content = DownloadContentPic.RemoveUselessPictures(spItem.Content);
            }
            // The content is saved even when the loop stopped early or nothing changed.
            _picMoveDao.UpdateItemContent(spItem);
            PicMoveItemViewEntity picItem = GetPicMoveItemViewEntity(totalPhotos, failUpload, failPhotos, itemIdToName, foundError, error);
            return picItem;
        }

        /// <summary>
        /// Adds a folder to the shop's candidate list unless it is already there. It only runs
        /// after GetAlbumIdCanUse has created _canUseCate, and it does nothing when there is no
        /// entry for the shop or the id is empty; the folder is taken from shopCateDic, so an id
        /// missing there is not added.
        /// </summary>
        private void AddAlbumIdCanUse(int shopId, string curCatId)
        {
            if (!_canUseCate.ContainsKey(shopId) || string.IsNullOrEmpty(curCatId))
            {
                return;
            }
            var infos = _canUseCate[shopId];
            for (int i = 0; i < infos.Count; i++)
            {
                if (infos[i].Categoryid == curCatId)
                {
                    return;
                }
            }
            Sys_pictureCategory info = GetPictureCategoryById(shopId, curCatId);
            if (info != null)
            {
                infos.Add(info);
            }
        }


        /// <summary>
        /// Linear search of shopCateDic by category id; returns null when the shop has no list or
        /// there is no match.
        /// </summary>
        private Sys_pictureCategory GetPictureCategoryById(int shopId, string curCatId)
        {
            if (!shopCateDic.ContainsKey(shopId))
            {
                return null;
            }
            var infos = shopCateDic[shopId];
            for (int i = 0; i < infos.Count; i++)
            {
                if (infos[i].Categoryid == curCatId)
                {
                    return infos[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Removes the first entry with the given id, if any, from the list passed in; the list
        /// itself is changed.
        /// </summary>
        private void RemovePictureCategory(IList<Sys_pictureCategory> catList, string pictureCategoryId)
        {
            if (catList == null || catList.Count <= 0 || string.IsNullOrEmpty(pictureCategoryId))
            {
                return;
            }
            for (int i = 0; i < catList.Count; i++)
            {
                if (catList[i].Categoryid == pictureCategoryId)
                {
                    catList.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// 查找可能存在的合适的文件夹
        /// 1)如果目录已经满了，则在子文件夹和同级文件夹中依次查找一个未满的目录，若找到则返回其ID
        /// 2)若没找到则返回空字符串， 表示需要新建目录
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="curCatId"></param>
        /// <returns></returns>
        private string GetAlbumIdCanUse(int shopId, string curCatId)
        {
            // Double-checked creation: the unlocked test skips the lock in the common case, and
            // the locked test stops two threads from both creating the dictionary.
            if (_canUseCate == null)
            {
                lock (_lockObj)
                {
                    if (_canUseCate == null)
                    {
                        _canUseCate = new Dictionary<int, IList<Sys_pictureCategory>>();
                    }
                }
            }

            // The shop's candidate list starts as a shallow copy of its shopCateDic list, so
            // removing full folders from it leaves shopCateDic intact; later calls reuse and
            // shrink the copy.
            if (shopCateDic.ContainsKey(shopId) && !_canUseCate.ContainsKey(shopId))
            {
                lock (_lockObj)
                {
                    if (shopCateDic.ContainsKey(shopId) && !_canUseCate.ContainsKey(shopId))
                    {
                        //memcopy
                        var listData = shopCateDic[shopId];
                        var newListData = new List<Sys_pictureCategory>();
                        if (listData != null)
                        {
                            for (int i = 0; i < listData.Count; i++)
                            {
                                newListData.Add(listData[i]);
                            }
                        }
                        _canUseCate[shopId] = newListData;
                    }
                }
            }

            // No entry means the shop has no category list in shopCateDic, so there is nothing to
            // choose and a new folder must be created.
            if (!_canUseCate.ContainsKey(shopId))
            {
                return string.Empty;
            }

            var picInfo = _canUseCate[shopId];
            //除去当前文件夹
            RemovePictureCategory(picInfo, curCatId);
            // The current folder is dropped from the candidates for good, so it is not offered
            // again. Candidates are its children first, then folders sharing its parent; e.g.
            // current A under 0, with B under A and C under 0, gives B and then C.
            IList<string> childIds = new List<string>();
            for (int i = 0; i < picInfo.Count; i++)
            {
                if (picInfo[i].Categoryparentid == curCatId)
                {
                    childIds.Add(picInfo[i].Categoryid);
                }
            }
            var pictureCat = GetPictureCategory(shopId, curCatId);
            if (pictureCat != null)
            {
                for (int i = 0; i < picInfo.Count; i++)
                {
                    if (picInfo[i].Categoryparentid == pictureCat.Categoryparentid)
                    {
                        childIds.Add(picInfo[i].Categoryid);
                    }
                }
            }


            // Returns the first candidate that NeedCreateNewAlbumDir does not report as needing a
            // new folder; an empty string tells PicMove to create one.
            for (int i = 0; i < childIds.Count; i++)
            {
                if (!NeedCreateNewAlbumDir(shopId, childIds[i]))
                {
                    return childIds[i];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Asks the album API how many pictures the folder's path holds: under 1024 means the
        /// folder can still be used, 1024 or more means a new folder is needed. Error code 4100 is
        /// retried while tryNum is at most 3, so starting from 1 up to four requests are made
        /// before giving up with true; any other error returns false.
        /// </summary>
        private bool NeedCreateNewAlbumDir(int shopId, string picCategoryId, int tryNum)
        {
            GetAlbumNumByPathRequest request = new GetAlbumNumByPathRequest();
            string path = GetPath(shopId, picCategoryId);
            //以“/”结尾
            if (!path.EndsWith("/"))
            {
                path += "/";
            }
            request.Path = path;
            GetAlbumNumByPathResponse res = ToolServer.Paipai.Picture.GetAlbumNumByPath(request, shopId);
            if (!res.IsError && res.TotalNum < 1024)
            {
                return false;
            }
            else if (!res.IsError && res.TotalNum >= 1024)
            {
                return true;
            }
            else if (res.IsError && res.ErrCode == "4100")
            {
                if (tryNum <= 3)
                {
                    tryNum++;
                    return NeedCreateNewAlbumDir(shopId, picCategoryId, tryNum);
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Overloads that start the retry counter at 1, taking the folder id directly or from
        /// picMoveEntity.PicCategoryId.
        /// </summary>
        private bool NeedCreateNewAlbumDir(int shopId, string picCategoryId)
        {
            return NeedCreateNewAlbumDir(shopId, picCategoryId, 1);
        }

        private bool NeedCreateNewAlbumDir(int shopId, PicMoveViewEntity picMoveEntity)
        {
            return NeedCreateNewAlbumDir(shopId, picMoveEntity.PicCategoryId);
        }


        /// <summary>
        /// 递归
        /// 传入对象选中的目录
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="index"></param>
        /// <param name="picMoveEntity"></param>
        /// <returns></returns>
        private CreatePaiPaiAlbumDirResponse CreatePaipaiAlbum(int shopId, int index, PicMoveViewEntity picMoveEntity)
        {
            // Creates a folder named by the prefix plus a yyyyMMddHHmmss timestamp. A null or
            // error response is retried while index is below 3, so a start of 0 gives up to four
            // requests, each with a fresh timestamp name; the last response is returned as is.
            CreatePaiPaiAlbumDirRequest request = new CreatePaiPaiAlbumDirRequest();
            string path = GetPath(shopId, picMoveEntity.PicCategoryId);
            //以“/”结尾
            if (!path.EndsWith("/"))
            {
                path += "/";
            }
            //如果是根目录下的文件夹，则需要加上商家名称进行创建
            if (path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length == 2)
            {
                // A two-segment path is cut back to its first segment, e.g. /a/b/ becomes /a/, so
                // the new folder is created beside b rather than inside it.
                path = "/" + path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries)[0] + "/";
            }
            request.Path = path;
            string dirName = picMoveEntity.AutoCategoryName;
            if (string.IsNullOrEmpty(dirName))
            {
                dirName = "搬家相册";
            }
            dirName += System.DateTime.Now.ToString("yyyyMMddHHmmss");
            request.NewDirName = dirName;
            CreatePaiPaiAlbumDirResponse res = ToolServer.Paipai.Picture.CreatePaiPaiAlbumDir(request, shopId);
            if ((null == res || res.IsError) && index < 3)
            {
                index++;
                res = CreatePaipaiAlbum(shopId, index, picMoveEntity);
            }
            return res;
        }

        /// <summary>
        /// 拍拍移动图片
        /// </summary>
        /// <param name="path"></param>
        /// <param name="pictureFullName"></param>
        /// <param name="data"></param>
        /// <param name="shopId"></param>
        /// <param name="movedPhotos"></param>
        /// <param name="sourceUrl"></param>
        /// <param name="shopSign"></param>
        /// <param name="newUrl"></param>
        /// <param name="errCode"></param>
        /// <returns></returns>
        private bool MovePic(string path, string pictureFullName, byte[] data, int shopId, List<Bean> movedPhotos,
            string sourceUrl, string shopSign, out string newUrl, out string errCode)
        {
            // Data at or above this size, which CompressImage's loop comment calls the upload
            // limit, is compressed first.
            if (data.Length >= 734003.2)
            {
                data = CompressImage(data, sourceUrl);
            }
            bool isSucc = false;
            newUrl = string.Empty;
            errCode = string.Empty;
            //上传图片和取得返回值
            UploadPaiPaiAlbumImageRequest request = new UploadPaiPaiAlbumImageRequest(path, pictureFullName, data);
            UploadPaiPaiAlbumImageResponse res = ToolServer.Paipai.Picture.UploadPicture(request, shopId);
            if (res != null)
            {
                if (!res.IsError)
                {
                    if ((res.Pictures != null) && (res.Pictures.Count > 0))
                    {
                        // Only the first returned picture is used; its sign parameter is removed
                        // and replaced with shopSign, and the source-to-new pair is recorded in
                        // movedPhotos for reuse.
                        Picture picture = res.Pictures[0];
                        newUrl = picture.URL;
                        //添加商家签名 之前有签名，现在先去掉 再重新加
                        newUrl = UrlUtil.RemoveParmFromUrl(newUrl, "sign");
                        newUrl = UrlUtil.AddParmToUrl(newUrl, "sign", shopSign);
                        movedPhotos.Add(new Bean { Name = sourceUrl, Value = newUrl });
                        isSucc = true;
                    }
                }
                else
                {
                    // On an API error the code is handed back so PicMove can decide whether to
                    // retry, switch folders or report it; a null response or an empty picture list
                    // returns false with errCode left empty.
                    errCode = res.ErrCode;
                    Log.WriteLog(res.ErrMsg + "(" + res.ErrCode + ")");
                }
            }
            else
            {
                Log.WriteLog("上传拍拍图片时，response返回为空，链接为" + sourceUrl);
            }

            return isSucc;
        }

        /// <summary>
        /// Re-encodes the image until it falls below the size limit: the first pass keeps the
        /// original size, and each later pass scales to 800 wide if wider, otherwise to 90%. E.g.
        /// 2000x1000 is re-saved at 2000x1000, then 800x400, then 720x360.
        /// </summary>
        private byte[] CompressImage(byte[] data, string url)
        {
            Image img = null;
            double towidth;
            double toheight;
            /* 压缩图片后缀名与图片真实类型不对引起的错误 */
            string extension = string.Empty;
            //取后缀作为实际的文件类型
            if (!string.IsNullOrEmpty(url) && url.LastIndexOf(".") > 0)
            {
                extension = url.Substring(url.LastIndexOf("."));
            }
            //如果没有按默认情况取值为jpeg
            if (string.IsNullOrEmpty(extension))
            {
                extension = ".jpeg";
            }
            // Unknown extensions are rewritten to .jpg here, so the temporary file's suffix
            // matches the JPEG format it is saved in.
            ImageFormat format = GetFormatByExtension(ref extension);
            // Temporary files go under pic\<ToolCode>\ in the application directory, named movePic
            // plus the current tick count, and the name is regenerated until it is unused.
            string path = AppConfig.CurrentDomainDirectory + "pic\\" + ToolCode + "\\";
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            //取临时文件的后缀
            string fileTemp = path + "movePic" + DateTime.Now.Ticks + extension;
            while (File.Exists(fileTemp))
            {
                fileTemp = path + "movePic" + DateTime.Now.Ticks + extension;
            }
            bool isAdjustImg = false;
            do
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream(data))
                    {
                        // Every pass decodes the latest bytes, so each shrink step works from the
                        // previous pass's output rather than from the original.
                        img = Image.FromStream(stream);
                        if (null == img)
                        {
                            return data;
                        }
                        if (!isAdjustImg)
                        {
                            towidth = img.Width;
                            toheight = img.Height;
                        }
                        else
                        {
                            if (img.Width > 800)
                            {
                                towidth = 800;
                                toheight = img.Height * 800d / img.Width;
                            }
                            else
                            {
                                towidth = img.Width * 0.9;
                                toheight = img.Height * 0.9;
                            }
                        }
                        // MakeThumbnail disposes img and returns the bytes of the saved file,
                        // which replace data for the size check.
                        data = MakeThumbnail(img, fileTemp, towidth, toheight, format);
                        isAdjustImg = true;
                    }
                }
                catch (Exception ex)
                {
                    // A failure to decode or resize is logged and ends the loop, returning the
                    // bytes from the last successful pass.
                    Log.WriteLog(ex);
                    if (img != null)
                    {
                        img.Dispose();
                    }
                    break;
                }
                finally
                {
                    if (img != null)
                    {
                        img.Dispose();
                    }
                }
            }
            while (data.Length >= 734003.2);  //图片超过上传大小上限时继续压缩
            return data;
        }

        /// <summary>
        /// 获取相册路径
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="categoryId"></param>
        private string GetPath(int shopId, string categoryId)
        {
            // Builds the path from category ids, not names, by walking up parent ids until
            // reaching a category whose parent is 0: e.g. C under B under A, with A's parent 0,
            // gives / for A, /B for B and /B/C for C. The root marker, empty ids and unknown
            // categories all give /.
            string retPath = string.Empty;
            if (categoryId == "根目录" || categoryId == "0" || string.IsNullOrEmpty(categoryId))
            {
                retPath = "/";
            }
            else
            {
                Sys_pictureCategory thisInfo = null;
                // Categories found through GetPictureCategory are cached in _dicCate by id and
                // reused by the recursive parent lookups.
                if (_dicCate.ContainsKey(categoryId))
                {
                    thisInfo = _dicCate[categoryId];
                }
                else
                {
                    thisInfo = GetPictureCategory(shopId, categoryId);
                    if (thisInfo != null)
                    {
                        _dicCate[categoryId] = thisInfo;
                    }
                }

                if (thisInfo != null)
                {
                    if (thisInfo.Categoryparentid != "0")
                    {
                        string tmpPath = GetPath(shopId, thisInfo.Categoryparentid);
                        if (tmpPath != null)
                        {
                            // The parent's trailing slash is trimmed so joining with / yields a
                            // single separator.
                            tmpPath = tmpPath.TrimEnd(new char[] { '/' });
                        }
                        retPath = tmpPath + "/" + categoryId;
                    }
                    else
                    {
                        retPath = "/";
                    }
                }
                else
                {
                    retPath = "/";
                }
            }

            return retPath;
        }

        /// <summary>
        /// 图片按比例裁剪
        /// </summary>
        /// <param name="originalImage"></param>
        /// <param name="newPath"></param>
        /// <param name="towidth"></param>
        /// <param name="toheight"></param>
        /// <param name="format"></param>
        public byte[] MakeThumbnail(Image originalImage, string newPath, double towidth, double toheight, ImageFormat format)
        {
            // Fits the image inside towidth by toheight while keeping its aspect ratio, and uses
            // the original size when both targets exceed it. E.g. 1000x500 into 800x800: the
            // height rate 1.6 exceeds the width rate 0.8, so the height becomes 0.8*500 = 400,
            // giving 800x400.
            byte[] retBytes = null;
            Image thumbnailImage = null;
            Graphics graphics = null;
            double toheightrate;
            double towidthrate;
            int x;
            int y;
            int width;
            int height;
            try
            {
                x = 0;
                y = 0;
                width = originalImage.Width;
                height = originalImage.Height;
                toheightrate = (double)(toheight) / Convert.ToDouble(height);
                towidthrate = towidth / Convert.ToDouble(width);
                if (toheight > height && towidth > width)
                {
                    toheight = height;
                    towidth = width;
                }
                else
                {
                    // The side with the smaller ratio keeps its target, and the other side is
                    // scaled by that same ratio.
                    if (toheightrate > towidthrate)
                    {
                        toheight = towidthrate * originalImage.Height;
                    }
                    else
                    {
                        towidth = toheightrate * originalImage.Width;
                    }
                }
                thumbnailImage = new Bitmap(Convert.ToInt32(towidth), Convert.ToInt32(toheight));
                graphics = Graphics.FromImage(thumbnailImage);
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.Clear(Color.Transparent);

                graphics.DrawImage(originalImage, new Rectangle(0, 0, Convert.ToInt32(towidth), Convert.ToInt32(toheight)), new Rectangle(x, y, width, height), GraphicsUnit.Pixel);
                thumbnailImage.Save(newPath, format);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                try
                {
                    // The finally block also disposes the original image, so callers must not use
                    // it afterwards.
                    graphics.Dispose();
                    thumbnailImage.Dispose();
                    originalImage.Dispose();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
            // The bytes come from reading the saved file back; null is returned when no file
            // exists at newPath.
            if (File.Exists(newPath))
            {
                retBytes = GetImageToByteArray(newPath);

            }
            return retBytes;
        }

        /// <summary>
        /// Reads the whole file into a buffer sized by its length in a single Read call; any
        /// exception is logged and yields null.
        /// </summary>
        private byte[] GetImageToByteArray(string url)
        {
            FileStream fs = null;
            byte[] buffer = null;
            try
            {
                fs = new FileStream(url, FileMode.Open);
                int length = (int)fs.Length;
                buffer = new byte[length]; //创建缓冲区
                fs.Read(buffer, 0, length);//读取 
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;//读取文件异常
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
            return buffer;
        }

        /// <summary>
        /// 根据扩展名获取图片格式
        /// </summary>
        /// <param name="extension"></param>
        /// <returns></returns>
        private ImageFormat GetFormatByExtension(ref string extension)
        {
            // Maps an extension to an ImageFormat case-insensitively; an empty one gives JPEG, and
            // any unrecognised one gives JPEG and rewrites the caller's extension to .jpg through
            // ref.
            if (string.IsNullOrEmpty(extension))
            {
                return ImageFormat.Jpeg;
            }
            ImageFormat retFormat = null;
            extension = extension.ToLower().Trim();
            switch (extension)
            {
                case ".jpg":
                case ".jpeg":
                    retFormat = ImageFormat.Jpeg;
                    break;
                case ".gif":
                    retFormat = ImageFormat.Gif;
                    break;
                case ".png":
                    retFormat = ImageFormat.Png;
                    break;
                case ".bmp":
                    retFormat = ImageFormat.Bmp;
                    break;
                default:
                    extension = ".jpg";
                    retFormat = ImageFormat.Jpeg;
                    break;
            }
            return retFormat;
        }
    }
}
