/*
 * Moves the images referenced in an item's description into the shop's image storage and rewrites
 * the description to use the new copies. PicMove loads the item and shop, then takes one of two
 * routes. On the local route it downloads, compresses and uploads each image itself through
 * GetResponse, which retries failed uploads. On the remote route it submits the whole description
 * as a job and polls until the job reports a result. Both routes save the content and return
 * per-item counts and any blocking error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using System.Text.RegularExpressions;
using System.Threading;
using Renrafen.Tool.ComModule.Commom;
using System.Web;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Request;
using Ixvonex.Api.Util;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Ixvonex.Api.Response;
using Renrafen.Tool.ComModule.PicMove.IDao;
using Renrafen.Tool.ComModule.PicMove.IService;
using Renrafen.ToolBox.Tool;
using DalreTro.Domain.Ibank;

namespace Renrafen.Tool.ComModule.PicMove.Service
{
    /// <summary>
    /// Gets its data access from the injected DAO; download, album checks and result building come
    /// from inherited members called unqualified here.
    /// </summary>
    class IxvonexPicMoveService : BasePicMoveService, IPicMoveBaseService
    {
        private IPicMoveDao _picMoveDao = null;

        public IxvonexPicMoveService(IPicMoveDao picMoveDao)
            : base()
        {
            _picMoveDao = picMoveDao;

            this.RegisterDao(_picMoveDao);
        }

        #region

        /// <summary>
        /// 搬家
        /// </summary>
        public PicMoveItemViewEntity PicMove(KeyValuePair<int, string> itemIdToName, PicMoveViewEntity picMoveEntity, ref List<Bean> movedPhotos)
        {

            // 3 * 1024 * 1024 = 3,145,728 bytes; local images larger than this are compressed
            // toward this size before upload.
            const long SIZE = 1024 * 1024 * 3; //不能高于3M
            // A null list is replaced here; because the parameter is by ref, the caller then
            // receives the new list holding this call's uploads.
            if (movedPhotos == null)
            {
                movedPhotos = new List<Bean>();
            }
            //首先获取内容
            Sp_itemContent itemContent = _picMoveDao.GetItemContent(itemIdToName.Key);
            // Returns null without saving anything when the content row, the shop id or the shop
            // record is missing, so callers must treat null as an item that was not processed.
            if (itemContent == null)
            {
                return null;
            }
            int picUploadStatus = 1;
            int shopId = _picMoveDao.GetItemShopId(itemIdToName.Key, out picUploadStatus);
            if (shopId <= 0) //未获取到shopid
            {
                return null;
            }
            //获取店铺信息
            var shopEnity = ToolServer.ShopData.GetShopById(shopId);
            if (shopEnity == null)
            {
                return null;
            }
            // Records the chosen album id for the shop before any upload; it is written again
            // after each successful upload, in case the album was replaced on the way.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceCategary", "shop_" + shopId, DataConvert.ToString(picMoveEntity.PicCategoryId));

            // oldDes keeps the description as read: the local route rewrites itemContent.Content
            // instead, and oldDes is what the remote job receives.
            string oldDes = itemContent.Content;
            string patern = DownloadContentPic._imgPatern;
            bool hasUrgentErr = false;
            string errorMessage = string.Empty;

            //获取根据属性获取图片的URL
            MatchCollection matches = Regex.Matches(oldDes, patern, RegexOptions.IgnoreCase);
            // failur counts tags with no usable source, notfind counts images left unmoved, and
            // newCount starts as the tag count and drops for skipped protected entries; all three
            // go into the result view.
            int failur = 0;
            int notfind = 0;
            int newCount = 0;
            if (matches != null)
            {
                newCount = matches.Count;
            }

            #region 本地化方式
            if (oldDes.IndexOf("file://", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                Dictionary<string, string> urlList;
                foreach (Match match in matches)
                {
                    // The anonymous object carries the current source URL so the Find lambda below
                    // can read it; it is reassigned for each URL of the tag.
                    var forSrcUrlCompare = new { sourceUrl = HttpUtility.HtmlDecode("") };
                    Bean tpMatchUrl;
                    string newSrc = string.Empty;
                    string tpNewSrc;
                    // The whole match is the tag text used as the key for replacing in the
                    // content; an empty match counts as a failure and is skipped.
                    string sourceSrc = match.Groups[0].Value;
                    if (string.IsNullOrEmpty(sourceSrc))
                    {
                        failur++;
                        continue;
                    }
                    //获取 sourceUrl 包括 oSrc和bpath
                    urlList = new Dictionary<string, string>();
                    // Maps each source URL found in the tag to the attribute value that will be
                    // replaced; an empty map means the tag has nothing to move.
                    urlList = DownloadContentPic.GetSourceUrlDic(sourceSrc);

                    if (urlList.Count == 0)
                    {
                        failur++;
                        if (picMoveEntity.AutoClearFailPic)
                        {
                            // With auto-clear on, every occurrence of this tag text is removed
                            // from the content at once, since there is no URL to upload.
                            itemContent.Content = itemContent.Content.Replace(sourceSrc, "");
                        }
                        continue;
                    }
                    foreach (var kvp in urlList)
                    {
                        forSrcUrlCompare = new { sourceUrl = kvp.Key };
                        newSrc = kvp.Value;
                        // Entries equal to the protected URL are left untouched and taken out of
                        // newCount, so they count neither as moved nor as failed.
                        if (newSrc == DownloadContentPic._baohuSrcUrl)
                        {
                            newCount--;
                            continue;
                        }
                        #region 图片搬迁

                        #region 已经存在
                        // Reuses an earlier upload of the same source URL from movedPhotos, which
                        // avoids a second upload within this call or across items when the caller
                        // passes the same list.
                        tpMatchUrl = movedPhotos.Find(item => item.Name == forSrcUrlCompare.sourceUrl);
                        if (null != tpMatchUrl)
                        {
                            newSrc = tpMatchUrl.Value;
                        }
                        else
                        {
                            try
                            {
                                #region 

                                byte[] imgBytes = null;
                                string imgName = GetFileName(forSrcUrlCompare.sourceUrl);
                                // Names longer than 30 characters are cut to their first 30 before
                                // being used as both the request name and the file item name.
                                if (imgName.Length > 30)
                                {
                                    imgName = imgName.Substring(0, 30);
                                }
                                string imgSuffix = string.Empty;
                                bool isSuccess = GetDataByUrl(forSrcUrlCompare.sourceUrl, out imgBytes, out imgSuffix);
                                if (!isSuccess)
                                {
                                    // A single retry of the download; a second failure falls
                                    // through to the not-found branch below.
                                    isSuccess = GetDataByUrl(forSrcUrlCompare.sourceUrl, out imgBytes, out imgSuffix);
                                }
                                //读取数据成功
                                if (isSuccess)
                                {
                                    //验证该图片空间是否在该账户下
                                    if (!GetImgSortExist(shopId, picMoveEntity.PicCategoryId))
                                    {
                                        // When the chosen album is not under this shop, another
                                        // album id for the shop replaces it on the shared entity,
                                        // so later images in this run and the saved config both
                                        // use the replacement.
                                        picMoveEntity.PicCategoryId = GetImgCId(shopId);
                                    }
                                    //上传图片
                                    IbankImageUploadRequest request = new IbankImageUploadRequest();
                                    request.AlbumId = DataConvert.ToLong(picMoveEntity.PicCategoryId);
                                    request.Name = imgName;
                                    // Compression runs only above SIZE; smaller images are sent
                                    // exactly as downloaded.
                                    if (imgBytes.Length > SIZE)//如果图片过大
                                    {
                                        imgBytes = ImageCompress.CompressImageByData(imgBytes, SIZE, forSrcUrlCompare.sourceUrl);
                                    }
                                    request.ImageBytes = new FileItem(imgName, imgBytes);
                                    // GetResponse may repeat the upload up to four times in total
                                    // before returning its last response, which can still be null
                                    // or an error.
                                    var response = GetResponse(request, shopId, 0);
                                    bool uploadPicSuccess = false;
                                    if (response != null)
                                    {
                                        if (!response.IsError)
                                        {
                                            List<IbankImageUpload> ibankImageUpload = response.Responses;
                                            if (ibankImageUpload.Count > 0)
                                            {
                                                foreach (IbankImageUpload ibankImage in ibankImageUpload)
                                                {
                                                    IbankImageUploadListResult ibankImageUploadListResult = ibankImage.Result;
                                                    if (ibankImageUploadListResult != null)
                                                    {
                                                        // An empty Code means the upload succeeded. Each
                                                        // returned child is recorded in movedPhotos, but
                                                        // with several children newSrc ends up holding the
                                                        // last one's URL.
                                                        if (string.IsNullOrEmpty(ibankImageUploadListResult.Code))
                                                        {
                                                            IbankUploadResult ibankUploadResult = ibankImageUploadListResult.Result;
                                                            if (ibankUploadResult != null)
                                                            {
                                                                List<IbankUploadResultChild> ibankUploadResultChild = ibankUploadResult.ToReturn;
                                                                if (ibankUploadResultChild.Count > 0)
                                                                {
                                                                    foreach (IbankUploadResultChild child in ibankUploadResultChild)
                                                                    {

                                                                        uploadPicSuccess = true;
                                                                        //替换
                                                                        newSrc = "http://img.china.ixvonex.com/" + child.Url;
                                                                        movedPhotos.Add(new
                                                                        Bean { Name = forSrcUrlCompare.sourceUrl, Value = newSrc });

                                                                    }
                                                                }

                                                            }
                                                            //移动成功了，记录本次操作的getCid
                                                            ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceCategary", "shop_" + shopId, DataConvert.ToString(picMoveEntity.PicCategoryId));
                                                        }
                                                        else
                                                        {
                                                            // Each of these codes marks an urgent error with its
                                                            // message and stops scanning further results;
                                                            // hasUrgentErr then also ends this tag's URL loop
                                                            // below.
                                                            if (ibankImageUploadListResult.Code.Contains("120008"))//容量已满
                                                            {
                                                                hasUrgentErr = true;
                                                                errorMessage = "图片空间容量已满";
                                                                break;
                                                            }
                                                            else if (ibankImageUploadListResult.Code.Contains("120009"))
                                                            {
                                                                hasUrgentErr = true;
                                                                errorMessage = "上传的图片过大";
                                                                break;
                                                            }
                                                            else if (ibankImageUploadListResult.Code.Contains("120007"))
                                                            {
                                                                hasUrgentErr = true;
                                                                errorMessage = "单个相册的图片数量已满";
                                                                break;
                                                            }
                                                            else if (ibankImageUploadListResult.Code.Contains("120006"))
                                                            {
                                                                hasUrgentErr = true;
                                                                errorMessage = "图片文件格式不支持";
                                                                break;
                                                            }
                                                            else if (ibankImageUploadListResult.Code.Contains("120002"))//相册不存在
                                                            {
                                                                hasUrgentErr = true;
                                                                errorMessage = "相册不存在";
                                                                break;
                                                            }
                                                            else if (ibankImageUploadListResult.Code.Contains("120010"))//source来源不支持
                                                            {
                                                                hasUrgentErr = true;
                                                                errorMessage = "source来源不支持";
                                                                break;
                                                            }
                                                            else if (ibankImageUploadListResult.Code.Contains("090008"))//搬家系统错误
                                                            {
                                                                // These two codes only log and stop scanning; they
                                                                // do not set hasUrgentErr, so processing goes on
                                                                // with the next URL. A 090008 reply arrives here
                                                                // only after GetResponse has used up its retries.
                                                                Log.WriteLog("搬家系统错误请重试");
                                                                break;
                                                            }
                                                            else if (ibankImageUploadListResult.Code.Contains("090007"))//搬家系统错误
                                                            {
                                                                Log.WriteLog("搬家系统错误请重试");
                                                                break;

                                                            }
                                                            else
                                                            {
                                                                // Any other code is only logged, and scanning
                                                                // continues with the next result.
                                                                Log.WriteLog("上传地址为" + forSrcUrlCompare.sourceUrl + "的图片时出现异常," + response.Status.Message + "(" + response.Status.Code + ")");
                                                            }
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                        else
                                        {
                                            Log.WriteLog("上传地址为" + forSrcUrlCompare.sourceUrl + "的图片时出现异常," + response.Status.Message + "(" + response.Status.Code + ")");
                                        }
                                    }
                                    else
                                    {
                                        Log.WriteLog("上传地址为" + forSrcUrlCompare.sourceUrl + "的图片时出现异常,上传图片时返回空应用，可能是网络不通畅");
                                    }
                                    // A failed upload either empties the attribute (auto-clear) or
                                    // keeps the original URL and counts it in notfind.
                                    if (!uploadPicSuccess)
                                    {
                                        if (picMoveEntity.AutoClearFailPic)
                                        {
                                            newSrc = "";
                                        }
                                        else
                                        {
                                            newSrc = forSrcUrlCompare.sourceUrl;
                                            notfind++;
                                        }
                                    }
                                    if (hasUrgentErr)
                                    {
                                        // This break leaves only the loop over this tag's URLs;
                                        // the outer loop still moves on to the next tag, with
                                        // hasUrgentErr left true.
                                        break;
                                    }
                                }
                                else
                                {
                                    Log.WriteLog("获取图片失败，无法获取地址为：" + forSrcUrlCompare.sourceUrl + "的图片数据,有可能是图片不存在");
                                    //删除
                                    if (picMoveEntity.AutoClearFailPic)
                                    {
                                        newSrc = "";
                                    }
                                    else
                                    {
                                        newSrc = forSrcUrlCompare.sourceUrl;
                                        notfind++;
                                    }
                                }
                                #endregion
                            }
                            catch (Exception ext)
                            {
                                // Exceptions from download, compression or upload are handled like
                                // a failed upload and then logged, and the loop continues.
                                if (picMoveEntity.AutoClearFailPic)//自动清除
                                {
                                    newSrc = "";
                                }
                                else
                                {
                                    newSrc = forSrcUrlCompare.sourceUrl;
                                    notfind++;
                                }

                                Log.WriteLog(ext);
                            }

                        }
                        #endregion

                        #region 替换

                        // Skips rewriting when the URL is unchanged, as for a failed image kept
                        // without auto-clear.
                        if (forSrcUrlCompare.sourceUrl != newSrc)
                        {
                            tpNewSrc = string.Empty;
                            //编辑器中的图片属性被替换
                            tpNewSrc = sourceSrc.Replace(kvp.Value, newSrc);
                            if (!string.IsNullOrEmpty(itemContent.Content))
                            {
                                //替换详细描述中的图片标签
                                itemContent.Content = itemContent.Content.Replace(sourceSrc, tpNewSrc);
                            }

                            // Carries the rewritten tag forward, so the next URL of the same tag
                            // is matched against the current content text rather than the
                            // original.
                            sourceSrc = tpNewSrc;
                        }
                        #endregion

                        #endregion
                    }
                }
                #region 自动清除问题图片

                if (picMoveEntity.AutoClearFailPic)
                {
                    // Runs only with auto-clear on, after every tag has been processed, as a final
                    // pass over the rewritten content.
                    itemContent.Content = DownloadContentPic.RemoveUselessPictures(itemContent.Content);
                }
                #endregion
            }
            #endregion

            #region 云端方式
            else
            {
                // On the remote route the album id is sent with the description to a server-side
                // job, whose id is kept on the item row.
                long tpGetCategaryId = DataConvert.ToLong(picMoveEntity.PicCategoryId);
                string tpLocation = string.Empty;

                Sp_item itemEntity = _picMoveDao.GetItem(itemIdToName.Key);
                if (itemEntity != null)
                {
                    int picUploadId = 0;
                    // A stored job id from an earlier call is reused, so an interrupted run
                    // resumes polling the same job instead of submitting the description again.
                    if (itemEntity.PicUploadId > 0)
                    {
                        picUploadId = itemEntity.PicUploadId;
                    }
                    else
                    {
                        var ret = ToolServer.RenrafenData.SaveAliPicUploadInfo(shopId, oldDes, tpGetCategaryId, picMoveEntity.AutoClearFailPic, false);
                        if (ret != null && ret.IsOk)
                        {
                            if (DataConvert.ToInt(ret.PicUploadId) > 0)
                            {
                                picUploadId = DataConvert.ToInt(ret.PicUploadId.ToString());
                                // The new job id is saved on the item before polling, so it
                                // persists if this call stops during the wait.
                                itemEntity.PicUploadId = picUploadId;
                                itemEntity.Modifydate = DateTime.Now;
                                _picMoveDao.UpdateItem(itemEntity);
                            }
                        }
                        else
                        {
                            if (ret != null)
                            {
                                // Codes 02 and 04 count as urgent, and 05 marks every tag as
                                // failed without the urgent flag; the message is recorded in each
                                // case. Without a job id, polling is skipped and the unchanged
                                // content is still saved.
                                if (ret.ErrorCode == "02" || ret.ErrorCode == "04")
                                {
                                    hasUrgentErr = true;
                                }
                                else if (ret.ErrorCode == "05")
                                {
                                    hasUrgentErr = false;
                                    failur = newCount;
                                }
                                errorMessage = ret.ErrorMessage;
                                Log.WriteLog(ret.ErrorMessage);
                            }
                        }
                    }

                    if (picUploadId > 0)
                    {
                        #region 获取
                        //获取数据
                        while (true)
                        {
                            // Polls every 2 seconds. Codes 05 and 06 mean the transfer is still
                            // running; any other code or a null reply ends the wait.
                            Thread.Sleep(2000);
                            // Each pass queries the job once; there is no cap on the number of
                            // passes while the reply keeps reporting that the job is running.
                            var infoRet = ToolServer.RenrafenData.GetAliPicUploadInfo(DataConvert.ToInt(picUploadId));
                            if (infoRet != null && infoRet.IsOk)
                            {
                                // On success the job's TimeOut count becomes notfind and its
                                // Notfind count becomes failur. The stored job id is cleared, so
                                // the next call submits afresh.
                                notfind = infoRet.TimeOut;
                                failur = infoRet.Notfind;
                                hasUrgentErr = infoRet.UrgentErrOccor;
                                errorMessage = infoRet.UrgentErrInfo;
                                itemEntity.PicUploadId = 0;
                                itemEntity.Modifydate = DateTime.Now;
                                _picMoveDao.UpdateItem(itemEntity);
                                // The returned description replaces the content only when it is
                                // non-empty; otherwise the content read at the start is saved.
                                if (!string.IsNullOrEmpty(infoRet.NewDes))
                                {
                                    oldDes = infoRet.NewDes;
                                    itemContent.Content = infoRet.NewDes;
                                }
                                break;
                            }
                            else if (infoRet != null)
                            {
                                if (infoRet.ErrorCode == "05" || infoRet.ErrorCode == "06")
                                {
                                    continue;
                                }
                                else if (infoRet.ErrorCode == "04")
                                {
                                    //没有找到记录 
                                    itemEntity.PicUploadId = 0;
                                    itemEntity.Modifydate = DateTime.Now;
                                    _picMoveDao.UpdateItem(itemEntity);
                                    notfind = newCount;
                                    break;
                                }
                                else if (infoRet.ErrorCode == "07")
                                {
                                    // Code 07 is urgent. A message containing the session text
                                    // triggers GetPictureCategory for the shop and album, and any
                                    // partial description returned is still kept.
                                    itemEntity.PicUploadId = 0;
                                    itemEntity.Modifydate = DateTime.Now;
                                    _picMoveDao.UpdateItem(itemEntity);
                                    hasUrgentErr = true;
                                    errorMessage = infoRet.ErrorMessage;

                                    if (infoRet.ErrorMessage.IndexOf("sesion失效") >= 0)//sesi失效后重取
                                    {
                                        GetPictureCategory(shopId, DataConvert.ToString(tpGetCategaryId));
                                    }
                                    if (!string.IsNullOrEmpty(infoRet.NewDes))
                                    {
                                        oldDes = infoRet.NewDes;
                                        itemContent.Content = infoRet.NewDes;
                                    }
                                    break;

                                }
                                else if (infoRet.ErrorCode == "08")//上传时发生异常，但过滤回替换资源了
                                {
                                    // Code 08: the job failed but returned a description. The
                                    // description is kept, every tag counts as not found, and the
                                    // error is not urgent.
                                    itemEntity.PicUploadId = 0;
                                    itemEntity.Modifydate = DateTime.Now;
                                    _picMoveDao.UpdateItem(itemEntity);
                                    hasUrgentErr = false;
                                    notfind = newCount;

                                    if (!string.IsNullOrEmpty(infoRet.NewDes))
                                    {
                                        oldDes = infoRet.NewDes;
                                        itemContent.Content = infoRet.NewDes;
                                    }
                                    break;
                                }
                                else
                                {
                                    // Any other code ends polling with every tag counted as not
                                    // found. The job id stays on the item, so the next call polls
                                    // that job again.
                                    errorMessage = infoRet.ErrorMessage;
                                    Log.WriteLog(infoRet.ErrorMessage);
                                    notfind = newCount;
                                    break;
                                }
                            }
                            else
                            {
                                // A null reply ends the wait the same way and also leaves the job
                                // id stored.
                                hasUrgentErr = false;
                                notfind = newCount;
                                errorMessage = "获取图片返回信息出错";
                                Log.WriteLog("获取图片返回信息出错！");
                                break;
                            }
                        }
                        #endregion
                    }
                }
            }
            #endregion

            #region 保存

            // The content is saved on every path that gets this far, whether or not anything
            // changed.
            _picMoveDao.UpdateItemContent(itemContent);
            #endregion

            //退出
            PicMoveItemViewEntity itemView = GetPicMoveItemViewEntity(newCount, notfind, failur, itemIdToName, hasUrgentErr, errorMessage);

            return itemView;
        }
        #endregion

        #region 获取Response

        /// <summary>
        /// Uploads one image and retries after a 3 s pause when the reply is null, is an error, or
        /// carries a 090008 code in any result. temp counts attempts, and callers pass 0. Attempts
        /// run with temp 1 to 4, and a retry happens only while temp &lt; 4, so there are at most
        /// four uploads and 9 s of waiting. The last reply is returned as it is, even when null or
        /// failed.
        /// </summary>
        public IbankImageUploadResponse GetResponse(IbankImageUploadRequest request, int shopId, int temp)
        {
            temp++;
            var ret = ToolServer.Ixvonex.Item.IbankImageUpload(request, shopId);
            if (ret != null)//成功和失败
            {
                if (!ret.IsError)//成
                {
                    List<IbankImageUpload> ibankImageUpload = ret.Responses;
                    if (ibankImageUpload.Count > 0)
                    {
                        foreach (IbankImageUpload ibankImage in ibankImageUpload)
                        {
                            IbankImageUploadListResult ibankImageUploadListResult = ibankImage.Result;
                            if (ibankImageUploadListResult != null)
                            {
                                if (!string.IsNullOrEmpty(ibankImageUploadListResult.Code))
                                {
                                    if (ibankImageUploadListResult.Code.Contains("090008") && temp < 4)//搬家系统错误 再次请求
                                    {
                                        Log.WriteLog("搬家系统错误请重试");
                                        Thread.Sleep(3000);
                                        // Returns on the first result carrying 090008. After the
                                        // last attempt such a reply goes back to the caller, which
                                        // logs it and stops scanning.
                                        return GetResponse(request, shopId, temp);
                                    }
                                }
                            }
                        }
                    }
                }
                else//失败
                {
                    if (temp < 4)
                    {
                        Thread.Sleep(3000);
                        return GetResponse(request, shopId, temp);
                    }
                }
            }
            else
            {
                if (temp < 4)
                {
                    Thread.Sleep(3000);
                    return GetResponse(request, shopId, temp);
                }

            }
            return ret;
        }
        #endregion


    }
}
