/*
 * Moves the pictures embedded in an item's stored HTML description onto the shop's image space and
 * rewrites the description to point at the uploaded copies. PicMove drives the work. It loads the
 * content and shop through the DAO and finds image tags with a shared regex. For each source URL
 * it then skips it, reuses a URL from the movedPhotos list the caller carries between items, or
 * downloads, optionally compresses and uploads it through MovePic. CompressImage, MakeThumbnail,
 * GetImageToByteArray and GetFormatByExtension shrink oversized images by way of a temporary file
 * on disk, and GetPath resolves category paths with a per-instance cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.PicMove.IDao;
using Renrafen.Tool.ComModule.PicMove.IService;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.Tool.ComModule.Commom;
using BeltaRel;
using BeltaRel.Request.Imgzone;
using BeltaRel.Response.Imgzone;
using Open.Paipai.Request;
using Open.Paipai.Response;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.PicMove.Service
{
    public class JingDongPicMoveService : BasePicMoveService, IPicMoveBaseService
    {
        #region -- 私有变量

        /// <summary>
        /// Built on first read by the JdClient property and reused for the life of the instance.
        /// </summary>
        private BeltaRel.DefaultJdClient _jdClient;

        /// <summary>
        /// Placeholder image URL written in place of pictures that fail to move when
        /// AutoClearFailPic is set; source URLs equal to it are skipped as already handled.
        /// </summary>
        private readonly string DEFAULTPIC = Renrafen.ToolBox.Model.Common.Constant.NO_PIC_URL;

        /// <summary>
        /// Category ID to category record cache filled by GetPath; it is keyed by category ID alone
        /// and is not cleared while the instance lives.
        /// </summary>
        private Dictionary<string, Sys_pictureCategory> _dicCate = null;
        private IPicMoveDao _picMoveDao = null;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public JingDongPicMoveService(IPicMoveDao picMoveDao)
        {
            _picMoveDao = picMoveDao;
            // Registers the same DAO with the base class, so inherited helpers and this class
            // share one data access object.
            this.RegisterDao(_picMoveDao);
            _dicCate = new Dictionary<string, Sys_pictureCategory>();
        }

        #region -- 属性

        private string _serverUrl = "http://gw.api.360buy.com/routerjson";

        //合作方向京东颁发的appkey
        private string _appKey = "YOUR_APP_KEY";

        //合作方向京东颁发的密钥
        private string _appSecret = "YOUR_APP_SECRET";

        private string _sessionkey = "YOUR_SESSION_KEY";

        /// <summary>
        /// Lazily builds the client from the server URL, key and secret; setting null makes the
        /// next read build a fresh one.
        /// </summary>
        private DefaultJdClient JdClient
        {
            get
            {
                if (_jdClient == null)
                {
                    _jdClient = new DefaultJdClient(_serverUrl, _appKey, _appSecret);
                }

                return _jdClient;
            }
            set { _jdClient = value; }
        }

        #endregion

        #region -- IPicMoveBaseService 成员

        /// <summary>
        /// 搬家
        /// </summary>
        public PicMoveItemViewEntity PicMove(KeyValuePair<int, string> itemIdToName, PicMoveViewEntity picMoveEntity, ref List<Bean> movedPhotos)
        {
            #region 如果相册为空，将主题相册空间同步给搬家相册
            if (picMoveEntity != null)
            {
                // An empty album name falls back to a default, and the name is then stored in the
                // user's config so it persists beyond this call.
                if (string.IsNullOrEmpty(picMoveEntity.AutoCategoryName))
                {
                    picMoveEntity.AutoCategoryName = "示例相册";
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceCategary", "QianZui", picMoveEntity.AutoCategoryName);
            } 
            #endregion

            // movedPhotos maps source URL (Name) to uploaded URL (Value) and is shared by
            // reference across calls, so a picture moved for one item is reused for later items
            // instead of being uploaded again.
            if (movedPhotos == null)
            {
                movedPhotos = new List<Bean>();
            }

            // Missing content, a non-positive shop ID or a missing shop record ends the item with
            // null before anything is changed or saved.
            Sp_itemContent content = _picMoveDao.GetItemContent(itemIdToName.Key);
            if (content == null)
            {
                return null;
            }

            int shopType = 1;
            int shopId = _picMoveDao.GetItemShopId(itemIdToName.Key, out shopType);
            if (shopId <= 0)
            {
                return null;
            }

            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }

            // Marker placed as the sign parameter of every uploaded URL; a source URL containing
            // it counts as already moved for this shop. Example: Sysid 5 and username "ab" give
            // "5_YWI=".
            string urlPatternSign = shop.Sysid + "_" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(shop.Username));

            //进行搬家操作，判断内容内是否有需要搬家的图片，如果有的话
            string originalContent = content.Content;
            string pattern = DownloadContentPic._imgPatern;
            string patternUrl = DownloadContentPic._patternUrl;
            // Each match is one image tag; contentTotalCount starts at the tag count and drops for
            // each URL skipped as already moved or as a placeholder.
            MatchCollection mc = Regex.Matches(originalContent, pattern, RegexOptions.IgnoreCase);

            // movingfailed counts tags that yield no URL, movefailed counts URLs whose download or
            // upload failed; both go into the result entity.
            int movingfailed = 0;
            int movefailed = 0;
            int contentTotalCount = 0;
            if (mc != null)
            {
                contentTotalCount = mc.Count;
            }
            bool isBreak = false;
            string errorMsg = string.Empty;
            Dictionary<string, string> imgDic = null;
            foreach (System.Text.RegularExpressions.Match m in mc)
            {
                string oldPic = string.Empty;
                string sourceUrl = HttpUtility.HtmlDecode(DEFAULTPIC);
                string newPic = string.Empty;
                // oldImgPath holds the tag text as it currently appears in the content and is
                // updated after each rewrite, so later replacements in the same tag still find it.
                string oldImgPath = m.Groups[0].Value;
                if (string.IsNullOrEmpty(oldImgPath))
                {
                    movingfailed++;
                    continue;
                }

                imgDic = new Dictionary<string, string>();
                // Maps each source URL found in the tag to the substring of the tag that gets
                // replaced; an empty map counts as a failed tag.
                imgDic = DownloadContentPic.GetSourceUrlDic(oldImgPath);
                if (imgDic.Count == 0)
                {
                    movingfailed++;
                    continue;
                }

                List<string> oldImgUrls = new List<string>();
                foreach (var itemDic in imgDic)
                {
                    //从dictionary里面取出第一个URL地址，因为dictionary里面只存放了一个URL地址
                    sourceUrl = itemDic.Key;
                    newPic = itemDic.Value;
                    // URLs already carrying this shop's sign, the placeholder or "#" are left in
                    // place and removed from the total, but remembered as fallbacks for tiny
                    // downloads later in the same tag.
                    if (sourceUrl.Contains(urlPatternSign) || sourceUrl == DEFAULTPIC || sourceUrl == "#")
                    {
                        oldPic = sourceUrl;
                        if (!oldImgUrls.Contains(oldPic))
                        {
                            oldImgUrls.Add(oldPic);
                        }
                        contentTotalCount--;
                        continue;
                    }

                    // A URL moved earlier, in this item or a previous one, reuses its new URL and
                    // rewrites the tag without downloading again.
                    Bean hasMoved = movedPhotos.Find(item => item.Name == sourceUrl);
                    if (null != hasMoved)
                    {
                        oldPic = hasMoved.Value;
                        if (!oldImgUrls.Contains(oldPic))
                        {
                            oldImgUrls.Add(oldPic);
                        }
                        if (sourceUrl != oldPic && !string.IsNullOrEmpty(content.Content))
                        {
                            string movedImgPath = oldImgPath.Replace(itemDic.Value, oldPic);
                            content.Content = content.Content.Replace(oldImgPath, movedImgPath);
                            oldImgPath = movedImgPath;
                        }
                        continue;
                    }

                    //上传图片,并更改图片地址
                    try
                    {
                        byte[] data = null;
                        string pictureName = GetFileName(sourceUrl);
                        string errMsgForGet = string.Empty;
                        //获取网络数据
                        bool result = GetDataByUrl(sourceUrl, out data, out errMsgForGet);
                        if (!result)
                        {
                            result = GetDataByUrl(sourceUrl, out data, out errMsgForGet);
                        }
                        if (result)
                        {
                            // Downloads under 1024 bytes are not uploaded; the reference becomes
                            // the first URL already kept for this tag, or "#" when there is none,
                            // and the rewrite after the try block applies it.
                            if (data.Length < 1024)
                            {
                                if (oldImgUrls.Count > 0)
                                {
                                    oldPic = oldImgUrls[0];
                                }
                                else
                                {
                                    oldPic = "#";
                                }
                            }
                            else
                            {
                                //如果选定的相册未找到，则把相册定为指向到根目录
                                if (!GetImgSortExist(shopId, picMoveEntity.PicCategoryId))
                                {
                                    picMoveEntity.PicCategoryId = "根目录";
                                }

                                //获取图片存储全路径
                                string destinationFile = GetPath(shopId, picMoveEntity.PicCategoryId);
                                if (!destinationFile.EndsWith("/"))
                                {
                                    destinationFile = destinationFile + "/";
                                }

                                string errCode = string.Empty;
                                // On success oldPic receives the hosted URL and movedPhotos gains
                                // the pair; errCode is filled only when the service answered with
                                // an error.
                                result = MovePic(picMoveEntity.PicCategoryId, pictureName, data, shopId, movedPhotos, sourceUrl, urlPatternSign, out oldPic, out errCode);
                                if (!result)
                                {
                                    // Retries once, except for the three codes that the messages
                                    // below describe as a full folder, a root-folder target or a
                                    // full album.
                                    if (errCode != "4293977293" && errCode != "4294960291" && errCode != "4293977287")
                                    {
                                        result = MovePic(picMoveEntity.PicCategoryId, pictureName, data, shopId, movedPhotos, sourceUrl, urlPatternSign, out oldPic, out errCode);
                                    }
                                }
                                if (!result)
                                {
                                    // These codes stop every remaining tag of the item: this break
                                    // leaves the inner loop, the outer loop breaks on isBreak, and
                                    // errorMsg goes into the result.
                                    if (errCode == "4293977293")
                                    {
                                        isBreak = true;
                                        errorMsg = "当前拍拍相册文件夹的图片数目已达到最大值， 请更换拍拍相册的文件夹后再继续图片搬家。" + Environment.NewLine + "(您也可以到拍拍相册上去创建新的文件夹，然后单击图片搬家界面上的“刷新”按钮并选中新创建的文件夹)";
                                        break;
                                    }
                                    else if (errCode == "4294960291")
                                    {
                                        isBreak = true;
                                        errorMsg = "请选择将图片搬家到拍拍相册的文件夹，而不是根目录中。" + Environment.NewLine + "(您可以到拍拍相册上去创建新的文件夹，然后单击图片搬家界面上的“刷新”按钮并选中新创建的文件夹)";
                                        break;
                                    }
                                    else if (errCode == "4293977287")
                                    {
                                        isBreak = true;
                                        errorMsg = "您的拍拍相册已满。" + Environment.NewLine + "(您可以到拍拍相册上去删除未被引用的图片，或者扩容拍拍相册)";
                                        break;
                                    }
                                    if (!result)
                                    {
                                        movefailed++;
                                        // With AutoClearFailPic the failed picture becomes the
                                        // placeholder, later stripped by RemoveUselessPictures;
                                        // otherwise the original URL stays and no rewrite happens.
                                        if (picMoveEntity.AutoClearFailPic)
                                        {
                                            oldPic = DEFAULTPIC;
                                        }
                                        else
                                        {
                                            oldPic = sourceUrl;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            Renrafen.CommonUtil.Log.WriteLog("获取图片失败，无法获取网址为：" + sourceUrl + "的网络数据");
                            movefailed++;

                            if (picMoveEntity.AutoClearFailPic)
                            {
                                oldPic = DEFAULTPIC;
                            }
                            else
                            {
                                oldPic = sourceUrl;
                            }
                        }
                    }
                    catch (Exception ehh)
                    {
                        // Any exception in download, compression or upload counts as a failed move
                        // and follows the same substitution rule.
                        movefailed++;

                        if (picMoveEntity.AutoClearFailPic)
                        {
                            oldPic = DEFAULTPIC;
                        }
                        else
                        {
                            oldPic = sourceUrl;
                        }

                        Renrafen.CommonUtil.Log.WriteLog(ehh);
                    }

                    // Rewrites only when the URL changed. The tag's matched substring is replaced
                    // by the new URL, then every copy of the old tag in the content is replaced.
                    // Example: <img src="a.jpg"> with new URL N becomes <img src="N"> wherever it
                    // appears.
                    if (sourceUrl != oldPic)
                    {
                        if (!oldImgUrls.Contains(oldPic))
                        {
                            oldImgUrls.Add(oldPic);
                        }
                        if (!string.IsNullOrEmpty(content.Content))
                        {
                            string replaceOldImgPath = string.Empty;
                            replaceOldImgPath = oldImgPath.Replace(itemDic.Value, oldPic);
                            content.Content = content.Content.Replace(oldImgPath, replaceOldImgPath);
                            oldImgPath = replaceOldImgPath;
                        }
                    }
                }
                if (isBreak)
                {
                    break;
                }
            }

            //执行搬家成功之后，需要清除无用的图片，并保存修改后的内容
            if (picMoveEntity.AutoClearFailPic)
            {
                // Removes the placeholder pictures left by failed moves before saving.
                content.Content = DownloadContentPic.RemoveUselessPictures(content.Content);
            }

            // The content is saved even when the run stopped early, so rewrites made before the
            // stop are kept.
            _picMoveDao.UpdateItemContent(content);
            PicMoveItemViewEntity result2 = GetPicMoveItemViewEntity(contentTotalCount, movefailed, movingfailed, itemIdToName, isBreak, errorMsg);
            return result2;
        }

        /// <summary>
        /// 创建拍拍相册示例
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="index"></param>
        private CreatePaiPaiAlbumDirResponse CreatePaipaiAlbum(int shopId, int index, PicMoveViewEntity picMoveEntity)
        {
            // Creates a folder under the album root with a name that does not clash with the known
            // categories, retrying while the call returns null or an error and index is below 3.
            CreatePaiPaiAlbumDirRequest request = new CreatePaiPaiAlbumDirRequest();
            request.Path = @"/";
            string folderName = picMoveEntity.AutoCategoryName;
            if (string.IsNullOrEmpty(folderName))
            {
                folderName = "示例拍拍相册";
            }
            //获取返回值，查询重复文件夹名称
            IList<string> temp = new List<string>();
            // Category names are compared after trimming and removing the tree glyph used in the
            // category list.
            foreach (Bean b in picMoveEntity.PicCategories)
            {
                temp.Add(b.Name.Trim().Replace("└", ""));
            }
            // A clash bumps a trailing digit or appends 1. Example: "Pics" becomes "Pics1", then
            // "Pics2"; "Pics9" becomes "Pics10".
            while (temp.Contains(folderName))
            {
                object endChar = folderName.Substring(folderName.Length - 1, 1);
                if (DataDetect.IsInt(endChar))
                {
                    int endInt = DataConvert.ToInt(endChar);
                    endInt++;
                    folderName = folderName.Substring(0, folderName.Length - 1) + endInt;
                }
                else
                {
                    folderName = folderName + 1;
                }
            }
            request.NewDirName = folderName;
            CreatePaiPaiAlbumDirResponse response = ToolServer.Paipai.Picture.CreatePaiPaiAlbumDir(request, shopId);
            // The retry count depends on the starting index: 0 allows up to three more attempts,
            // while 3 or more allows none.
            while ((response == null || ((PaiPaiResponse)response).IsError) && index < 3)
            {
                response = ToolServer.Paipai.Picture.CreatePaiPaiAlbumDir(request, shopId);
                index++;
            }
            return response;
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        private bool MovePic(string path, string pictureFullName, byte[] data, int shopId, List<Bean> movedPhotos, string sourceUrl, string shopSign, out string newUrl, out string errCode)
        {
            // Images of 1048576 bytes (1 MB) or more are compressed before upload.
            if (data.Length >= 1048576)
            {
                data = CompressImage(data, sourceUrl);
            }

            bool result = false;
            newUrl = string.Empty;
            errCode = string.Empty;

            ImgzonePictureUploadRequest request = new ImgzonePictureUploadRequest();
            request.ImageData = data;
            // A category ID that converts to a nonzero integer is sent as the target category;
            // otherwise the request carries no category.
            if (DataConvert.ToInt(path) != 0)
            {
                request.PictureCateId = DataConvert.ToInt(path);
            }
            request.PictureName = pictureFullName;

            ImgzonePictureUploadResponse response = ToolServer.JD.Picture.ImgzonePictureUpload(request, shopId);
            if (response != null)
            {
                // On success the returned relative path is prefixed with the image host, and any
                // sign parameter is replaced by the shop marker, so PicMove later recognises the
                // URL as already moved.
                if (!response.IsError && !string.IsNullOrEmpty(response.PictureUrl))
                {
                    //更改图片地址(商品中)
                    newUrl = "http://img30.360buyimg.com/imgzone/" + response.PictureUrl;
                    //去掉地址中的sign项
                    newUrl = UrlUtil.RemoveParmFromUrl(newUrl, "sign");
                    //增加地址中的sign项
                    newUrl = UrlUtil.AddParmToUrl(newUrl, "sign", shopSign);
                    // Recording the pair lets later tags and items reuse this upload.
                    movedPhotos.Add(new Bean() { Name = sourceUrl, Value = newUrl });
                    result = true;
                }
                else
                {
                    // errCode drives PicMove's retry and stop decisions.
                    errCode = response.ErrCode;
                    Renrafen.CommonUtil.Log.WriteLog(response.ErrMsg + "(" + response.ErrCode + ")(" + response.Desc + ")");
                }
            }
            else
            {
                Renrafen.CommonUtil.Log.WriteLog("上传京东图片时，response返回为空，链接为" + sourceUrl);
            }
            return result;
        }

        /// <summary>
        /// 压缩图片
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private byte[] CompressImage(byte[] data, string url)
        {
            // Re-encodes through a temporary file until the data is under 70% of 1 MB (about
            // 734003 bytes). The first pass keeps the size and only re-encodes; later passes
            // shrink the width to 800, or to 90% when 800 or less, and scale the height to match.
            // Example: 1200x900 becomes 800x600, then 720x540.
            Image image = null;
            double thumbWidth;
            double thumbHeight;
            string extension = string.Empty;
            // The extension is the text after the last dot of the URL, defaulting to ".jpeg";
            // GetFormatByExtension normalizes it, so "a.png?x=1" ends up as ".jpg" with JPEG.
            if (!string.IsNullOrEmpty(url) && url.LastIndexOf(".") > 0)
            {
                extension = url.Substring(url.LastIndexOf("."));
            }
            if (string.IsNullOrEmpty(extension))
            {
                extension = ".jpeg";
            }

            ImageFormat format = GetFormatByExtension(ref extension);
            // Temporary files go in a per-tool folder under the application directory, created on
            // demand.
            string path = AppConfig.CurrentDomainDirectory + "pic\\" + ToolCode + "\\";
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }

            // The tick-based name is regenerated until no file with that name exists.
            string movePic = path + "movePic" + DateTime.Now.Ticks + extension;
            while (File.Exists(movePic))
            {
                movePic = path + "movePic" + DateTime.Now.Ticks + extension;
            }
            bool isCompress = false;
            do
            {
                try
                {
                    using (MemoryStream mStream = new MemoryStream(data))
                    {
                        // Each pass decodes the latest data, so each shrink applies to the
                        // previous pass's output.
                        image = Image.FromStream(mStream);

                        if (image == null)
                        {
                            break;
                        }

                        if (!isCompress)
                        {
                            thumbWidth = image.Width;
                            thumbHeight = image.Height;

                        }
                        else
                        {
                            if (image.Width > 800)
                            {
                                thumbWidth = 800; //等比压缩
                            }
                            else
                            {
                                thumbWidth = image.Width * 0.9;//宽度压缩0.9倍
                            }
                            thumbHeight = (image.Height * thumbWidth) / image.Width;
                        }
                        // MakeThumbnail saves to movePic, returns the file's bytes and disposes
                        // the image it was given.
                        data = MakeThumbnail(image, movePic, thumbWidth, thumbHeight, format);
                        isCompress = true;
                    }
                }
                catch (Exception ex)
                {
                    // A decode or save error is logged and ends the loop, returning data as it
                    // stood at that point.
                    Renrafen.CommonUtil.Log.WriteLog(ex);
                    if (image != null)
                    {
                        image.Dispose();
                    }
                    break;
                }
                finally
                {
                    if (image != null)
                    {
                        image.Dispose();
                    }
                }
            } while (data.Length >= 1048576 * 0.7000);
            return data;
        }

        /// <summary>
        /// 获取京东图片存储路径
        /// </summary>
        /// <returns></returns>
        private string GetPath(int shopId, string categoryId)
        {
            // Builds a path from category IDs by walking the parents recursively. A root marker,
            // "0", empty, unknown or top-level category gives "/". Example: category 12 under
            // top-level 7 gives "/12", and its child 34 gives "/12/34".
            string path = "";
            if (categoryId == "根目录" || categoryId == "0" || string.IsNullOrEmpty(categoryId))
            {
                path = "/";
            }
            else
            {
                Sys_pictureCategory cate = null;
                //每次先读取本地缓存
                if (_dicCate.ContainsKey(categoryId))
                {
                    cate = _dicCate[categoryId];
                }
                else
                {
                    cate = GetPictureCategory(shopId, categoryId);
                    if (cate != null)
                    {
                        // Only found categories are cached, so a missing one is looked up again on
                        // each call.
                        _dicCate[categoryId] = cate;
                    }
                }
                if (cate != null)
                {
                    if (cate.Categoryparentid != "0")
                    {
                        string newPath = GetPath(shopId, cate.Categoryparentid);
                        if (newPath != null)
                        {
                            newPath = newPath.TrimEnd('/');
                        }
                        path = newPath + "/" + categoryId;
                    }
                    else
                    {
                        path = "/";
                    }
                }
                else
                {
                    path = "/";
                }
            }
            return path;
        }


        /// <summary>
        /// 生成缩略图
        /// </summary>
        public byte[] MakeThumbnail(Image originalImage, string newPath, double towidth, double toheight, ImageFormat format)
        {
            // Fits the target box while keeping the aspect ratio, and keeps the original size when
            // both targets exceed it; otherwise the smaller scale ratio wins. Example: 1000x500
            // into 800x600 gives ratios 0.8 and 1.2, so the result is 800x400.
            byte[] buffer = null;
            Image bitmap = null;
            Graphics g = null;
            double gessWidthRadio;
            double gessHeightRadio;

            try
            {
                int x = 0;
                int y = 0;
                int ow = originalImage.Width;
                int oh = originalImage.Height;

                gessHeightRadio = (toheight / Convert.ToDouble(oh));
                gessWidthRadio = (towidth / Convert.ToDouble(ow));
                if (toheight > oh && towidth > ow)
                {
                    toheight = oh;
                    towidth = ow;
                }
                else
                {
                    if (gessHeightRadio > gessWidthRadio)
                    {
                        toheight = (gessWidthRadio * originalImage.Height);
                    }
                    else
                    {
                        towidth = (gessHeightRadio * originalImage.Width);
                    }
                }
                bitmap = new Bitmap(Convert.ToInt32(towidth), Convert.ToInt32(toheight));
                g = Graphics.FromImage(bitmap);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High; ;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality; ;
                // Clearing to transparent before drawing keeps a transparent background for
                // formats that store alpha.
                g.Clear(System.Drawing.Color.Transparent);
                g.DrawImage(originalImage, new Rectangle(0, 0, Convert.ToInt32(towidth), Convert.ToInt32(toheight)),
                    new Rectangle(x, y, ow, oh), GraphicsUnit.Pixel);
                // The bytes handed back are read from this saved file, not from memory.
                bitmap.Save(newPath, format);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                try
                {
                    // The original image is disposed here, so callers must not use it after this
                    // method returns.
                    g.Dispose();
                    bitmap.Dispose();
                    originalImage.Dispose();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }

            // Returns null when saving failed and no file exists.
            if (File.Exists(newPath))
            {
                buffer = GetImageToByteArray(newPath);

            }
            return buffer;
        }

        /// <summary>
        /// 将图片转换为byte[]
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private byte[] GetImageToByteArray(string url)
        {
            FileStream fs = null;
            byte[] buffur = null;
            try
            {
                // Reads the whole file with one Read call sized to its length; it logs and returns
                // null if opening or reading throws.
                fs = new FileStream(url, FileMode.Open);
                int length = (int)fs.Length;

                buffur = new byte[length];
                fs.Read(buffur, 0, length);

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
            return buffur;
        }

        /// <summary>
        /// 通过文件扩展名获取图片格式
        /// </summary>
        /// <param name="extension"></param>
        /// <returns></returns>
        private ImageFormat GetFormatByExtension(ref string extension)
        {
            // A null or empty extension returns JPEG and leaves the argument unchanged.
            if (string.IsNullOrEmpty(extension))
            {
                return ImageFormat.Jpeg;
            }
            ImageFormat imgFormat = null;
            // The ref argument is rewritten to its lowercased, trimmed form, and any unknown
            // extension becomes ".jpg" with JPEG, so the temporary file name and the saved format
            // agree.
            extension = extension.ToLower().Trim();
            switch (extension)
            {
                case ".jpg":
                    imgFormat = ImageFormat.Jpeg;
                    break;
                case ".jpeg":
                    imgFormat = ImageFormat.Jpeg;
                    break;
                case ".gif":
                    imgFormat = ImageFormat.Gif;
                    break;
                case ".png":
                    imgFormat = ImageFormat.Png;
                    break;
                case ".bmp":
                    imgFormat = ImageFormat.Bmp;
                    break;
                default:
                    extension = ".jpg";
                    imgFormat = ImageFormat.Jpeg;
                    break;
            }
            return imgFormat;
        }

        #endregion
    }
}
