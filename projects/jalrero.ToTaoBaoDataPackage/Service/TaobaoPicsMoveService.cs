/*
 * Moves the images in one item's description into the shop's Taobao picture space and rewrites the
 * description to point at the uploaded copies. For each image tag, it reads the candidate URLs and
 * skips those that need no move. It then reuses a URL already moved in this run or in an earlier
 * call, which it finds through the shared movedPhotos list. Otherwise it downloads, compresses and
 * uploads the picture, and swaps the new URL into the tag and into the content. A full picture
 * space, or an upload that returns a path containing "!!", stops the loop early. The content is
 * saved and a summary entity is built from the counts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.IDao;
using jalrero.ToTaoBaoDataPackage.IService;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Util;

namespace jalrero.ToTaoBaoDataPackage.Service
{
    public class TaobaoPicsMoveService : BasePicMoveService, IPicMoveBaseService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Supplies the item content and shop lookups and saves the rewritten content.
        /// </summary>
        private IPicMoveDao _picMoveDao;

        public TaobaoPicsMoveService(IPicMoveDao picMoveDao)
        {
            this._picMoveDao = picMoveDao;
        }

        /// <summary>
        /// Returns null when the item has no content, no positive shop id, or no shop record. In
        /// those cases nothing is saved. movedPhotos is passed by ref, so the caller's list grows
        /// with every successful upload and later items reuse those URLs instead of uploading
        /// again.
        /// </summary>
        public PicMoveItemViewEntity PicMove(KeyValuePair<int, string> itemIdToName, PicMoveViewEntity picMoveEntity, ref List<Bean> movedPhotos)
        {
            ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "IsMoveWeiboPic", "false");
            // Upload size limit in bytes, 3 × 1024 × 1024; larger downloads are compressed toward
            // it before upload.
            long maxPicSize = 3145728L;
            if (movedPhotos == null)
            {
                movedPhotos = new List<Bean>();
            }

            Sp_itemContent itemContent = this._picMoveDao.GetItemContent(itemIdToName.Key);
            if (itemContent == null)
            {
                return null;
            }

            int shopType = 1;
            int shopId = this._picMoveDao.GetItemShopId(itemIdToName.Key, out shopType);
            if (shopId <= 0)
            {
                return null;
            }

            Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }

            // Marks URLs that belong to this shop. For example, Sysid 7 and username "ab" give
            // "7_YWI=". The same value is written into each uploaded URL as its sign parameter, so
            // a later run skips those URLs.
            string sign = string.Concat(shop.Sysid, "_", Convert.ToBase64String(Encoding.UTF8.GetBytes(shop.Username)));
            string content = itemContent.Content;
            string imgPattern = DownloadContentPic._imgPatern;
            bool isStop = false;
            string stopMessage = string.Empty;
            MatchCollection imgMatches = Regex.Matches(content, imgPattern, RegexOptions.IgnoreCase);
            int failCount = 0;
            int successCount = 0;
            // Starts as the number of image tags and is decremented for each URL that needs no
            // move, so skipped images do not count toward the total.
            int totalCount = 0;
            if (imgMatches != null)
            {
                totalCount = imgMatches.Count;
            }

            Dictionary<string, string> sourceUrlDic = null;
            foreach (Match imgMatch in imgMatches)
            {
                // Reset for each tag and built lazily. The lambda captures the sourceUrl variable
                // itself, so each Find compares against that variable's current value, not the
                // value it had when the lambda was made.
                Predicate<Bean> findMoved = null;
                string newUrl = string.Empty;
                string sourceUrl = string.Empty;
                string srcUrl = string.Empty;
                string imgTag = imgMatch.Groups[0].Value;
                if (string.IsNullOrEmpty(imgTag))
                {
                    failCount++;
                    continue;
                }

                // A tag can yield several source/src pairs, and each pair is processed separately.
                // A tag with no pairs counts as one failure.
                sourceUrlDic = DownloadContentPic.GetSourceUrlDic(imgTag);
                if (sourceUrlDic.Count == 0)
                {
                    failCount++;
                    continue;
                }

                foreach (KeyValuePair<string, string> urlPair in sourceUrlDic)
                {
                    sourceUrl = urlPair.Key;
                    srcUrl = urlPair.Value;
                    // The _baohuSrcUrl value and Taobao CDN URLs without "!!" are left as they are
                    // and removed from the total.
                    if (srcUrl == DownloadContentPic._baohuSrcUrl)
                    {
                        totalCount--;
                        continue;
                    }
                    if (srcUrl.IndexOf("taobaocdn") >= 0 && srcUrl.IndexOf("!!") < 0)
                    {
                        totalCount--;
                        continue;
                    }
                    // The URL already carries this shop's sign, so it was moved before; it is kept
                    // as is and not counted.
                    if (sourceUrl.Contains(sign))
                    {
                        newUrl = sourceUrl;
                        totalCount--;
                        continue;
                    }

                    if (sourceUrl.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                    {
                        Match urlMatch = Regex.Match(sourceUrl, "http[s]?://[^<>\\s&\\u0022]+\\.(?:jpg|gif|bmp|png|jpeg)", RegexOptions.IgnoreCase);
                        if (urlMatch.Success)
                        {
                            sourceUrl = urlMatch.Value;
                            srcUrl = sourceUrl;
                        }
                    }

                    if (findMoved == null)
                    {
                        findMoved = photo => photo.Name == sourceUrl;
                    }
                    Bean movedPhoto = movedPhotos.Find(findMoved);
                    if (movedPhoto != null)
                    {
                        newUrl = movedPhoto.Value;
                    }
                    else
                    {
                        try
                        {
                            byte[] picData = null;
                            string fileName = GetFileName(sourceUrl);
                            string contentType = string.Empty;
                            // A failed download is tried once more before the image counts as a
                            // failure.
                            bool isGot = GetDataByUrl(sourceUrl, out picData, out contentType);
                            if (!isGot)
                            {
                                isGot = GetDataByUrl(sourceUrl, out picData, out contentType);
                            }

                            if (isGot)
                            {
                                // When the check on the requested picture category fails, the
                                // request falls back to category "0". The changed PicCategoryId
                                // stays on the shared entity for the following images.
                                if (!GetImgSortExist(shopId, picMoveEntity.PicCategoryId))
                                {
                                    picMoveEntity.PicCategoryId = "0";
                                }

                                PictureUploadRequest request = new PictureUploadRequest();
                                request.PictureCategoryId = DataConvert.ToLong(picMoveEntity.PicCategoryId);
                                request.ImageInputTitle = fileName;
                                if (picData.Length > maxPicSize)
                                {
                                    picData = ImageCompress.CompressImageByData(picData, maxPicSize, sourceUrl);
                                }
                                request.Img = new FileItem(fileName, picData);
                                if (!string.IsNullOrEmpty(fileName))
                                {
                                    request.Title = fileName;
                                }

                                // GetResponse makes up to three upload attempts.
                                PictureUploadResponse response = GetResponse(request, shopId, 0);
                                bool isUploaded = false;
                                if (response != null)
                                {
                                    if (!response.IsError)
                                    {
                                        Picture picture = response.Picture;
                                        if (picture != null)
                                        {
                                            isUploaded = true;
                                            newUrl = picture.PicturePath;
                                            newUrl = UrlUtil.RemoveParmFromUrl(newUrl, "sign");
                                            newUrl = UrlUtil.AddParmToUrl(newUrl, "sign", sign);
                                            movedPhotos.Add(new Bean { Name = sourceUrl, Value = newUrl });
                                            // An uploaded path containing "!!" sets the stop flag.
                                            // The inner break leaves this tag's loop, and the
                                            // check at the end of the tag's loop then leaves the
                                            // outer loop.
                                            if (newUrl.IndexOf("!!") >= 0)
                                            {
                                                isStop = true;
                                                stopMessage = "当前您的网店上传到淘宝图片空间的图片都为盗链图片,只能通过“云转义处理”,\n 现已切换云转义处理方式，请点击“重新搬家”按钮即可！";
                                                break;
                                            }
                                        }
                                    }
                                    else if ((response.ErrMsg != null && response.ErrMsg.Contains("容量不足"))
                                        || (response.SubErrMsg != null && response.SubErrMsg.Contains("容量不足"))
                                        || (response.SubErrCode != null && response.SubErrCode.IndexOf("PICTURE_OVER_AVAILSPACE", StringComparison.OrdinalIgnoreCase) >= 0))
                                    {
                                        isStop = true;
                                        if (!string.IsNullOrEmpty(response.SubErrMsg))
                                        {
                                            stopMessage = response.SubErrMsg + "，请扩容淘宝图片空间";
                                        }
                                        else
                                        {
                                            stopMessage = "淘宝图片空间容量不足，请扩容淘宝图片空间";
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        Log.WriteLog("上传地址为" + sourceUrl + "的图片时出现异常," + response.ErrMsg + "(" + response.ErrCode + ")," + response.SubErrMsg + "(" + response.SubErrCode + ")");
                                        newUrl = "";
                                    }
                                }
                                else
                                {
                                    Log.WriteLog("上传地址为" + sourceUrl + "的图片时出现异常,上传图片时返回空应用，可能是网络不通畅");
                                }

                                // Covers error responses, a null response and a response without a
                                // picture, so each of these adds exactly one failure.
                                if (!isUploaded)
                                {
                                    failCount++;
                                    newUrl = "";
                                }
                            }
                            else
                            {
                                Log.WriteLog("获取图片失败，无法获取地址为：" + sourceUrl + "的图片数据,有可能是图片不存在");
                                failCount++;
                                newUrl = "";
                            }
                        }
                        catch (Exception ex)
                        {
                            newUrl = "";
                            failCount++;
                            Log.WriteLog(ex);
                        }
                    }

                    // Replaces only when a new, different URL exists. imgTag is updated so that
                    // later pairs of the same tag replace against the already rewritten text in
                    // the content.
                    if (sourceUrl != newUrl && !string.IsNullOrEmpty(newUrl))
                    {
                        string newImgTag = imgTag.Replace(srcUrl, newUrl);
                        if (!string.IsNullOrEmpty(itemContent.Content))
                        {
                            itemContent.Content = itemContent.Content.Replace(imgTag, newImgTag);
                        }
                        imgTag = newImgTag;
                    }
                }

                if (isStop && !string.IsNullOrEmpty(stopMessage))
                {
                    break;
                }
            }

            // Saved even after an early stop, so the replacements made before the stop are kept.
            this._picMoveDao.UpdateItemContent(itemContent);
            return GetPicMoveItemViewEntity(totalCount, successCount, failCount, itemIdToName, isStop, stopMessage);
        }

        /// <summary>
        /// Retries recursively while the response is null or an error. Tracing it, tryNum 0 fails
        /// to 1, 1 fails to 2, and 2 returns the last response, so the caller can still get null or
        /// an error, including a capacity error.
        /// </summary>
        private PictureUploadResponse GetResponse(PictureUploadRequest request, int shopId, int tryNum)
        {
            PictureUploadResponse response = ToolServer.Taobao.Picture.UploadPicture(request, shopId);
            if (response == null || response.IsError)
            {
                if (tryNum < 2)
                {
                    tryNum++;
                    return GetResponse(request, shopId, tryNum);
                }
            }
            return response;
        }
    }
}
