/*
 * Downloads, rewrites and watermarks the pictures referenced by stored item description content,
 * reporting progress to a UI through two events. StartDownloadContentPic blocks its caller while
 * it starts one background worker per product, at most two at a time, and polls until the workers
 * finish or the run is stopped. Each worker runs DownloadItemContentPic and takes one of three
 * branches chosen by opreationEnum: plain download, anti-theft download, or Weibo short-URL
 * conversion. The watermark and revert methods run on the calling thread over the per-item folders
 * under pic\contentPic\, rewriting the stored content so it points at the new file names. The
 * flags _inExc and _uccorError and the shared counters coordinate the polling loops, the workers
 * and the finish signal.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Threading;

using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.ShowItemList.IDao;
using System.IO;
using Renrafen.DataAccessUtil.SqlServer;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Drawing;
using NetDimension.Weibo;

namespace Renrafen.Tool.ComModule.ShowItemList.Service
{
    /// <summary>
    /// 给商品描述页图片作防盗处理。
    /// </summary>
    internal class HandlePictureService : CommonBaseService, IHandlePictureService
    {
        #region Fields

        /// <summary>
        /// One OAuth object shared by account verification and by every conversion run;
        /// ConvertItemContentPic logs it in again for each item.
        /// </summary>
        private OAuth _oAuth;
        private NetDimension.Weibo.Client _client;

        /// <summary>
        /// Number of worker threads currently inside DownloadItemContentPic; it only changes under
        /// _lockObj, and the start loop polls it to keep at most two workers running.
        /// </summary>
        private int _threadCount = 0;
        /// <summary>
        /// Root folder for downloaded pictures, set at the start of a download run and read by
        /// every worker to build its per-item folder.
        /// </summary>
        private string _itemContentPicPath = string.Empty;
        /// <summary>
        /// Error flag passed by ref into the download helper, so that helper can set it from any
        /// worker; once set, the start and wait loops stop and workers stop reporting progress.
        /// </summary>
        private bool _uccorError = false;
        /// <summary>
        /// Map shared by all workers of a run and passed by ref to the download helper; it is
        /// recreated empty at the start of each run.
        /// </summary>
        private Dictionary<string, string> _picMovedUrls = null;
        private int _totalItemCount = 0;
        private int _finishItemCount = 0;
        /// <summary>
        /// Run flag: set when a run starts, cleared by Stop, by the request-limit handler and just
        /// before DownloadFinished is raised; clearing it ends the polling loops in
        /// StartDownloadContentPic.
        /// </summary>
        private bool _inExc = false;
        /// <summary>
        /// List of ids handed to DownloadFinished when FireProgressChanged sees that the run has
        /// ended.
        /// </summary>
        private List<int> _itemIdList = null;
        private IPictureWaterMarkDao _pictureWaterMarkDao = null;
        private bool _isProtectPic = false;
        private bool _weiboIsFull = false;
        private string _weiboUsername = string.Empty;
        private string _weiboPassword = string.Empty;
        /// <summary>
        /// Chooses the branch in DownloadItemContentPic and the progress wording; each Start method
        /// sets it before any work begins.
        /// </summary>
        private OpreationEnum opreationEnum = OpreationEnum.DownloadDescPic;
        private bool _isFinished = false;
        /// <summary>
        /// Static, so all instances share one lock for the thread counter.
        /// </summary>
        private static object _lockObj = new object();

        #endregion Fields

        public bool IsFinished
        {
            get
            {
                return _isFinished;
            }
            set
            {
                _isFinished = value;
            }
        }

        #region Constructor

        /// <summary>
        /// Keeps the DAO for picture content, registers it with the base service and builds the
        /// OAuth client used for Weibo calls.
        /// </summary>
        public HandlePictureService(IPictureWaterMarkDao pictureWaterMarkDao)
        {
            _pictureWaterMarkDao = pictureWaterMarkDao;

            RegisterDao(_pictureWaterMarkDao);

            // 构建“迷你淘宝”开发认证
            _oAuth = new OAuth("YOUR_APP_KEY",  // App Key
                "YOUR_APP_SECRET",  // App Secret
                "http://www.weibo-callback.example");  // OAuth Callback URL
        }

        #endregion Constructor

        /// <summary>
        /// 下载商品描述图片，每下载完一条记录通知一次，下载完所有商品并通知完成。
        /// </summary>
        /// <param name="itemIds">商品Id列表。</param>
        public void StartDownloadContentPic(List<int> itemIds)
        {
            // Number of products returned for the given ids; this, not itemIds.Count, becomes the
            // total used for progress.
            int count = 0;

            _totalItemCount = 0;
            // Marks the run as active before any worker starts; Stop or a finish signal clears it
            // and ends both loops below.
            _inExc = true;
            _uccorError = false;
            _itemIdList = itemIds;
            // An empty or null list reports completion at once, without touching the database or
            // starting any thread.
            if (itemIds == null || itemIds.Count <= 0)
            {
                FireDownloadFinishedSafe(itemIds);
            }
            else
            {
                string userName = CurrentLoginUser.UserName;

                List<ProductItem> productList = null;
                // Only products found for the logged-in user are processed, so ids the DAO does
                // not return never count toward the total.
                productList = _pictureWaterMarkDao.GetProductList(userName, itemIds);
                if (productList != null)
                {
                    count = productList.Count;
                }
                if (productList != null && productList.Count > 0)
                {
                    // Every worker writes into a subfolder of this root, which is created here
                    // once before any thread runs.
                    _itemContentPicPath = AppConfig.CurrentDomainDirectory + @"pic\contentPic\";

                    if (!Directory.Exists(_itemContentPicPath))
                    {
                        Directory.CreateDirectory(_itemContentPicPath);
                    }
                    // Resets the worker count before the first thread is started.
                    IntialThread();

                    // The total is set before any worker starts, so each worker's progress
                    // compares against the full count.
                    _totalItemCount = count;
                    _finishItemCount = 0;
                    _picMovedUrls = new Dictionary<string, string>();


                    // Upper limit on concurrent workers; the while loop below waits until a slot
                    // is free.
                    int threadCount = 2;
                    for (int i = 0; i < count; i++)
                    {
                        // 如果中途退出，或者线程资源已满，则停止线程

                        if (_uccorError || !_inExc)
                        {
                            // Stops starting workers once an error was flagged or the run was
                            // stopped or finished.
                            break;
                        }

                        // Waits for a free slot and fires the spinner progress once per second
                        // while it waits, so the UI keeps updating during long downloads.
                        while (_threadCount >= threadCount && !_uccorError)
                        {
                            FireProgress();
                            Thread.Sleep(1000);
                        }
                        // Checked again after waiting, because the flags can change while this
                        // thread sleeps.
                        if (_uccorError || !_inExc)
                        {
                            break;
                        }

                        try
                        {
                            FireProgress();
                            // Each product gets its own thread running DownloadItemContentPic; the
                            // product is passed as the thread's start argument.
                            Thread thread = new Thread(DownloadItemContentPic);
                            // Background threads do not keep the process alive if the application
                            // closes during a run.
                            thread.IsBackground = true;
                            thread.Start(productList[i]);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex);
                        }
                    }

                    // Pause before the drain loop starts, so the workers started last have a
                    // chance to register in _threadCount.
                    Thread.Sleep(1000);
                    // Blocks until every worker has left, an error is flagged, or the run is
                    // stopped or signalled finished, polling every half second.
                    while (_threadCount > 0 && !_uccorError && _inExc)
                    {
                        FireProgress();
                        Thread.Sleep(500);
                    } ;
                }
            }

        }

        /// <summary>
        /// Draws text onto every picture larger than the size limit in each selected item's folder,
        /// saves it under a marked name and points the stored content at the new file. It runs on
        /// the calling thread, and every processed item raises one progress event.
        /// </summary>
        public void StartAddTextWaterMark(List<int> itemIdlist, string waterText,
            Font textFont, Color textColor, float transparence,
            MarkLocation markLocation, bool isAddWaterToo, CompressSize compressSize)
        {
            int count = 0;

            _finishItemCount = 0;

            _totalItemCount = itemIdlist.Count;
            opreationEnum = OpreationEnum.AddWaterMark;
            string exName = string.Empty;
            // 图片根路径
            string rootDir = AppConfig.CurrentDomainDirectory + @"pic\contentPic\"; ;

            if (!Directory.Exists(rootDir))
            {
                Directory.CreateDirectory(rootDir);
            }

            // Lists the per-item folders created by DownloadItemContentPic; item ids are recovered
            // from the folder names.
            DirectoryInfo columnsDir = new DirectoryInfo(rootDir);

            count = itemIdlist.Count;
            _totalItemCount = count;
            _finishItemCount = 0;

            int itemId = 0;
            foreach (DirectoryInfo dirInfo in columnsDir.GetDirectories())
            {
                // Folder names are up to ten characters of the product name padded with '0',
                // followed by the id. For example, "00000红色连衣裙123" becomes "123" after
                // Substring(10). A folder named only by its id, used when the name had invalid
                // characters, is read whole.
                if (dirInfo.Name.Length > 10)
                {
                    itemId = DataConvert.ToInt(dirInfo.Name.Substring(10));
                }
                else
                {
                    itemId = DataConvert.ToInt(dirInfo.Name);
                }
                // Folders for items that were not selected are skipped without any progress event.
                if (itemIdlist.Contains(itemId))
                {
                    // Content is loaded once per item and updated after each watermarked picture,
                    // so a later picture's replacement works on the already-updated text.
                    Sp_itemContent spItemContent = _pictureWaterMarkDao.GetSpItemContentByItemId(itemId);
                    foreach (FileInfo pic in dirInfo.GetFiles("*.*"))
                    {

                        exName = pic.Name;
                        string filePath1 = string.Empty;
                        // The file list was taken before the loop, so a file deleted since then is
                        // skipped.
                        if (!File.Exists(pic.FullName))
                            continue;
                        try
                        {
                            //只给大于57600字节的图片做水印，其余图片不做处理
                            if (pic.Length <= 57600)
                                continue;
                            // A name that already carries the marker keeps that name and is
                            // overwritten in place, unless isAddWaterToo asks for already-marked
                            // pictures to be skipped.
                            if (exName.Contains(@"_wdajtser"))
                            {
                                filePath1 = exName;
                                //图片已经加载过商品描述的水印则不做处理
                                if (isAddWaterToo)
                                    continue;
                            }
                            else
                            {
                                // Puts the marker before the extension, for example "p1.jpg"
                                // becomes "p1_wdajtser.jpg". A name with no dot makes Insert
                                // throw, and the catch logs it and moves on to the next picture.
                                filePath1 = exName.Insert(exName.LastIndexOf('.'), @"_wdajtser");
                            }
                            // Image.FromFile keeps the file open until the image is disposed.
                            Image image = Image.FromFile(pic.FullName);
                            PictureWaterMark pictureWater = new PictureWaterMark(image, waterText, textFont, textColor, transparence, markLocation, compressSize);
                            Image preImg = pictureWater.MarkByLocation();
                            // The source is disposed before saving so the file is released; this
                            // lets an already-marked picture be overwritten at the same path.
                            image.Dispose();

                            // The marked copy goes into the same item folder as the source.
                            string filePath = pic.DirectoryName + @"\" + filePath1;
                            pictureWater.SaveBmpWithImageCodecInfo(preImg, filePath);

                            preImg.Dispose();

                            //更新内容描述图片路径
                            if (spItemContent != null)
                            {
                                // "%20" is turned into a space first so the stored text can match
                                // Windows paths that contain spaces; the decoded text is what gets
                                // saved.
                                string afterContent = spItemContent.Content.Replace("%20", " ");
                                // Matches the forward-slash form of the file path, for example
                                // C:/app/pic/contentPic/x/p1.jpg becomes
                                // C:/app/pic/contentPic/x/p1_wdajtser.jpg.
                                spItemContent.Content = afterContent.Replace(pic.FullName.Replace(@"\", @"/"), filePath.Replace(@"\", @"/"));
                                _pictureWaterMarkDao.UpdateSpItemContent(spItemContent);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex);
                        }
                    }

                    // Counted once per selected folder, even when some pictures failed. When the
                    // count reaches the total, FireProgressChanged raises DownloadFinished.
                    _finishItemCount++;

                    ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
                    viewEntity.CurValue = _finishItemCount;
                    viewEntity.MaxValue = _totalItemCount;
                    viewEntity.TaskInfo = @"正在下载商品描述图片，请稍候";
                    // _isProtectPic only chooses between the "processed" and the "downloaded"
                    // wording.
                    if (_isProtectPic)
                    {
                        viewEntity.ProgressInfo = string.Format(@"共{0}条商品，已处理{1}条商品的描述图片，还有{2}条商品的描述图片未处理完成", viewEntity.MaxValue, viewEntity.CurValue, viewEntity.MaxValue - viewEntity.CurValue);
                    }
                    else
                    {
                        viewEntity.ProgressInfo = string.Format(@"共{0}条商品，已下载{1}条商品的描述图片，还有{2}条商品的描述图片未下载完成", viewEntity.MaxValue, viewEntity.CurValue, viewEntity.MaxValue - viewEntity.CurValue);
                    }
                    FireProgressChangedSafe(viewEntity);
                }
            }
        }
        /// <summary>
        /// Same pass as StartAddTextWaterMark but stamps an image instead of text, and it also
        /// raises a progress event, without counting, for each folder that was not selected.
        /// </summary>
        public void StartAddPicWaterMark(List<int> itemIdlist, Image waterImg,
            float transparence, MarkLocation markLocation, bool isAddWaterToo, CompressSize compressSize)
        {
            int count = 0;
            _finishItemCount = 0;
            opreationEnum = OpreationEnum.AddWaterMark;
            string exName = string.Empty;
            // 图片根路径
            string rootDir = AppConfig.CurrentDomainDirectory + @"pic\contentPic\"; ;

            if (!Directory.Exists(rootDir))
            {
                Directory.CreateDirectory(rootDir);
            }

            DirectoryInfo columnsDir = new DirectoryInfo(rootDir);
            _finishItemCount = 0;
            count = itemIdlist.Count;
            _totalItemCount = count;
            int itemId = 0;
            foreach (DirectoryInfo dirInfo in columnsDir.GetDirectories())
            {
                if (dirInfo.Name.Length > 10)
                {
                    itemId = DataConvert.ToInt(dirInfo.Name.Substring(10));
                }
                else
                {
                    itemId = DataConvert.ToInt(dirInfo.Name);
                }
                // Folders not in the list report progress here without advancing the count.
                if (!itemIdlist.Contains(itemId))
                {
                    ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
                    viewEntity.CurValue = _finishItemCount;
                    viewEntity.MaxValue = _totalItemCount;
                    viewEntity.TaskInfo = @"正在下载商品描述图片，请稍候";
                    if (_isProtectPic)
                    {
                        viewEntity.ProgressInfo = string.Format(@"共{0}条商品，已处理{1}条商品的描述图片，还有{2}条商品的描述图片未处理完成", viewEntity.MaxValue, viewEntity.CurValue, viewEntity.MaxValue - viewEntity.CurValue);
                    }
                    else
                    {
                        viewEntity.ProgressInfo = string.Format(@"共{0}条商品，已下载{1}条商品的描述图片，还有{2}条商品的描述图片未下载完成", viewEntity.MaxValue, viewEntity.CurValue, viewEntity.MaxValue - viewEntity.CurValue);
                    }
                    FireProgressChangedSafe(viewEntity);
                    continue;
                }
                Sp_itemContent spItemContent = _pictureWaterMarkDao.GetSpItemContentByItemId(itemId);
                foreach (FileInfo pic in dirInfo.GetFiles("*.*"))
                {
                    exName = pic.Name;
                    string filePath1 = string.Empty;
                    if (!File.Exists(pic.FullName))
                        continue;
                    try
                    {
                        //只给大于57600字节的图片做水印，其余图片不做处理
                        if (pic.Length <= 57600)
                            continue;
                        if (exName.Contains(@"_wdajtser"))
                        {
                            filePath1 = exName;
                            //图片已经加载过商品描述的水印则不做处理
                            if (isAddWaterToo)
                                continue;
                        }
                        else
                        {
                            filePath1 = exName.Insert(exName.LastIndexOf('.'), @"_wdajtser");
                        }
                        // Same open, mark, dispose and save order as the text variant, so an
                        // already-marked file can be overwritten in place.
                        Image image = Image.FromFile(pic.FullName);
                        PictureWaterMark pictureWater = new PictureWaterMark(image, waterImg, transparence, markLocation, compressSize);
                        Image preImg = pictureWater.MarkByLocation();
                        image.Dispose();
                        string filePath = pic.DirectoryName + @"\" + filePath1;
                        pictureWater.SaveBmpWithImageCodecInfo(preImg, filePath);
                        preImg.Dispose();

                        //更新内容描述图片路径
                        if (spItemContent != null)
                        {
                            // Decodes "%20" before matching, as in the text variant, so paths with
                            // spaces are found in the content.
                            string afterContent = spItemContent.Content.Replace("%20", " ");
                            spItemContent.Content = afterContent.Replace(pic.FullName.Replace(@"\", @"/"), filePath.Replace(@"\", @"/"));
                            _pictureWaterMarkDao.UpdateSpItemContent(spItemContent);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                }
                // One count per selected folder; selected ids that have no folder are never
                // counted, so the total may not be reached by this loop.
                _finishItemCount++;
                ProgressBarViewEntity viewEntity1 = new ProgressBarViewEntity();
                viewEntity1.CurValue = _finishItemCount;
                viewEntity1.MaxValue = _totalItemCount;
                viewEntity1.TaskInfo = @"正在下载商品描述图片，请稍候";
                if (_isProtectPic)
                {
                    viewEntity1.ProgressInfo = string.Format(@"共{0}条商品，已处理{1}条商品的描述图片，还有{2}条商品的描述图片未处理完成", viewEntity1.MaxValue, viewEntity1.CurValue, viewEntity1.MaxValue - viewEntity1.CurValue);
                }
                else
                {
                    viewEntity1.ProgressInfo = string.Format(@"共{0}条商品，已下载{1}条商品的描述图片，还有{2}条商品的描述图片未下载完成", viewEntity1.MaxValue, viewEntity1.CurValue, viewEntity1.MaxValue - viewEntity1.CurValue);
                }
                FireProgressChangedSafe(viewEntity1);
            }
        }
        /// <summary>
        /// Undoes the path change made by watermarking. Pictures on disk are left as they are; only
        /// the stored content is pointed back from each marked file name to the unmarked one.
        /// </summary>
        public void StartRevertPic(List<int> itemIdlist)
        {
            int count = 0;
            _finishItemCount = 0;
            opreationEnum = OpreationEnum.RemoveWaterMark;
            // Set so that the end-of-method check raises DownloadFinished, unless a progress event
            // has already raised it and cleared the flag.
            _inExc = true;
            string exName = string.Empty;
            // 图片根路径
            string rootDir = AppConfig.CurrentDomainDirectory + @"pic\contentPic\"; ;
            if (!Directory.Exists(rootDir))
            {
                Directory.CreateDirectory(rootDir);
            }
            DirectoryInfo columnsDir = new DirectoryInfo(rootDir);
            _finishItemCount = 0;
            count = itemIdlist.Count;
            _totalItemCount = count;
            int itemId = 0;

            foreach (DirectoryInfo dirInfo in columnsDir.GetDirectories())
            {
                if (dirInfo.Name.Length > 10)
                {
                    itemId = DataConvert.ToInt(dirInfo.Name.Substring(10));
                }
                else
                {
                    itemId = DataConvert.ToInt(dirInfo.Name);
                }
                // Unselected folders are skipped silently.
                if (!itemIdlist.Contains(itemId))
                {
                    continue;
                }
                Sp_itemContent spItemContent = _pictureWaterMarkDao.GetSpItemContentByItemId(itemId);
                foreach (FileInfo pic in dirInfo.GetFiles("*.*"))
                {

                    exName = pic.Name;
                    string filePath1 = string.Empty;

                    if (!File.Exists(pic.FullName))
                        continue;
                    try
                    {
                        if (exName.Contains(@"_wdajtser"))
                        {
                            // Strips the marker, for example "p1_wdajtser.jpg" becomes "p1.jpg";
                            // an unmarked name maps to itself, so its replacement changes nothing.
                            filePath1 = exName.Replace(@"_wdajtser", "");
                        }
                        else
                        {
                            filePath1 = exName;
                        }
                        //更新内容描述图片路径
                        if (spItemContent != null)
                        {
                            string FileName = pic.DirectoryName + @"\" + filePath1;
                            // The "%20" decoding also happens here, so content saved by this
                            // method keeps spaces in place of "%20".
                            string afterContent = spItemContent.Content.Replace("%20", " ");
                            spItemContent.Content = afterContent.Replace(pic.FullName.Replace(@"\", @"/"), FileName.Replace(@"\", @"/"));
                            _pictureWaterMarkDao.UpdateSpItemContent(spItemContent);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }

                }

                _finishItemCount++;
                ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
                viewEntity.CurValue = _finishItemCount;
                viewEntity.MaxValue = _totalItemCount;
                viewEntity.TaskInfo = @"正在移除商品描述图片水印，请稍候";
                viewEntity.ProgressInfo = string.Format(@"共{0}条商品，已移除{1}条商品的描述图片水印，还有{2}条商品的描述图片未处理完成", viewEntity.MaxValue, viewEntity.CurValue, viewEntity.MaxValue - viewEntity.CurValue);
                FireProgressChangedSafe(viewEntity);
            }
            // Selected items without a folder are never counted, so a run that has not yet
            // reported its end does so here.
            if (_inExc)
            {
                FireDownloadFinishedSafe(itemIdlist);
            }
        }

        /// <summary>
        /// Anti-theft processing reuses the download run; setting the operation first makes each
        /// worker take the PicAntiTheft branch.
        /// </summary>
        public void StartProtectPic(List<int> itemIdlist)
        {
            opreationEnum = OpreationEnum.PicAntiTheft;
            StartDownloadContentPic(itemIdlist);
        }



        /// <summary>
        /// 开始批量转义新浪博客图片（多线程方式。。。）
        /// </summary>
        /// <param name="_itemIdList">商品Id列表。</param>
        public void StartConvertSinaBlogPicture(List<int> _itemIdList, string weiboUsername, string weiboPassword)
        {
            // Set before the thread starts, so every worker of this run takes the SinaBlogEscape
            // branch.
            opreationEnum = OpreationEnum.SinaBlogEscape;
            _finishItemCount = 0;
            _weiboIsFull = false;
            ShortUrlViewEntity urlViewEntity = new ShortUrlViewEntity();
            urlViewEntity.ItemIdList = _itemIdList;
            urlViewEntity.WeiboUserName = weiboUsername;
            urlViewEntity.WeiboPassword = weiboPassword;
            // The whole run happens on a background thread, so this method returns at once and
            // progress arrives through the events.
            Thread thread = new Thread(UseShortUrl);
            thread.IsBackground = true;
            thread.Start(urlViewEntity);
        }

        /// <summary>
        /// 转换新浪博客的图片URL.
        /// </summary>
        /// <param name="fileObj">商品Id列表及微博账户。</param>
        private void UseShortUrl(object fileObj)
        {
            // Marks the run active on the background thread before the download run starts.
            _inExc = true;

            ShortUrlViewEntity urlViewEntity = fileObj as ShortUrlViewEntity;

            // The credentials are stored in fields because each worker later reads them in
            // ConvertItemContentPic.
            List<int> _itemIdList = urlViewEntity.ItemIdList;
            _weiboUsername = urlViewEntity.WeiboUserName;
            _weiboPassword = urlViewEntity.WeiboPassword;

            string userName = CurrentLoginUser.UserName;
            StartDownloadContentPic(_itemIdList);
        }

        /// <summary>
        /// 开始转换新浪博客中图片URL
        /// </summary>
        /// <param name="itemId">商品ID.</param>
        /// <param name="itemContent">商品的内容.</param>
        /// <param name="isUpdate">是否有需要转换的图片.</param>
        /// <returns>转换后的商品内容</returns>
        private string ConvertItemContentPic(int itemId, string itemContent, ref bool isUpdate)
        {

            // Starts as true, and only an empty URL list sets it to false; a failed login leaves
            // it true.
            isUpdate = true;


            // Logs in again for every item; if the login fails, the content comes back unchanged.
            bool isInitSuccess = _oAuth.ClientLogin(_weiboUsername, _weiboPassword);
            if (!isInitSuccess)
            {
                return itemContent;
            }

            // A new API client is made from the freshly logged-in OAuth object on every call.
            _client = new Client(_oAuth);

            List<string> imageUrlList = new List<string>();
            // Uses the same image pattern as the download helper, and its URL map gives the
            // candidate picture addresses for each match.
            string pattern = DownloadContentPic._imgPatern;
            MatchCollection matches = Regex.Matches(itemContent, pattern, RegexOptions.IgnoreCase);
            System.Collections.Generic.Dictionary<string, string> picMovedUrls = new Dictionary<string, string>();
            if (matches != null && matches.Count > 0)
            {
                for (int i = 0; i < matches.Count; i++)
                {
                    // Group 0 is the whole matched tag, which is passed on to extract its URLs.
                    string strMatch = matches[i].Groups[0].Value;

                    //找出内容中可能的路径
                    picMovedUrls = DownloadContentPic.GetSourceUrlDic(strMatch);

                    foreach (KeyValuePair<string, string> info in picMovedUrls)
                    {
                        KeyValuePair<string, string> useInfo = info;
                        // Local file links and addresses that are already shortened are left out.
                        if ((useInfo.Key.IndexOf(@"file:///", StringComparison.OrdinalIgnoreCase) >= 0)
                           || (useInfo.Key.IndexOf(@"file:\\", StringComparison.OrdinalIgnoreCase) >= 0)
                           || (useInfo.Key.IndexOf(@"http://t.cn", StringComparison.OrdinalIgnoreCase) >= 0))
                        {
                            continue;
                        }
                        imageUrlList.Add(useInfo.Key);
                    }
                }
            }
            // The list is sorted with StringLengthComparer before the batches are built.
            imageUrlList.Sort(new StringLengthComparer());

            int count = 0;
            // Batch buffer: up to 15 slots are filled before each call, and the slots that are not
            // filled stay null.
            string[] imageUrlStrs = new string[20];
            if (imageUrlList.Count == 0)
            {
                isUpdate = false;
            }
            Dictionary<string, string> dicLongUrlAndShortUrl = new Dictionary<string, string>();
            for (int i = 0; i < imageUrlList.Count; i++)
            {
                imageUrlStrs[count] = imageUrlList[i];
                count++;
                // Sends a batch after every 15 URLs. For 32 URLs, calls go at i=14 and i=29 with
                // 15 each, and at i=31 with the last 2.
                if (count == 15)
                {
                    GetShortUrlList(imageUrlStrs, dicLongUrlAndShortUrl);
                    count = 0;
                    imageUrlStrs = new string[20];
                }
                else
                {
                    // The last, partial batch is sent when the final URL is reached without
                    // filling 15 slots; if the count is an exact multiple of 15, the branch above
                    // has already sent it.
                    if (i == imageUrlList.Count - 1)
                    {
                        GetShortUrlList(imageUrlStrs, dicLongUrlAndShortUrl);
                    }
                }
            }
            // Entries whose short or long URL is empty are skipped, so the original address stays
            // in the content.
            foreach (KeyValuePair<string, string> info in dicLongUrlAndShortUrl)
            {
                KeyValuePair<string, string> useInfo = info;
                if (string.IsNullOrEmpty(useInfo.Key) || string.IsNullOrEmpty(useInfo.Value))
                {
                    continue;
                }
                // Replaces every occurrence of the long URL, so repeated pictures all get the same
                // short address.
                itemContent = itemContent.Replace(useInfo.Key, useInfo.Value);
            }
            return itemContent;
        }

        /// <summary>
        /// 调用新浪API.获取短URL.
        /// </summary>
        /// <param name="longUrlStrs">需要转换的图片的长URL列表.</param>
        /// <param name="dicLongUrlAndShortUrl">存储已经转换的长URL和短URL键值对.</param>
        private void GetShortUrlList(string[] longUrlStrs, Dictionary<string, string> dicLongUrlAndShortUrl)
        {

            IEnumerable<NetDimension.Weibo.Entities.shortUrl.Url> urlList = null;
            try
            {
                // One API call per batch; results are keyed by long URL, so a repeated address
                // keeps the last short URL returned.
                urlList = _client.API.ShortUrl.Shorten(longUrlStrs);

                if (urlList != null)
                {
                    foreach (NetDimension.Weibo.Entities.shortUrl.Url info in urlList)
                    {
                        NetDimension.Weibo.Entities.shortUrl.Url url = info;
                        if (string.IsNullOrEmpty(url.ShortUrl) || string.IsNullOrEmpty(url.LongUrl))
                        {
                            continue;
                        }
                        dicLongUrlAndShortUrl[url.LongUrl] = url.ShortUrl;

                    }
                }
            }
            catch (Exception wre)
            {
                //如果用户请求超过上限，则停止线程.
                if (wre.Message.IndexOf(@"用户请求超过上限", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // Clearing _inExc ends the start and wait loops of the current run; the
                    // workers already running still finish their own items.
                    _weiboIsFull = true;
                    _inExc = false;
                }
                Log.WriteLog(wre);
            }

        }

        /// <summary>
        /// 停止操作。
        /// </summary>
        public void Stop()
        {
            // Only clears the run flag. Workers that are already running finish their item; the
            // polling loops see the flag and return.
            _inExc = false;

        }

        /// <summary>
        /// 下载商品描述图片。
        /// </summary>
        /// <param name="obj">单个'产品宝贝对象'。</param>
        private void DownloadItemContentPic(object obj)
        {
            // Registers this worker first, so the start loop's slot check counts it.
            AddThread();
            try
            {
                Export.ViewEntity.ProductItem item = obj as Export.ViewEntity.ProductItem;

                Sp_itemContent spItemContent = _pictureWaterMarkDao.GetSpItemContentByItemId(item.Id);
                if (item != null && (!string.IsNullOrEmpty(item.Content)))
                {
                    // Keeps only CJK characters from the product name and then removes separators
                    // and characters not allowed in file names, producing a name for the per-item
                    // folder.
                    string chineseName = GetChineseStr(item.Name).Trim().Replace(" ", "").Replace(@"　", "").Replace("/", "")
                        .Replace(@"\", "").Replace(":", "").Replace("*", "").Replace("?", "").Replace("\"", "")
                        .Replace("<", "").Replace(">", "").Replace("|", "").Replace("#", "");

                    string dirPath = _itemContentPicPath;
                    // If any invalid file-name character is left, the folder is named by the id
                    // alone.
                    if (chineseName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    {
                        dirPath = dirPath + item.Id + @"\";
                    }
                    else
                    {
                        if (chineseName.Length <= 10)
                        {
                            // Short names are left-padded with '0' to ten characters. For example,
                            // an empty name for id 57 gives "000000000057", and
                            // StartAddTextWaterMark reads that back as 57 through Substring(10).
                            dirPath = dirPath + chineseName.PadLeft(10, '0') + item.Id + @"\";
                        }
                        else
                        {
                            // Longer names keep their last ten characters, so the id always starts
                            // at position ten.
                            dirPath = dirPath + chineseName.Substring(chineseName.Length - 10, 10) + item.Id + @"\";
                        }
                    }

                    //用来记录每张图片保存在本地的结果
                    Dictionary<string, string> dicPicReplace = new Dictionary<string, string>();
                    // Anti-theft downloads the pictures first and then rewrites the content
                    // through ProtectPic, using the map of local results filled during the
                    // download.
                    if (opreationEnum == OpreationEnum.PicAntiTheft)
                    {
                        item.Content = DownloadContentPic.DownloadItemContentPic(item.Id, item.Content, dirPath,
                         false, false, ref _picMovedUrls, ref _uccorError, null,dicPicReplace);
                        //处理防盗图片
                        spItemContent.Content = DownloadContentPic.ProtectPic(item.Content, dicPicReplace);
                        item.Content = spItemContent.Content;
                    }
                    else if (opreationEnum == OpreationEnum.SinaBlogEscape)
                    {
                        bool isUpdate = true;
                        // Conversion works on the content text only; no pictures are downloaded in
                        // this branch.
                        spItemContent.Content = ConvertItemContentPic(item.Id, item.Content, ref isUpdate);
                        item.Content = spItemContent.Content;
                    }
                    else
                    {
                        // Plain download rewrites the content to point at the local copies, and
                        // the result is stored.
                        item.Content = DownloadContentPic.DownloadItemContentPic(item.Id, item.Content, dirPath, false, false, ref _picMovedUrls, ref _uccorError, null,dicPicReplace);
                        spItemContent.Content = item.Content;
                    }
                    // The updated content is saved for every branch, even one whose conversion
                    // changed nothing.
                    _pictureWaterMarkDao.UpdateSpItemContent(spItemContent);

                    // After an error is flagged, workers stop counting, so a failed run never
                    // reaches its total through this path.
                    if (!_uccorError)
                    {
                        _finishItemCount++;

                        ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
                        viewEntity.CurValue = _finishItemCount;
                        viewEntity.MaxValue = _totalItemCount;
                        if (opreationEnum == OpreationEnum.PicAntiTheft)
                        {
                            viewEntity.TaskInfo = @"正在给商品描述图片做防盗处理，请稍候";
                            viewEntity.ProgressInfo = string.Format(@"共{0}条商品，已处理{1}条商品的描述图片，还有{2}条商品的描述图片未处理", viewEntity.MaxValue, viewEntity.CurValue, viewEntity.MaxValue - viewEntity.CurValue);
                        }
                        else if (opreationEnum == OpreationEnum.SinaBlogEscape)
                        {
                            viewEntity.TaskInfo = @"正在商品描述图片进行转义，请稍候";
                            viewEntity.ProgressInfo = string.Format(@"共{0}条商品的描述图片需微博转义，已完成{1}条商品", viewEntity.MaxValue, viewEntity.CurValue);
                        }
                        else
                        {
                            viewEntity.TaskInfo = @"正在下载商品描述图片，请稍候";
                            viewEntity.ProgressInfo = string.Format(@"共{0}条商品，已下载{1}条商品的描述图片，还有{2}条商品的描述图片未下载完成", viewEntity.MaxValue, viewEntity.CurValue, viewEntity.MaxValue - viewEntity.CurValue);
                        }
                        FireProgressChangedSafe(viewEntity);
                    }

                }
                else
                {
                    // Items without content still count as done, so the total can be reached.
                    _finishItemCount++;
                    FireProgress();
                }
            }
            catch (Exception ex)
            {
                // A failed item is counted too, so one failure does not keep the run from reaching
                // its total.
                _finishItemCount++;

                try
                {
                    Log.WriteLog("下载商品描述图片失败", ex);
                }
                catch { };
            }
            finally
            {
                // Always releases the slot, so the start and wait loops in StartDownloadContentPic
                // can move on.
                RemoveThread();
                Thread.CurrentThread.Abort();
            }

        }

        #region 微博账户的验证

        /// <summary>
        /// 微博账户的验证.
        /// </summary>
        /// <param name="weiboUsername">微博用户名.</param>
        /// <param name="weiboPassword">微博密码.</param>
        public bool VerifyUserNameAndPassword(string weiboUsername, string weiboPassword)
        {
            // Uses the shared OAuth object, so a successful check also leaves that object logged
            // in with this account.
            bool isInitSuccess = _oAuth.ClientLogin(weiboUsername, weiboPassword);
            return isInitSuccess;
        }

        #endregion 微博账户验证

        #region IHandlePictureService 成员

        /// <summary>
        /// Raised with the current count and a summary message on every progress report.
        /// </summary>
        public event HandleProgressChanged DownloadProgressChanged;

        /// <summary>
        /// Raised when a run ends; the handler receives the list of ids for that run.
        /// </summary>
        public event IPresenter.DownloadFinished DownloadFinished;

        /// <summary>
        /// 触发进度改变完了。
        /// </summary>
        /// <param name="viewEntity">进度改变实体。</param>
        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // 触发事件
            if (DownloadProgressChanged != null)
            {
                // The remaining figure uses the live counters rather than the clamped values in
                // the view entity, so it can differ from the number shown by FireProgress.
                DownloadProgressChanged(viewEntity.CurValue, "共 " + _totalItemCount + " 条商品," + "已处理 " + viewEntity.CurValue + " 条，剩余 " + (_totalItemCount - _finishItemCount) + "条!");
            }
            // Signals the end once every item has been counted or the run is no longer active;
            // this is how the download, watermark and revert runs end.
            if (_finishItemCount >= _totalItemCount || !_inExc)
            {
                FireDownloadFinishedSafe(_itemIdList);
            }
        }

        private delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// 安全的触发进度改变完了。
        /// </summary>
        /// <param name="viewEntity">进度改变实体。</param>
        private void FireProgressChangedSafe(ProgressBarViewEntity viewEntity)
        {
            // UI handlers must run on the thread that owns InvokeLabel. Invoke is synchronous, so
            // a worker waits here until the UI thread has handled the event.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel del = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(del, new object[] { viewEntity });
            }
            else
            {
                FireProgressChanged(viewEntity);
            }

        }

        private delegate void FireDwonloadFinishedDel(List<int> itemIdList);
        /// <summary>
        /// 下载商品描述图片完成。
        /// </summary>
        /// <param name="itemIdList">商品Id列表。</param>
        private void FireCheckFinished(List<int> itemIdList)
        {
            // Clears the run flag before raising the event, so the waiting loops in
            // StartDownloadContentPic stop.
            if (DownloadFinished != null)
            {
                _inExc = false;
                DownloadFinished(itemIdList);
            }
        }

        /// <summary>
        /// 下载商品描述图片完成。
        /// </summary>
        /// <param name="itemIdList">商品Id列表。</param>
        private void FireDownloadFinishedSafe(List<int> itemIdList)
        {
            // Same marshalling as FireProgressChangedSafe; both paths clear _inExc before raising
            // DownloadFinished.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDwonloadFinishedDel del = new FireDwonloadFinishedDel(FireCheckFinished);
                ToolServer.InvokeLabel.Invoke(del, new object[] { itemIdList });
            }
            else
            {
                _inExc = false;
                DownloadFinished(itemIdList);
            }
        }

        #endregion

        #region 线程管理

        /// <summary>
        /// 初始化线程，将线程数置为0
        /// </summary>
        private void IntialThread()
        {
            // Called at the start of each download run, before any worker exists.
            lock (_lockObj)
            {
                _threadCount = 0;
            }
        }

        /// <summary>
        /// 给线程数加1
        /// </summary>
        private void AddThread()
        {
            lock (_lockObj)
            {
                // Runs on the worker thread itself, not when the thread is started.
                _threadCount++;
            }
        }

        /// <summary>
        /// 移除一个线程
        /// </summary>
        private void RemoveThread()
        {
            lock (_lockObj)
            {
                // Called from the worker's finally block, so a worker that throws still gives back
                // its slot.
                _threadCount--;
            }
        }

        /// <summary>
        /// Spinner step for FireProgress; it cycles 1, 2, ... 15, then back to 0.
        /// </summary>
        private int _curCount = 0;

        /// <summary>
        /// 触发进度改变
        /// </summary>
        private void FireProgress()
        {
            // Each call advances the spinner by one step, and from 15 it wraps to 0, giving a
            // repeating run of 0 to 15 '>' characters after the task text.
            if (_curCount >= 15)
            {
                _curCount = 0;
            }
            else
            {
                _curCount++;
            }
            string info = string.Empty;
            for (int i = 0; i < _curCount; i++)
            {
                info += ">";
            }
            int MaxValue = _totalItemCount;
            int CurValue = _finishItemCount;
            // The maximum is clamped to at least 1, so a run with no total still shows a valid
            // bar.
            if (MaxValue <= 0)
            {
                MaxValue = 1;
            }

            // The current value is capped at the maximum, so the bar never overflows; for example,
            // 5 of 3 is shown as 3 of 3.
            if (CurValue > MaxValue)
            {
                CurValue = MaxValue;
            }
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            viewEntity.TaskInfo = @"正在下载商品描述图片，请稍候" + info;
            viewEntity.MaxValue = MaxValue;
            viewEntity.CurValue = CurValue;
            int cha = viewEntity.MaxValue - viewEntity.CurValue;

            viewEntity.ProgressInfo = string.Format(@"共{0}条商品，已下载{1}条商品的描述图片，还有{2}商品的描述图片未完成下载", viewEntity.MaxValue, viewEntity.CurValue, cha);

            // Goes through the same path as worker progress, so a spinner tick can also raise
            // DownloadFinished once the count reaches the total.
            FireProgressChangedSafe(viewEntity);
        }

        #endregion

        /// <summary>
        /// 获取汉字字符串
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns></returns>
        private string GetChineseStr(string str)
        {
            // Null or empty input gives an empty string, which becomes a folder name padded with
            // '0'.
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            // Matches runs of characters in U+4E00 to U+9FA5 and joins them, for example
            // "ABC红色123裙" gives "红色裙".
            Regex reg = new Regex(@"[\u4E00-\u9FA5]+");
            MatchCollection regList = reg.Matches(str);
            if (regList.Count <= 0)
            {
                return string.Empty;
            }

            string strResult = string.Empty;
            for (int i = 0; i < regList.Count; i++)
            {
                strResult += regList[i].Value;
            }

            return strResult;
        }
    }
}
