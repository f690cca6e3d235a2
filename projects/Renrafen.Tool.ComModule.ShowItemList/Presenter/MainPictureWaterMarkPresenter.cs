/*
 * Applies a text or image watermark to items' locally stored pictures, saves the new paths through
 * the picture service, and can undo that by path. Start keeps the list presenter and shows the
 * view, which calls back through its Presenter with item ids. For each item, the picture records
 * are loaded and missing files are downloaded, with the list fixed in place. Each file is
 * watermarked into a copy named with the "_wdajtser" marker before its extension, and the main
 * photo copy is compressed to a byte limit. Items with Sysid 9 use their own photo and sku-picture
 * methods, and RefreshViewByWaterMarkByRowIndex needs Start to have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IView;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using System.IO;
using Renrafen.CommonUtil;
using System.Drawing;
using Renrafen.Tool.ComModule.Commom;
using Taobao.Top.Api.Util;

namespace Renrafen.Tool.ComModule.ShowItemList.Presenter
{
    public class MainPictureWaterMarkPresenter : CommonBasePresenter, IMainPictureWaterMarkPresenter   
    {
        private IPictureWaterMarkView _pictureWaterMarkView = null;
        /// <summary>
        /// All reads and writes of items, picture records, photo records and sku pictures go
        /// through this service.
        /// </summary>
        private IPictureWaterMarkService _pictureWaterMarkService = null;
        /// <summary>
        /// Set only by Start and null until then, so RefreshViewByWaterMarkByRowIndex throws if it
        /// is called before Start.
        /// </summary>
        private IShowItemListPresenter _showItemListPresenter = null;
        #region 公共属性。供外部其他业务功能使用
        //清除图片水印的相关属性
        public UserControl PictureWaterMarkView
        {
            get
            {
                // The as cast yields null when the injected view is not a UserControl, so code
                // embedding this property must allow for null.
                return _pictureWaterMarkView as UserControl;
            }
        }
        #endregion        

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pictureWaterMarkView">生成图片水印的界面</param>
        /// <param name="pictureWaterMarkService">生成图片水印的服务</param>
        public MainPictureWaterMarkPresenter(IPictureWaterMarkView pictureWaterMarkView, IPictureWaterMarkService pictureWaterMarkService)
        {
            _pictureWaterMarkView = pictureWaterMarkView;
            // Gives the view a back reference so it can call AddTextWaterMark, AddPicWaterMark,
            // RevertPic and the refresh method on this presenter; a null view makes the
            // constructor throw here.
            _pictureWaterMarkView.Presenter = this;
            _pictureWaterMarkService = pictureWaterMarkService;
            RegisterService(pictureWaterMarkService);
        }

        /// <summary>
        /// 开始生成图片水印
        /// </summary>
        /// <param name="itemIdList">图片水印宝贝Id list</param>
        /// <param name="rowIndexList">图片水印宝贝Row list</param>
        /// <param name="batchEditTypeList">批量操作类型</param>
        /// <param name="showItemListPresenter">展示商品ViewPresenter</param>
        public void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, IShowItemListPresenter showItemListPresenter)
        {
            // Stored before the view is shown so that a refresh requested from the view can reach
            // the list presenter.
            _showItemListPresenter = showItemListPresenter;
            _pictureWaterMarkView.ShowView(itemIdList, rowIndexList, batchEditTypeList);            
        }


        /// <summary>
        /// 添加文字水印
        /// </summary>
        public void AddTextWaterMark(List<int> itemIdlist, 
                                     string waterText, 
                                     Font textFont,
                                     Color textColor, 
                                     float transparence, 
                                     MarkLocation markLocation, 
                                     bool isAddWaterToo,
                                     CompressSize compressSize)
        {
            IList<Sp_pictures> listSpPictures = null;
            Sp_item item = null;
            string itemphotoPath = string.Empty;
            long targetLength = 2097152;
            foreach (int itemId in itemIdlist)
            {

                listSpPictures = _pictureWaterMarkService.GetSpPictureList(itemId);
                item = _pictureWaterMarkService.GetSpItemById(itemId);
                // Items with Sysid 9 take a separate path that handles both their photo record and
                // their sku pictures, so the general loop is skipped for them; passing a null
                // image means only the text watermark is built there.
                if (item != null && item.Sysid == 9)
                {
                    AddJDTextAndImageWaterMark(item, null, waterText, textFont, textColor, transparence, markLocation, isAddWaterToo, compressSize);
                    continue;
                }
                //主图如果没下载先下载一下
                DownLoadImage(item, listSpPictures);

                if (item != null && !string.IsNullOrEmpty(item.Photo))
                {
                    itemphotoPath = item.Photo;
                    // Chooses the compression target for the main photo: Sysid 1 gives 524288
                    // bytes (512 × 1024) and Sysid 2 gives 1782579 bytes (about 1.7 × 1048576);
                    // any other value keeps the current targetLength, which starts at 2097152 (2 ×
                    // 1024 × 1024).
                    switch (item.Sysid)
                    {
                        //淘宝0.5M
                        case 1:
                            targetLength = 524288;
                            break;
                        //拍拍1.7M
                        case 2:
                            targetLength = 1782579;
                            break;
                        default:
                            break;
                    }
                }
                // An item with no picture records gets no watermark at all, because its main photo
                // is only processed when its path matches one of these records.
                if (listSpPictures == null || listSpPictures.Count <= 0)
                {
                    continue;
                }
                for (int i = 0; i < listSpPictures.Count; i++)
                {
                    Sp_pictures sppicture = listSpPictures[i];
                    string pictureLocalpath = sppicture.Localpath;
                    string tempWaterPath = string.Empty;

                    // Localpath is relative to AppConfig.CurrentDomainDirectory; a record whose
                    // file is not on disk is passed over without logging.
                    if (File.Exists(AppConfig.CurrentDomainDirectory + pictureLocalpath))
                    {
                        try
                        {
                            // A path that already holds the marker is a watermarked copy. With
                            // isAddWaterToo set it is skipped; otherwise it is watermarked again
                            // and the result overwrites that same file.
                            if (pictureLocalpath.Contains("_wdajtser"))
                            {
                                tempWaterPath = pictureLocalpath;
                                if (isAddWaterToo)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                // Example: "pic/123.jpg" becomes "pic/123_wdajtser.jpg", so the
                                // original file is left as it was. For a path with no '.',
                                // LastIndexOf returns -1, Insert throws, and the outer catch logs
                                // the error and moves on.
                                tempWaterPath = pictureLocalpath.Insert(pictureLocalpath.LastIndexOf('.'), "_wdajtser");
                            }

                            Image image = Image.FromFile(AppConfig.CurrentDomainDirectory + pictureLocalpath);
                            PictureWaterMark pictureWaterMark = new PictureWaterMark(image, waterText, textFont, textColor, transparence, markLocation, compressSize);
                            Image bitmapWatermarked = pictureWaterMark.MarkByLocation();
                            // Image.FromFile keeps its file locked until disposal. Disposing here
                            // lets the save below overwrite the source when the target path equals
                            // the source path.
                            image.Dispose();
                            pictureWaterMark.SaveBmpWithImageCodecInfo(bitmapWatermarked, AppConfig.CurrentDomainDirectory + tempWaterPath);
                            bitmapWatermarked.Dispose();

                            // The record is repointed only when a file exists at the target path,
                            // so a save that produced nothing leaves the database on the original
                            // file.
                            if (File.Exists(AppConfig.CurrentDomainDirectory + tempWaterPath))
                            {
                                sppicture.Localpath = tempWaterPath;
                                _pictureWaterMarkService.UpdateSpPicture(sppicture);
                            }

                            // Compares this record's path with the item's main photo path,
                            // ignoring case; on a match, the item's Photo is moved to the
                            // watermarked copy as well.
                            if (itemphotoPath.ToUpper().Equals(pictureLocalpath.ToUpper()))
                            {
                                item.Photo = tempWaterPath;
                                _pictureWaterMarkService.UpdateSpItem(item);
                                try
                                {
                                    if (File.Exists(AppConfig.CurrentDomainDirectory + tempWaterPath))
                                    {
                                        // Compresses the watermarked main photo toward
                                        // targetLength bytes, using the same path as source and
                                        // destination, so the file is replaced in place.
                                        bool isConvertOk = ImageCompress.ChangeImage(AppConfig.CurrentDomainDirectory + tempWaterPath, targetLength, AppConfig.CurrentDomainDirectory + tempWaterPath);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A compression failure moves on to the next picture without
                                    // logging; the Photo update above has already been stored.
                                    continue;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure on one picture is logged and the loop carries on with the
                            // next, so one bad file does not stop the batch; updates made for
                            // earlier pictures remain.
                            Log.WriteLog(ex);
                            continue;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 添加图片水印
        /// </summary>
        public void AddPicWaterMark(List<int> itemIdlist, 
                                    Image waterImg,
                                    float transparence,
                                    MarkLocation markLocation,
                                    bool isAddWaterToo,
                                    CompressSize compressSize)
        {
            IList<Sp_pictures> listSpPictures = null;
            Sp_item item = null;
            long targetLength = 2097152;
             string itemphotoPath = string.Empty;
            foreach (int itemId in itemIdlist)
            {

                listSpPictures = _pictureWaterMarkService.GetSpPictureList(itemId);
                item = _pictureWaterMarkService.GetSpItemById(itemId);
                // Same Sysid 9 routing as the text variant, but with empty text, so
                // AddJDTextAndImageWaterMark builds the watermark from waterImg; the font and
                // colour arguments passed here play no part.
                if (item != null && item.Sysid == 9)
                {
                    AddJDTextAndImageWaterMark(item, waterImg, "", null, Color.Red, transparence, markLocation, isAddWaterToo, compressSize);
                    continue;
                }
                //主图如果没下载先下载一下
                DownLoadImage(item, listSpPictures);

                if (item != null && !string.IsNullOrEmpty(item.Photo))
                {
                    itemphotoPath = item.Photo;
                    switch (item.Sysid)
                    {
                        //淘宝0.5M
                        case 1:
                            targetLength = 524288;
                            break;
                        //拍拍1.7M
                        case 2:
                            targetLength = 1782579;
                            break;
                        default:
                            break;
                    }
                }
                if (listSpPictures == null || listSpPictures.Count <= 0)
                {
                    continue;
                }
                for (int i = 0; i < listSpPictures.Count; i++)
                {
                    Sp_pictures sppicture = listSpPictures[i];
                    string pictureLocalpath = sppicture.Localpath;
                    string tempWaterPath = string.Empty;

                    // Records left with an empty Localpath, such as ones whose downloaded file
                    // failed to convert, are skipped before the file check.
                    if (string.IsNullOrEmpty(pictureLocalpath))
                    { continue; }

                    if (File.Exists(AppConfig.CurrentDomainDirectory + pictureLocalpath))
                    {
                        try
                        {
                            if (pictureLocalpath.Contains("_wdajtser"))
                            {
                                tempWaterPath = pictureLocalpath;
                                if (isAddWaterToo)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                tempWaterPath = pictureLocalpath.Insert(pictureLocalpath.LastIndexOf('.'), "_wdajtser");
                            }

                            Image image = Image.FromFile(AppConfig.CurrentDomainDirectory + pictureLocalpath);
                            // Uses the image form of PictureWaterMark. Everything after this
                            // follows the same dispose, save, repoint and compress order as
                            // AddTextWaterMark, and for the same reasons.
                            PictureWaterMark pictureWaterMark = new PictureWaterMark(image, waterImg, transparence, markLocation, compressSize);
                            Image bitmapWatermarked = pictureWaterMark.MarkByLocation();
                            image.Dispose();
                            pictureWaterMark.SaveBmpWithImageCodecInfo(bitmapWatermarked, AppConfig.CurrentDomainDirectory + tempWaterPath);
                            bitmapWatermarked.Dispose();

                            if (File.Exists(AppConfig.CurrentDomainDirectory + tempWaterPath))
                            {
                                sppicture.Localpath = tempWaterPath;
                                _pictureWaterMarkService.UpdateSpPicture(sppicture);
                            }
                            if (itemphotoPath.ToUpper().Equals(pictureLocalpath.ToUpper()))
                            {
                                item.Photo = tempWaterPath;

                                _pictureWaterMarkService.UpdateSpItem(item);
                                try
                                {
                                    if (File.Exists(AppConfig.CurrentDomainDirectory + tempWaterPath))
                                    {
                                        bool isConvertOk = ImageCompress.ChangeImage(AppConfig.CurrentDomainDirectory + tempWaterPath, targetLength, AppConfig.CurrentDomainDirectory + tempWaterPath);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    continue;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex);
                            continue;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 京东，单独添加文字图片水印
        /// </summary>
        /// <param name="item"></param>
        /// <param name="waterText"></param>
        /// <param name="textFont"></param>
        /// <param name="textColor"></param>
        /// <param name="transparence"></param>
        /// <param name="markLocation"></param>
        /// <param name="isAddWaterToo"></param>
        private void AddJDTextAndImageWaterMark(Sp_item item, Image waterImg, string waterText, Font textFont, Color textColor, float transparence, MarkLocation markLocation, bool isAddWaterToo, CompressSize compressSize)
        {
            // Both lookups use the Sp_item Id. The photo record and the sku pictures are kept
            // apart from Sp_pictures and are saved through their own update calls.
            Sp_jdItem jdItem = _pictureWaterMarkService.GetSpJdItemByItemId(item.Id);
            IList<Sp_jdSkuPic> listSpPictures = _pictureWaterMarkService.GetSpjdSkuPicListByItemId(item.Id);
            string itemphotoPath = string.Empty;
            // The compression target here is fixed at 1048576 bytes (1024 × 1024), whatever the
            // item's Sysid.
            long targetLength = 1048576;
            // Downloads missing sku pictures and rewrites listSpPictures in place before it is
            // iterated below; with a null jdItem it returns without downloading anything.
            DownLoadJDImage(jdItem, listSpPictures);

            #region 
            if (jdItem != null && !string.IsNullOrEmpty(jdItem.Photo))
            {
                itemphotoPath = jdItem.Photo;
                // The destination carries the marker exactly once: "a.jpg" becomes
                // "a_wdajtser.jpg", while a path that is already marked is reused and overwritten.
                if (!itemphotoPath.Contains("_wdajtser"))
                {
                    itemphotoPath = itemphotoPath.Insert(itemphotoPath.LastIndexOf('.'), "_wdajtser");
                }

                // Same skip rule as the picture loops: an unmarked photo is always processed, and
                // a marked one is processed again only when isAddWaterToo is false.
                if ((jdItem.Photo.Contains("_wdajtser") && !isAddWaterToo) || (!jdItem.Photo.Contains("_wdajtser")))
                {
                    try
                    {
                        Image image = Image.FromFile(AppConfig.CurrentDomainDirectory + jdItem.Photo);
                        PictureWaterMark pictureWaterMark = null;
                        // When both text and image are supplied, the image watermark wins because
                        // it is assigned second. With neither, the method returns here and no sku
                        // picture is touched.
                        if (!string.IsNullOrEmpty(waterText))
                        {
                            pictureWaterMark = new PictureWaterMark(image, waterText, textFont, textColor, transparence, markLocation, compressSize);
                        }
                        if (waterImg != null)
                        {
                            pictureWaterMark = new PictureWaterMark(image, waterImg, transparence, markLocation, compressSize);
                        }
                        if (pictureWaterMark == null)
                        {
                            return;
                        }
                        Image bitmapWatermarked = pictureWaterMark.MarkByLocation();
                        image.Dispose();
                        pictureWaterMark.SaveBmpWithImageCodecInfo(bitmapWatermarked, AppConfig.CurrentDomainDirectory + itemphotoPath);
                        bitmapWatermarked.Dispose();
                        // Both the item and its photo record are repointed to the marked path and
                        // saved before compression runs.
                        jdItem.Photo = itemphotoPath;
                        item.Photo = itemphotoPath;
                        _pictureWaterMarkService.UpdateSpItem(item);
                        _pictureWaterMarkService.UpdateSpJdItem(jdItem);

                        if (File.Exists(AppConfig.CurrentDomainDirectory + itemphotoPath))
                        {
                            bool isConvertOk = ImageCompress.ChangeImage(AppConfig.CurrentDomainDirectory + itemphotoPath, targetLength, AppConfig.CurrentDomainDirectory + itemphotoPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        
                    }
                }
            }
            #endregion

            // Without sku pictures the method ends after the photo step.
            if (listSpPictures == null || listSpPictures.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < listSpPictures.Count; i++)
            {
                Sp_jdSkuPic sppicture = listSpPictures[i];
                string pictureLocalpath = sppicture.Localpath;
                string tempWaterPath = string.Empty;

                if (string.IsNullOrEmpty(pictureLocalpath))
                { continue; }

                if (File.Exists(AppConfig.CurrentDomainDirectory + pictureLocalpath))
                {
                    try
                    {
                        // Same rule as for the photo: a marked sku picture is reprocessed in place
                        // unless isAddWaterToo is set.
                        if (pictureLocalpath.Contains("_wdajtser"))
                        {
                            tempWaterPath = pictureLocalpath;
                            if (isAddWaterToo)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            tempWaterPath = pictureLocalpath.Insert(pictureLocalpath.LastIndexOf('.'), "_wdajtser");
                        }

                        Image image = Image.FromFile(AppConfig.CurrentDomainDirectory + pictureLocalpath);
                        PictureWaterMark pictureWaterMark = null;
                        if (!string.IsNullOrEmpty(waterText))
                        {
                            pictureWaterMark = new PictureWaterMark(image, waterText, textFont, textColor, transparence, markLocation, compressSize);
                        }
                        if (waterImg != null)
                        {
                            pictureWaterMark = new PictureWaterMark(image, waterImg, transparence, markLocation, compressSize);
                        }
                        if (pictureWaterMark == null)
                        {
                            // This return leaves the whole method rather than one iteration, so
                            // with neither text nor image the remaining sku pictures are left
                            // untouched.
                            return;
                        }
                        Image bitmapWatermarked = pictureWaterMark.MarkByLocation();
                        image.Dispose();
                        pictureWaterMark.SaveBmpWithImageCodecInfo(bitmapWatermarked, AppConfig.CurrentDomainDirectory + tempWaterPath);
                        bitmapWatermarked.Dispose();


                        // Sku records are only repointed and saved through UpdateSpJdSkuPic;
                        // unlike the photo, they are not compressed.
                        if (File.Exists(AppConfig.CurrentDomainDirectory + tempWaterPath))
                        {
                            sppicture.Localpath = tempWaterPath;
                            _pictureWaterMarkService.UpdateSpJdSkuPic(sppicture);
                        }

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                        continue;
                    }
                }
            }
        }

        #region 私有方法


        /// <summary>
        /// 如果主图和sku图都没有下载，则先下载
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="listSpPictures"></param>
        private void DownLoadImage(Sp_item spItem, IList<Sp_pictures> listSpPictures)
        {
            // Nothing is downloaded for a null item or an empty list, and the caller then works
            // with whatever Localpath values are already stored.
            if (spItem == null || listSpPictures == null || listSpPictures.Count <= 0)
            {
                return;
            }
            // Keyed by the temporary name returned from the download, so two records that yield
            // the same name keep only the first.
            Dictionary<string, Sp_pictures> tempPictureNameAndItemImg = new Dictionary<string, Sp_pictures>();
            string pictureTempName = string.Empty;
            string localItemImg = string.Empty;
            ImageOperator imgOperator = new ImageOperator();
            Sp_pictures spPicture = null;
            for (int i = 0; i < listSpPictures.Count; i++)
            {
                spPicture = listSpPictures[i];
                //本地没有，远程有
                if (string.IsNullOrEmpty(spPicture.Localpath) && !string.IsNullOrEmpty(spPicture.Url))
                {
                    // An empty return value is treated as a failed download, and that record is
                    // not queued for conversion.
                    pictureTempName = imgOperator.DownLoadPicture(spPicture.Url, null, 60000, 60000);
                    if (!string.IsNullOrEmpty(pictureTempName) && !tempPictureNameAndItemImg.ContainsKey(pictureTempName))
                    {
                        tempPictureNameAndItemImg.Add(pictureTempName, spPicture);
                    }
                    // Every record that needed a download leaves the list, and i steps back so the
                    // element shifted into slot i is read next. Example: with [A(no local), B],
                    // removing A at i=0 moves B to 0, and i-- makes the next pass read it. Failed
                    // downloads are never added back, so they drop out of the caller's list.
                    listSpPictures.RemoveAt(i);
                    i--;
                }
            }

            if (tempPictureNameAndItemImg.Count > 0)
            {
                // Reached only when at least one download succeeded, so the null that
                // TransAndSavePicture returns for an empty dictionary never reaches the Count
                // check below. The item's Onlinekey is passed through to the conversion.
                IList<Sp_pictures> transedSpPictures = TransAndSavePicture(tempPictureNameAndItemImg, ToolCode, spItem.Onlinekey);
                if (transedSpPictures.Count > 0)
                {
                    foreach (Sp_pictures spPictureTemp in transedSpPictures)
                    {
                        if (!string.IsNullOrEmpty(spPictureTemp.Localpath))
                        {
                            _pictureWaterMarkService.UpdateSpPicture(spPictureTemp);
                        }
                        // Converted records are added to the end of the caller's list, including
                        // those whose conversion left Localpath empty; only records that have a
                        // path are persisted.
                        listSpPictures.Add(spPictureTemp);
                    }
                }
            }
        }

        /// <summary>
        /// 如果主图和sku图都没有下载，则先下载
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="listSpPictures"></param>
        private void DownLoadJDImage(Sp_jdItem spItem, IList<Sp_jdSkuPic> listSpPictures)
        {
            // Same steps as DownLoadImage, applied to sku pictures. jdItem serves only as a null
            // guard, conversion takes no online key, and records are persisted with
            // UpdateSpJdSkuPic.
            if (spItem == null || listSpPictures == null || listSpPictures.Count <= 0)
            {
                return;
            }
            Dictionary<string, Sp_jdSkuPic> tempPictureNameAndItemImg = new Dictionary<string, Sp_jdSkuPic>();
            string pictureTempName = string.Empty;
            string localItemImg = string.Empty;
            ImageOperator imgOperator = new ImageOperator();
            Sp_jdSkuPic spPicture = null;
            for (int i = 0; i < listSpPictures.Count; i++)
            {
                spPicture = listSpPictures[i];
                //本地没有，远程有
                if (string.IsNullOrEmpty(spPicture.Localpath) && !string.IsNullOrEmpty(spPicture.Url))
                {
                    pictureTempName = imgOperator.DownLoadPicture(spPicture.Url, null, 60000, 60000);
                    if (!string.IsNullOrEmpty(pictureTempName) && !tempPictureNameAndItemImg.ContainsKey(pictureTempName))
                    {
                        tempPictureNameAndItemImg.Add(pictureTempName, spPicture);
                    }
                    listSpPictures.RemoveAt(i);
                    i--;
                }
            }

            if (tempPictureNameAndItemImg.Count > 0)
            {
                IList<Sp_jdSkuPic> transedSpPictures = TransAndSaveJDPicture(tempPictureNameAndItemImg, ToolCode);
                if (transedSpPictures.Count > 0)
                {
                    foreach (Sp_jdSkuPic spPictureTemp in transedSpPictures)
                    {
                        if (!string.IsNullOrEmpty(spPictureTemp.Localpath))
                        {
                            _pictureWaterMarkService.UpdateSpJdSkuPic(spPictureTemp);
                        }
                        listSpPictures.Add(spPictureTemp);
                    }
                }
            }
        }

        /// <summary>
        /// 将图片、给图片制重命，添加至宝贝图片数据库供后续使用
        /// </summary>
        /// <param name="dicTempPictureNameAndItemImg">临时图片名称和宝贝图片对象字典</param>
        /// <param name="toolCode">工具代码</param>
        /// <returns>转换过的宝贝图片</returns>
        private IList<Sp_jdSkuPic> TransAndSaveJDPicture(Dictionary<string, Sp_jdSkuPic> dicTempPictureNameAndItemImg,
            string toolCode)
        {
            if (dicTempPictureNameAndItemImg == null || dicTempPictureNameAndItemImg.Count <= 0)
            {
                // Returns null rather than an empty list when there is nothing to convert.
                return null;
            }
            IList<Sp_jdSkuPic> transedPic = new List<Sp_jdSkuPic>();
            ImageOperator imgOperator = new ImageOperator();
            string imgPath = string.Empty;
            foreach (KeyValuePair<string, Sp_jdSkuPic> kvp in dicTempPictureNameAndItemImg)
            {
                if (!string.IsNullOrEmpty(kvp.Key))
                {
                    Sp_jdSkuPic picTemp = kvp.Value;
                    // Turns the temporary download into a stored item picture and returns its
                    // local path; an empty result is logged as a failure.
                    imgPath = imgOperator.TransPicture(kvp.Key, toolCode, TransPictureType.item_pic);
                    if (string.IsNullOrEmpty(imgPath))
                    {
                        Log.WriteLog("商品主图(" + picTemp.Url + ")下载失败");
                    }
                    // A failed conversion still assigns the empty or null path and returns the
                    // record, so callers detect failure by checking Localpath.
                    picTemp.Localpath = imgPath;
                    transedPic.Add(picTemp);
                }
            }
            return transedPic;
        }

        /// <summary>
        /// 将图片、给图片制重命，添加至宝贝图片数据库供后续使用
        /// </summary>
        /// <param name="dicTempPictureNameAndItemImg">临时图片名称和宝贝图片对象字典</param>
        /// <param name="toolCode">工具代码</param>
        /// <param name="onlineKey">服务器端Key</param>
        /// <returns>转换过的宝贝图片</returns>
        private IList<Sp_pictures> TransAndSavePicture(Dictionary<string, Sp_pictures> dicTempPictureNameAndItemImg,
            string toolCode,
            string onlineKey)
        {
            if (dicTempPictureNameAndItemImg == null || dicTempPictureNameAndItemImg.Count <= 0)
            {
                return null;
            }
            IList<Sp_pictures> transedPic = new List<Sp_pictures>();
            ImageOperator imgOperator = new ImageOperator();
            string imgPath = string.Empty;
            foreach (KeyValuePair<string, Sp_pictures> kvp in dicTempPictureNameAndItemImg)
            {
                if (!string.IsNullOrEmpty(kvp.Key))
                {
                    Sp_pictures picTemp = kvp.Value;
                    // Differs from the sku variant only in passing the item's online key to
                    // TransPicture.
                    imgPath = imgOperator.TransPicture(kvp.Key, toolCode, onlineKey, TransPictureType.item_pic);
                    if (string.IsNullOrEmpty(imgPath))
                    {
                        Log.WriteLog("商品主图(" + picTemp.Url + ")下载失败");
                    }
                    picTemp.Localpath = imgPath;
                    transedPic.Add(picTemp);
                }
            }
            return transedPic;
        }
        #endregion

        /// <summary>
        /// 恢复原来的图片
        /// </summary>
        /// <param name="itemIdlist"></param>
        public void RevertPic(List<int> itemIdlist)
        {
            IList<Sp_pictures> listSpPictures = null;
            Sp_item item = null;
            string itemphotoPath = string.Empty;
            foreach (int itemId in itemIdlist)
            {
                // Each item has its own try block, so an error on one id is logged and the
                // remaining ids are still reverted.
                try
                {
                    // Reset for each item, so a previous item's photo path cannot be reused when
                    // this item has none.
                    itemphotoPath = string.Empty;
                    item = _pictureWaterMarkService.GetSpItemById(itemId);
                    if (item != null && !string.IsNullOrEmpty(item.Photo))
                    {
                        if (item.Sysid == 9)
                        {
                            // For Sysid 9 items, the photo record and sku pictures are reverted
                            // first, and processing then falls through to the Sp_item and
                            // Sp_pictures steps below.
                            RevertJDPic(itemId);
                        }
                        itemphotoPath = item.Photo;
                    }

                    // Reverting only edits stored paths. Replace removes every marker, for example
                    // "pic/1_wdajtser.jpg" back to "pic/1.jpg", and no file is deleted or checked.
                    // Because the test is IndexOf > 0, a marker at position 0 is not treated as a
                    // match.
                    if (itemphotoPath.IndexOf("_wdajtser") > 0)
                    {
                        itemphotoPath = itemphotoPath.Replace("_wdajtser", string.Empty);
                        item.Photo = itemphotoPath;
                        _pictureWaterMarkService.UpdateSpItem(item);
                    }

                    listSpPictures = _pictureWaterMarkService.GetSpPictureList(itemId);
                    if (listSpPictures == null || listSpPictures.Count <= 0)
                    {
                        continue;
                    }
                    for (int i = 0; i < listSpPictures.Count; i++)
                    {
                        Sp_pictures sppicture = listSpPictures[i];
                        string pictureLocalpath = sppicture.Localpath;
                        string tempWaterPath = string.Empty;
                        // A record with a null Localpath throws here; the per-item catch logs it,
                        // and the remaining pictures of this item are not reverted.
                        if (pictureLocalpath.IndexOf("_wdajtser") > 0)
                        {
                            tempWaterPath = pictureLocalpath.Replace("_wdajtser", string.Empty);
                            sppicture.Localpath = tempWaterPath;
                            _pictureWaterMarkService.UpdateSpPicture(sppicture);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
        }

        /// <summary>
        /// 恢复京东商品图片
        /// </summary>
        /// <param name="itemId"></param>
        private void RevertJDPic(int itemId)
        {
            Sp_jdItem jdItem = null;
            IList<Sp_jdSkuPic> listSpJdpictures = null;
            string itemPath = string.Empty;
            try
            {
                jdItem = _pictureWaterMarkService.GetSpJdItemByItemId(itemId);
                if (jdItem != null && !string.IsNullOrEmpty(jdItem.Photo))
                {
                    itemPath = jdItem.Photo;
                    // Same marker removal as for the item's Photo; it is saved only when the
                    // marker was found past position 0.
                    if (itemPath.IndexOf("_wdajtser") > 0)
                    {
                        itemPath = itemPath.Replace("_wdajtser", string.Empty);
                        jdItem.Photo = itemPath;
                        _pictureWaterMarkService.UpdateSpJdItem(jdItem);
                    }
                }

                listSpJdpictures = _pictureWaterMarkService.GetSpjdSkuPicListByItemId(itemId);
                if (listSpJdpictures == null || listSpJdpictures.Count <= 0)
                {
                    return;
                }

                for (int i = 0; i < listSpJdpictures.Count; i++)
                {
                    Sp_jdSkuPic jdSkuPic = listSpJdpictures[i];
                    string jdSkuLocalpath = jdSkuPic.Localpath;
                    string tempPath = string.Empty;
                    if (jdSkuLocalpath.IndexOf("_wdajtser") > 0)
                    {
                        tempPath = jdSkuLocalpath.Replace("_wdajtser", string.Empty);
                        jdSkuPic.Localpath = tempPath;
                        _pictureWaterMarkService.UpdateSpJdSkuPic(jdSkuPic);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so RevertPic goes on to revert the item's own
                // Photo and pictures.
                Log.WriteLog(ex);
            }

        }

        /// <summary>
        /// 根据最新存储的数据 刷新显示
        /// </summary>
        /// <param name="rowIndexList"></param>
        public void RefreshViewByWaterMarkByRowIndex(List<int> rowIndexList)
        {
            // Forwards to the list presenter stored by Start, which redraws the given rows from
            // the stored data.
            _showItemListPresenter.RefreshViewByWaterMarkByRowIndex(rowIndexList);
        }
    }
}
