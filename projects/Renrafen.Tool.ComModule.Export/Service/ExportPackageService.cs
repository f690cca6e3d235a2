/*
 * Exports a user's product records to a tab-separated, UTF-16 .csv package for Paipai, Taobao
 * (Assistant 4 or 5) or Ixvonex, running the work on a separate thread. Each StartExport overload
 * packs its arguments into an ExportFileInfo and hands it to ExportData. ExportData picks a parse
 * service and a header layout, and loads products through the DAO. It can first download
 * description images, with at most two helper threads running at once, and then converts each
 * product into a row and writes the file. Progress, completion and content updates go through
 * InvokeLabel when it reports a cross-thread call, and the export and download threads share the
 * flags _inExc and _uccorError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Renrafen.Tool.ComModule.Export.IDao;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.CommonUtil;
using System.Threading;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.Commom;
using ICSharpCode.SharpZipLib.Zip;

namespace Renrafen.Tool.ComModule.Export.Service
{
    /// <summary>
    /// 导出数据包服务类
    /// </summary>
    public class ExportPackageService : CommonBaseService, IExportPackageService
    {

        #region 变量声明

        /// <summary>
        /// DAO passed in through the constructor; it supplies the product lists, saves updated
        /// descriptions and is handed to every parse service created in InitalParseInterface.
        /// </summary>
        private IExportPackageDao _exportPackageDao = null;

        /// <summary>
        /// Delegate matching FireImportCompleted, so that method can be passed to
        /// InvokeLabel.Invoke with its two counts boxed in an object array.
        /// </summary>
        private delegate void FireImportCompletedDel(int successCount, int failureCount);

        /// <summary>
        /// Delegate matching FireProgressChanged, used by FireProgressChangedThreadSafe for the
        /// marshalled call.
        /// </summary>
        private delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// Delegate matching UpdateContentFact, used by UpdateContentThreadSafe to route
        /// description saves made by download threads.
        /// </summary>
        private delegate void UpdateContentFactDel(int itemId, string content);

        /// <summary>
        /// Static, so one lock object guards the thread counter of every instance of this service.
        /// </summary>
        private static readonly object _lockObj = new object();

        /// <summary>
        /// True while an export runs: ExportData sets it at the start and clears it when it
        /// finishes, and Stop clears it early. Every loop in ExportData polls it to decide whether
        /// to carry on.
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// Folder for downloaded description images, set to photoPath plus "contentPic\" before the
        /// download threads start. Each thread reads it as the base of its per-item folder.
        /// </summary>
        private string _itemContentPicPath = string.Empty;

        /// <summary>
        /// Error flag reset at the start of each export and passed by ref into DownloadContentPic
        /// by every download thread. Once set, no new download starts, the wait loops end and the
        /// export loop stops adding rows.
        /// </summary>
        private bool _uccorError = false;

        /// <summary>
        /// Created fresh for each export that downloads images and passed by ref to every download
        /// thread, so all threads of one export work with the same dictionary.
        /// </summary>
        private Dictionary<string, string> _picMovedUrls = null;

        /// <summary>
        /// Raised and lowered only through AddThread and RemoveThread under _lockObj. ExportData
        /// reads it to cap concurrent downloads and to wait for the last ones.
        /// </summary>
        private int _threadCount = 0; //后台线程的数量
        private int ThreadCount { get { return _threadCount; } }
        private void IntialThread()
        { lock (_lockObj) { _threadCount = 0; } }
        private void AddThread()
        { lock (_lockObj) { _threadCount++; } }
        private void RemoveThread()
        { lock (_lockObj) { _threadCount--; } }

        /// <summary>
        /// Product count for the download progress bar, set from allCount just before the download
        /// threads start.
        /// </summary>
        private int _totalItemCount = 0;

        /// <summary>
        /// Incremented once per download thread in its finally block, whether the download
        /// succeeded or not, so FireProgress can show how many items are done.
        /// </summary>
        private int _finishItemCount = 0;

        /// <summary>
        /// Cached text of the user's SaveInOneDirectory setting. It is read from config by the
        /// first download thread that finds it empty ("false" if unset) and reused after that for
        /// the lifetime of this instance.
        /// </summary>
        private string _saveInOneDirectory = string.Empty;

        #endregion

        #region 构造方法

        /// <summary>
        /// 导出数据包服务类
        /// </summary>
        /// <param name="exportPackageDao">Dao接口</param>
        public ExportPackageService(IExportPackageDao exportPackageDao)
        {
            this._exportPackageDao = exportPackageDao;
            RegisterDao(_exportPackageDao);
        }

        #endregion

        #region IExportPackageService 成员

        /// <summary>
        /// 导出数据解析实例
        /// </summary>
        private IExportParseService _exportParseService = null;

        /// <summary>
        /// 导出数据解析实例
        /// </summary>
        public IExportParseService ExportParseService
        {
            get { return _exportParseService; }
            set { _exportParseService = value; }
        }

        /// <summary>
        /// 开始导出支持开线程，使界面不卡
        /// </summary>
        /// <param name="sysEnum">系统枚举</param>
        /// <param name="fileName">生成文件名称</param>
        /// <param name="photoPath"></param>
        /// <param name="picOptType">下载描述图片操作类型 0:保留原有外部链接 1:下载并替换为服务器链接</param>
        public void StartExport(SysEnum sysEnum, string fileName, string photoPath, int picOptType)
        {
            // Each StartExport overload only fills an ExportFileInfo and starts ExportData on a
            // new thread, then returns at once. Fields an overload does not set keep
            // ExportFileInfo's own defaults, and itemIdList stays null, which makes ExportData
            // export all of the user's products.
            ExportFileInfo exportInfo = new ExportFileInfo();
            exportInfo.sysEnum = sysEnum;
            exportInfo.fileName = fileName;
            exportInfo.photoPath = photoPath;
            exportInfo.PicOpeType = picOptType;
            // This thread is not marked IsBackground, so it stays a foreground thread that keeps
            // the process alive until ExportData returns or aborts it. The item-list overloads
            // mark their threads as background.
            System.Threading.Thread ts = new Thread(new ParameterizedThreadStart(ExportData));
            ts.Start(exportInfo);
        }

        /// <summary>
        /// 开始导出支持开线程，使界面不卡--淘宝助理5
        /// </summary>
        /// <param name="sysEnum">系统枚举</param>
        /// <param name="fileName">生成文件名称</param>
        /// <param name="photoPath"></param>
        /// <param name="picOptType">下载描述图片操作类型 0:保留原有外部链接 1:下载并替换为服务器链接</param>
        public void StartExport(SysEnum sysEnum, string fileName, string photoPath, bool isTaobao5, int picOptType)
        {
            ExportFileInfo exportInfo = new ExportFileInfo();
            exportInfo.sysEnum = sysEnum;
            exportInfo.fileName = fileName;
            exportInfo.photoPath = photoPath;
            // This overload passes the isTaobao5 value on as given. The overload below does the
            // same.
            exportInfo.isTaobao5 = isTaobao5;
            exportInfo.PicOpeType = picOptType;
            System.Threading.Thread ts = new Thread(new ParameterizedThreadStart(ExportData));
            ts.Start(exportInfo);
        }

        /// <summary>
        /// 开始导出支持开线程，使界面不卡
        /// </summary>
        /// <param name="sysEnum">系统枚举</param>
        /// <param name="fileName">生成文件名称</param>
        public void StartExport(SysEnum sysEnum, string fileName, string photoPath)
        {
            ExportFileInfo exportInfo = new ExportFileInfo();
            exportInfo.sysEnum = sysEnum;
            exportInfo.fileName = fileName;
            exportInfo.photoPath = photoPath;
            // PicOpeType is not set here, and ExportData downloads description images only when
            // that field equals 1.
            System.Threading.Thread ts = new Thread(new ParameterizedThreadStart(ExportData));
            ts.Start(exportInfo);
        }

        /// <summary>
        /// 开始导出支持开线程，使界面不卡--淘宝助理5
        /// </summary>
        /// <param name="sysEnum">系统枚举</param>
        /// <param name="fileName">生成文件名称</param>
        public void StartExport(SysEnum sysEnum, string fileName, string photoPath, bool isTaobao5)
        {
            ExportFileInfo exportInfo = new ExportFileInfo();
            exportInfo.sysEnum = sysEnum;
            exportInfo.fileName = fileName;
            exportInfo.photoPath = photoPath;
            exportInfo.isTaobao5 = isTaobao5;
            System.Threading.Thread ts = new Thread(new ParameterizedThreadStart(ExportData));
            ts.Start(exportInfo);
        }

        /// <summary>
        /// 开始导出支持开线程，使界面不卡
        /// </summary>
        /// <param name="sysEnum">系统枚举</param>
        /// <param name="itemIdList">商品编号</param>
        /// <param name="filePath">文件路径</param>
        /// <param name="fileName">生成文件名称</param>
        public void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath)
        {
            // A null or empty itemIdList is treated like no list: ExportData then loads every
            // product for the user instead of the chosen ones.
            ExportFileInfo exportInfo = new ExportFileInfo();
            exportInfo.sysEnum = sysEnum;
            exportInfo.fileName = fileName;
            exportInfo.photoPath = photoPath;
            exportInfo.itemIdList = itemIdList;
            System.Threading.Thread ts = new Thread(new ParameterizedThreadStart(ExportData));
            // Background thread, so closing the application does not wait for this export to
            // finish.
            ts.IsBackground = true;
            ts.Start(exportInfo);
        }

        /// <summary>
        /// 开始导出支持开线程，使界面不卡
        /// </summary>
        /// <param name="sysEnum">系统枚举</param>
        /// <param name="itemIdList">商品编号</param>
        /// <param name="filePath">文件路径</param>
        /// <param name="fileName">生成文件名称</param>
        /// <param name="picOptType">下载描述图片操作类型 0:保留原有外部链接 1:下载并替换为服务器链接</param>
        public void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath, int picOptType)
        {
            ExportFileInfo exportInfo = new ExportFileInfo();
            exportInfo.sysEnum = sysEnum;
            exportInfo.fileName = fileName;
            exportInfo.photoPath = photoPath;
            exportInfo.itemIdList = itemIdList;
            exportInfo.PicOpeType = picOptType;
            System.Threading.Thread ts = new Thread(new ParameterizedThreadStart(ExportData));
            ts.IsBackground = true;
            ts.Start(exportInfo);
        }

        /// <summary>
        /// 开始导出支持开线程，使界面不卡
        /// </summary>
        /// <param name="sysEnum">系统枚举</param>
        /// <param name="itemIdList">商品编号</param>
        /// <param name="filePath">文件路径</param>
        /// <param name="fileName">生成文件名称</param>
        /// <param name="picOptType">下载描述图片操作类型 0:保留原有外部链接 1:下载并替换为服务器链接</param>
        public void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath, bool isTaobao5, int picOptType)
        {

            ExportFileInfo exportInfo = new ExportFileInfo();
            exportInfo.sysEnum = sysEnum;
            exportInfo.fileName = fileName;
            exportInfo.photoPath = photoPath;
            exportInfo.itemIdList = itemIdList;
            exportInfo.isTaobao5 = isTaobao5;
            exportInfo.PicOpeType = picOptType;
            System.Threading.Thread ts = new Thread(new ParameterizedThreadStart(ExportData));
            ts.IsBackground = true;
            ts.Start(exportInfo);
        }

        /// <summary>
        /// 开始导出支持开线程，使界面不卡--淘宝助理5
        /// </summary>
        /// <param name="sysEnum">系统枚举</param>
        /// <param name="itemIdList">商品编号</param>
        /// <param name="filePath">文件路径</param>
        /// <param name="fileName">生成文件名称</param>
        public void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath, bool isTaobao5)
        {

            ExportFileInfo exportInfo = new ExportFileInfo();
            exportInfo.sysEnum = sysEnum;
            exportInfo.fileName = fileName;
            exportInfo.photoPath = photoPath;
            exportInfo.itemIdList = itemIdList;
            exportInfo.isTaobao5 = isTaobao5;
            System.Threading.Thread ts = new Thread(new ParameterizedThreadStart(ExportData));
            ts.IsBackground = true;
            ts.Start(exportInfo);
        }

        /// <summary>
        /// This is the only overload that sets isExportWireless. With a non-empty item list it
        /// makes ExportData load products through GetWirelessProductList. With an empty list the
        /// ordinary product query is used, but each item is still flagged to export its wireless
        /// description.
        /// </summary>
        public void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath, bool isTaobao5, bool isExportWireless)
        {
            ExportFileInfo exportInfo = new ExportFileInfo();
            exportInfo.sysEnum = sysEnum;
            exportInfo.fileName = fileName;
            exportInfo.photoPath = photoPath;
            exportInfo.itemIdList = itemIdList;
            exportInfo.isTaobao5 = isTaobao5;
            exportInfo.isExportWireless = isExportWireless;
            System.Threading.Thread ts = new Thread(new ParameterizedThreadStart(ExportData));
            ts.IsBackground = true;
            ts.Start(exportInfo);
        }

        /// <summary>
        /// 获取默认的导出路径
        /// </summary>
        /// <param name="sysEnum">系统枚举项</param>
        /// <returns>获取默认的导出路径</returns>
        public string GetDefaultExportPath(SysEnum sysEnum)
        {
            // Builds a suggested file path on the root drive of the application directory, made of
            // a fixed folder name, a system label, a fixed suffix, a 12-digit timestamp to the
            // minute and ".csv". For SysEnum.none, or any value not listed, the label stays empty
            // and the name starts directly with the suffix.
            string path = string.Empty;
            string sys = string.Empty;

            switch (sysEnum)
            {
                case SysEnum.none:
                    break;
                case SysEnum.Taobao:
                    sys = "淘宝助理4";
                    break;
                case SysEnum.Paipai:
                    sys = "拍拍";
                    break;
                case SysEnum.Ixvonex:
                    sys = "阿里巴巴";
                    break;
            }
            string time = DateTime.Now.ToString("yyyyMMddHHmm");
            DirectoryInfo dirinfo = new DirectoryInfo(AppConfig.CurrentDomainDirectory);
            // Root gives only the drive of CurrentDomainDirectory, for example "D:\" when the
            // application runs from a folder on drive D, so the package folder sits at the top of
            // that drive.
            string basePath = dirinfo.Root.FullName;
            path = basePath + @"云铺数据包\" + sys + "数据包" + time + ".csv";
            return path;
        }

        /// <summary>
        /// 路径及格式校验
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="message">错误信息</param>
        /// <returns>校验是否成功</returns>
        public bool CheckPath(string path, out string message)
        {
            // Checks run in a fixed order: empty path, then whether the path can be created, then
            // the extension. message holds the text of the first check that fails and is empty on
            // success.
            message = string.Empty;

            if (string.IsNullOrEmpty(path))
            {
                message = "文件路径不能为空";
                return false;
            }

            // CreateDirectory succeeds either when a file already exists at this path or when a
            // directory of this name can be created and then deleted again. That confirms the path
            // is well formed and writable before any export writes to it.
            if (!CreateDirectory(path))
            {
                message = "请选择一个正确的路径!";
                return false;
            }
            // The extension test ignores case, so "DATA.CSV" passes, while ".txt" or a path with
            // no extension fails.
            string extName = Path.GetExtension(path).ToLower();
            if (extName != ".csv")
            {
                message = "请选择正确的格式文件";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 停止手动
        /// </summary>
        public void Stop()
        {
            // Stop only clears the flag, and the loops in ExportData notice it at their next
            // check. Because ExportData raises ExportCompleted only while the flag is still set, a
            // stopped export writes the rows it has so far but does not raise the completed event.
            _inExc = false;
        }

        /// <summary>
        /// 是否正在导出操作
        /// </summary>
        public bool InExc
        {
            get { return _inExc; }
        }

        #endregion

        /// <summary>
        /// 截取中文的属性
        /// 如:光纤猫【】。。。
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string GetChineseStr(string str)
        {
            // Keeps only the runs of CJK unified ideographs (U+4E00 to U+9FA5) and joins them in
            // order. For example, "ab光纤猫12【】" gives "光纤猫", because letters, digits and the
            // brackets fall outside the range. Null, empty or all-non-Chinese input gives an empty
            // string.
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            Regex regex = new Regex("[\u4e00-\u9fa5]+");
            MatchCollection matchs = regex.Matches(str, 0);
            if (matchs.Count <= 0)
            {
                return string.Empty;
            }

            string name = string.Empty;
            for (int i = 0; i < matchs.Count; i++)
            {
                name += matchs[i].Value;
            }
            return name;
        }

        /// <summary>
        /// 后台获取并保存商品描述中图片
        /// </summary>
        /// <param name="obj"></param>
        private void DownloadItemContentPic(object obj)
        {
            AddThread();
            try
            {
                // Runs on its own thread, one per product, started by ExportData. The argument
                // must be a ProductItem, and anything else or an item with an empty description is
                // skipped, but the finally block still counts it as finished.
                ProductItem item = obj as ProductItem;

                if (item != null && !string.IsNullOrEmpty(item.Content))
                {
                    // The setting is loaded once and cached in the field, so concurrent threads
                    // may each read it the first time, but every thread gets the same value.
                    if (string.IsNullOrEmpty(_saveInOneDirectory))
                    {
                        _saveInOneDirectory = ConfigData.GetUserConfig("AppConfig", "PicSet", "SaveInOneDirectory", "false");
                    }

                    string path = _itemContentPicPath;

                    if (!DataConvert.ToBoolean(_saveInOneDirectory))
                    {
                        // Turns the product name into a folder-name fragment: it keeps only the
                        // Chinese characters and strips spaces (including the full-width space)
                        // and the listed path and wildcard symbols.
                        string cname = GetChineseStr(item.Name).Trim().Replace(" ", "").Replace("　", "").Replace("/", "").Replace("\\", "").Replace(":", "").Replace("*", "").Replace("?", "").Replace("\"", "").Replace("<", "").Replace(">", "").Replace("|", "").Replace("#", "");
                        if (cname.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                        {
                            path = path + item.Id + "\\";
                        }
                        else
                        {
                            // Long names are cut to their last 10 characters before the item id is
                            // appended. For example, a 12-character name and id 57 give the last
                            // 10 characters followed by "57\". An empty fragment gives just "57\".
                            if (cname.Length > 10)
                            {
                                path = path + cname.Substring(cname.Length - 10, 10) + item.Id + "\\";
                            }
                            else
                            {
                                path = path + cname + item.Id + "\\";
                            }
                        }
                    }

                    // The helper returns the description text, which is written back to the item.
                    // The shared URL dictionary and the shared error flag are passed by ref, so
                    // every download thread of this export uses the same two variables.
                    item.Content = DownloadContentPic.DownloadItemContentPic(item.Id, item.Content, path, item.IsTaobao5, ref _picMovedUrls, ref _uccorError);

                    // The rewritten description is saved only while no thread has reported an
                    // error, and the save goes through UpdateContentThreadSafe so that it runs on
                    // InvokeLabel's thread when called from here.
                    if (!_uccorError)
                    {
                        //触发更新该商品的描述图片地址.
                        UpdateContentThreadSafe(item.Id, item.Content);
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    Log.WriteLog("下载商品描述图片失败", ex);
                }
                catch
                { }
            }
            finally
            {
                // This increment runs for every item, failed or skipped ones too, so the progress
                // count can reach the total. RemoveThread must run here too, or the wait loops in
                // ExportData would keep seeing the slot as taken.
                _finishItemCount++;
                RemoveThread();
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 判断路径是否存在
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool CreateDirectory(string str)
        {
            bool result = false;

            // An existing file counts as a valid target at once, without creating anything.
            if (File.Exists(str))
            {
                return true;
            }

            try
            {
                // On success the new directory is deleted again straight away, so the check leaves
                // no folder behind. Any exception, such as invalid characters or missing rights,
                // leaves result false.
                DirectoryInfo di = Directory.CreateDirectory(str);
                result = true;
                Directory.Delete(str);
            }
            catch
            {
            }
            return result;
        }

        #region 任务栏进度条

        /// <summary>
        /// 当前进度条数
        /// </summary>
        private int _curCount = 0;

        /// <summary>
        /// 触发进度更新
        /// </summary>
        private void FireProgress()
        {
            // The marker counter cycles 1, 2, ... 15, 0, 1, and the task text gets that many '>'
            // characters, which makes the label change on each call even when the counts stay the
            // same.
            if (_curCount >= 15)
            {
                _curCount = 0;
            }
            else
                _curCount++;

            string str = string.Empty;
            for (int i = 0; i < _curCount; i++)
            {
                str += ">";
            }

            int maxValue = _totalItemCount;
            int curValue = _finishItemCount;

            // The maximum is kept at least 1 and the current value is capped at it, so the
            // progress bar never gets a zero maximum or a value past its end. For example, a total
            // of 40 with 12 finished shows 12 of 40 and 28 remaining.
            if (maxValue <= 0)
            {
                maxValue = 1;
            }

            if (curValue > maxValue)
            {
                curValue = maxValue;
            }

            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            viewEntity.TaskInfo = "正在下载商品描述图片，请稍候" + str;
            viewEntity.MaxValue = maxValue;
            viewEntity.CurValue = curValue;

            // Remaining count as shown in the text, for example max 40 and current 12 give 28.
            int syNum = viewEntity.MaxValue - viewEntity.CurValue;
            viewEntity.ProgressInfo = string.Format("共{0}条商品，已下载{1}条商品的描述图片，还有{2}商品的描述图片未完成下载", viewEntity.MaxValue, viewEntity.CurValue, syNum);
            FireProgressChangedThreadSafe(viewEntity);
        }
        #endregion

        #region 导出services处理

        /// <summary>
        /// 后台线程导出数据包
        /// </summary>
        /// <param name="fileObj">数据包信息</param>
        private void ExportData(object fileObj)
        {
            // The main export flow runs on the thread started by StartExport. It resets the flags,
            // builds the leading rows and the header, loads the products, optionally downloads
            // description images, converts each product into a row, writes the file and finally
            // reports the counts.
            _inExc = true;
            _uccorError = false;
            int successCount = 0;//成功的条数
            int allCount = 0;//总条数
            try
            {
                ProgressBarViewEntity viewEntity = null;

                ExportFileInfo exportInfo = fileObj as ExportFileInfo;

                SysEnum sysEnum = exportInfo.sysEnum;

                string fileName = exportInfo.fileName;

                IList<int> itemIdList = exportInfo.itemIdList;

                bool isTaobao5 = exportInfo.isTaobao5;

                string photoPath = exportInfo.photoPath;

                // Adds a trailing backslash so that later string concatenation, such as photoPath
                // + "contentPic\", forms valid child paths. A null photoPath throws here and is
                // handled by the outer catch, which reports 0 successes and 0 failures.
                photoPath = photoPath.EndsWith(@"\") ? photoPath : photoPath + @"\";

                if (!Directory.Exists(photoPath))
                {
                    Directory.CreateDirectory(photoPath);
                }
                // The integer form of the system enum is what the DAO queries take. The user name
                // limits the query to the logged-in user's products.
                int intSysEnum = DataConvert.ToInt(sysEnum);
                string userName = CurrentLoginUser.UserName;

                try
                {
                    //初始化数据解析
                    List<string[]> dicList = new List<string[]>();
                    // The parser must be chosen before any rows are converted. For a system not
                    // covered in InitalParseInterface the previous parser, or null, stays in
                    // place.
                    InitalParseInterface(sysEnum, isTaobao5);

                    //header行
                    string[] headerRow = GetHeaderRow(sysEnum, isTaobao5, exportInfo.isExportWireless);

                    #region 首行数据
                    // Taobao Assistant 5 files begin with a version line and then the English
                    // field-name row. Ixvonex files begin with an app line and their own
                    // field-name row. Paipai and Taobao 4 files begin straight with the Chinese
                    // header. The Chinese header row is always added last, after these rows.
                    if (isTaobao5)//淘宝助理5
                    {
                        string[] secondRow = new string[1];
                        secondRow[0] = @"version 1.00";
                        dicList.Add(secondRow);
                        string[] thirdRow = new string[53];
                        thirdRow[0] = "title";
                        thirdRow[1] = "cid";
                        thirdRow[2] = "seller_cids";
                        thirdRow[3] = "stuff_status";
                        thirdRow[4] = "location_state";
                        thirdRow[5] = "location_city";
                        thirdRow[6] = "item_type";
                        thirdRow[7] = "price";
                        thirdRow[8] = "auction_increment";
                        thirdRow[9] = "num";
                        thirdRow[10] = "valid_thru";
                        thirdRow[11] = "freight_payer";
                        thirdRow[12] = "post_fee";
                        thirdRow[13] = "ems_fee";
                        thirdRow[14] = "express_fee";
                        thirdRow[15] = "has_invoice";
                        thirdRow[16] = "has_warranty";
                        thirdRow[17] = "approve_status";
                        thirdRow[18] = "has_showcase";
                        thirdRow[19] = "list_time";
                        thirdRow[20] = "description";
                        thirdRow[21] = "cateProps";
                        thirdRow[22] = "postage_id";
                        thirdRow[23] = "has_discount";
                        thirdRow[24] = "modified";
                        thirdRow[25] = "upload_fail_msg";
                        thirdRow[26] = "picture_status";
                        thirdRow[27] = "auction_point";
                        thirdRow[28] = "picture";
                        thirdRow[29] = "video";
                        thirdRow[30] = "skuProps";
                        thirdRow[31] = "inputPids";
                        thirdRow[32] = "inputValues";
                        thirdRow[33] = "outer_id";
                        thirdRow[34] = "propAlias";
                        thirdRow[35] = "auto_fill";
                        thirdRow[36] = "num_id";
                        thirdRow[37] = "local_cid";
                        thirdRow[38] = "navigation_type";
                        thirdRow[39] = "user_name";
                        thirdRow[40] = "syncStatus";
                        thirdRow[41] = "is_lighting_consigment";
                        thirdRow[42] = "is_xinpin";
                        thirdRow[43] = "foodparame";
                        thirdRow[44] = "sub_stock_type";
                        thirdRow[45] = "item_size";
                        thirdRow[46] = "item_weight";
                        thirdRow[47] = "buyareatype";
                        thirdRow[48] = "global_stock_type";
                        thirdRow[49] = "global_stock_country";
                        thirdRow[50] = "wireless_desc";
                        thirdRow[51] = "barcode";
                        thirdRow[52] = "subtitle";
                        dicList.Add(thirdRow);
                    }
                    else
                    {
                        if (sysEnum == SysEnum.Ixvonex)
                        {
                            string[] firstRow = new string[23];
                            firstRow[0] = "appname:alizhuli;version:5.2.4.4059;loginid:1";
                            string[] secondRow = new string[23];
                            secondRow[0] = "offerId";
                            secondRow[1] = "subject";
                            secondRow[2] = "postCategryId";
                            secondRow[3] = "imageList";
                            secondRow[4] = "sendGoodsAddressId";
                            secondRow[5] = "freightTemplateId";
                            secondRow[6] = "termOfferProcess";
                            secondRow[7] = "details";
                            secondRow[8] = "details(sub)";
                            secondRow[9] = "productFeatureList";
                            secondRow[10] = "skuArray";
                            secondRow[11] = "productUnitWeight";
                            secondRow[12] = "amount";
                            secondRow[13] = "amountOnSale";
                            secondRow[14] = "priceRanges";
                            secondRow[15] = "unitPrice";
                            secondRow[16] = "isSupportOnlineTrade";
                            secondRow[17] = "isSupportMix";
                            secondRow[18] = "isSkuOffer";
                            secondRow[19] = "isSkuTradeSupported";
                            secondRow[20] = "isProcessingOffer";
                            secondRow[21] = "isPicAuthOffer";
                            secondRow[22] = "isPriceAuthOffer";
                            dicList.Add(firstRow);
                            dicList.Add(secondRow);
                        }
                    }
                    #endregion
                    // The header row goes in after any system-specific leading rows, so it is the
                    // last line before the product data.
                    dicList.Add(headerRow);

                    List<ProductItem> plist;

                    #region 查找数据
                    // Only a non-empty id list narrows the query. The wireless query is used only
                    // in that case, and an export of all products always uses GetProductList.
                    if (itemIdList != null && itemIdList.Count > 0)
                    {
                        if (exportInfo.isExportWireless)
                        {
                            plist = _exportPackageDao.GetWirelessProductList(intSysEnum, userName, itemIdList);
                        }
                        else
                        {
                            plist = _exportPackageDao.GetProductList(intSysEnum, userName, itemIdList);
                        }
                    }
                    else
                    {
                        plist = _exportPackageDao.GetProductList(intSysEnum, userName);
                    }
                    #endregion

                    // allCount stays 0 when the DAO returns null. In that case reading plist.Count
                    // in the row loop below throws, the inner catch logs it, no file is written,
                    // and the completion event reports 0 and 0.
                    if (plist != null)
                        allCount = plist.Count;



                    #region 导出部分
                    // Images are downloaded only for PicOpeType 1 and a non-empty product list,
                    // before any rows are converted. The conversion later reads each item's
                    // Content, so rewritten image links end up in the exported rows.
                    if (exportInfo.PicOpeType == 1 && plist != null && plist.Count > 0)
                    {
                        _itemContentPicPath = photoPath + @"contentPic\";
                        //检查套件目录是否存在
                        if (!Directory.Exists(_itemContentPicPath))
                        {
                            Directory.CreateDirectory(_itemContentPicPath);
                        }

                        #region 后台下载商品描述中图片
                        IntialThread();
                        _totalItemCount = allCount;
                        _finishItemCount = 0;

                        _picMovedUrls = new Dictionary<string, string>();

                        // At most two download threads run at once: the loop below waits,
                        // refreshing progress every second, until fewer than two are registered.
                        int canStartThreadCount = 2;

                        for (int i = 0; i < allCount; i++)
                        {
                            // Checked both before and after the wait, so Stop or a download error
                            // seen during the wait prevents one more thread from starting.
                            if (_uccorError || !_inExc)
                                break;

                            // This wait ignores _inExc, so after Stop it still waits for a free
                            // slot before the check below breaks the loop.
                            while (ThreadCount >= canStartThreadCount && !_uccorError)
                            {
                                FireProgress();
                                System.Threading.Thread.Sleep(1000);
                            }

                            //用户终止操作
                            if (_uccorError || !_inExc)
                                break;

                            try
                            {
                                FireProgress();

                                plist[i].IsTaobao5 = isTaobao5;

                                Thread threadDownloadItemPic = new Thread(DownloadItemContentPic);
                                threadDownloadItemPic.IsBackground = true;
                                threadDownloadItemPic.Start(plist[i]);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex);
                            }
                        }


                        //当下载线程数大于0时，一直等待直至线程全部完成。
                        System.Threading.Thread.Sleep(1000);
                        // AddThread runs inside each new thread, so the counter can lag behind
                        // Start. The one-second pause gives the last threads time to register
                        // before this loop reads ThreadCount. The loop then ends when all threads
                        // have finished, on a download error, or on Stop.
                        while (ThreadCount > 0 && !_uccorError && _inExc)
                        {
                            FireProgress();
                            System.Threading.Thread.Sleep(500);
                        }
                        #endregion
                    }
                    #endregion

                    int index = 0;
                    // One row per product, in the order the DAO returned them. A conversion
                    // exception is logged and that product is skipped, so it counts as a failure
                    // in the final report.
                    for (int i = 0; i < plist.Count; i++)
                    {
                        ProductItem dr = plist[i];
                        // Stop or a download error ends the loop early. The rows collected so far
                        // are still written to the file below.
                        if (!InExc || _uccorError)
                        {
                            break;
                        }
                        try
                        {
                            index++;
                            dr.IsExportWirelessDesc = exportInfo.isExportWireless;
                            // The parse service is chosen by InitalParseInterface and is created
                            // again when the target system needs a different parser type.
                            dicList.Add(_exportParseService.ConvertProductToDic(dr, photoPath));
                            // The count rises only after the row was added, so the failure count
                            // later sent is allCount minus the rows that converted.
                            successCount++;
                            //触发导出进度改变
                            viewEntity = new ProgressBarViewEntity();
                            viewEntity.TaskInfo = "正在导出数据包，请稍候...";
                            viewEntity.MaxValue = plist.Count;
                            viewEntity.CurValue = index;

                            int syNum = viewEntity.MaxValue - viewEntity.CurValue;
                            viewEntity.ProgressInfo = string.Format("共{0}条商品，已导出{1}条，剩余{2}条", viewEntity.MaxValue, viewEntity.CurValue, syNum);
                            FireProgressChangedThreadSafe(viewEntity);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex);
                        }
                    }


                    // Ixvonex rows are written without quoting. All other systems go through
                    // WriteDicToFile, which quotes cells.
                    if (sysEnum == SysEnum.Ixvonex)
                    {
                        WriteIxvonexDicToFile(sysEnum, fileName, dicList);
                    }
                    else
                    {
                        WriteDicToFile(sysEnum, fileName, dicList);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }

                // The completion event is raised only if nothing cleared _inExc first. Clearing
                // the flag here keeps a later check from raising it a second time.
                if (_inExc)
                {
                    _inExc = false;
                    FireImportCompletedThreadSafe(successCount, allCount - successCount);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);

                if (_inExc)
                {
                    _inExc = false;
                    FireImportCompletedThreadSafe(successCount, allCount - successCount);
                }
            }
            finally
            {
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort(); //用于关闭线程，保证关闭进度条时导出线程退出。
                }
            }
        }

        /// <summary>
        /// 初始化导出页面解析类
        /// </summary>
        /// <param name="sysEnum"></param>
        /// <param name="isTaobao5"></param>
        private void InitalParseInterface(SysEnum sysEnum, bool isTaobao5)
        {
            // Keeps the current parser when it is already of the exact type needed and otherwise
            // creates a new one with the shared DAO. For example, a Taobao 4 export after a Taobao
            // 5 export replaces ExportParseTaobao5Service with ExportParseTaobaoService.
            if (sysEnum == SysEnum.Paipai)
            {
                if (_exportParseService == null || _exportParseService.GetType() != typeof(ExportParsePaipaiService))
                    _exportParseService = new ExportParsePaipaiService(_exportPackageDao);
            }
            else if (sysEnum == SysEnum.Taobao)
            {
                if (isTaobao5)
                {
                    if (_exportParseService == null || _exportParseService.GetType() != typeof(ExportParseTaobao5Service))
                        _exportParseService = new ExportParseTaobao5Service(_exportPackageDao);
                }
                else
                {
                    if (_exportParseService == null || _exportParseService.GetType() != typeof(ExportParseTaobaoService))
                        _exportParseService = new ExportParseTaobaoService(_exportPackageDao);
                }
            }
            else if (sysEnum == SysEnum.Ixvonex)
            {
                if (_exportParseService == null || _exportParseService.GetType() != typeof(ExportParseIxvonexService))
                    _exportParseService = new ExportParseIxvonexService(_exportPackageDao);
            }
        }

        /// <summary>
        /// 获得导出文件header头
        /// </summary>
        /// <param name="sysEnum">系统枚举</param>
        /// <returns>获得header头</returns>
        private string[] GetHeaderRow(SysEnum sysEnum, bool isTaobao5, bool isExportWireless)
        {
            // Returns the Chinese column titles for the target format: 41 for Paipai, 53 for
            // Taobao 5, 50 for Taobao 4 and 23 for Ixvonex. The Taobao 5 and Ixvonex counts match
            // the English name rows that ExportData builds. The isExportWireless argument does not
            // change the result.
            if (sysEnum == SysEnum.Paipai)
            {
                string[] sEnum = new string[41] 
                {"id","商品名称","出售方式","商品类目","店铺类目","商品数量"
                ,"商品重量","有效期","定时上架","新旧程度","价格","加价幅度"
                ,"省","市","运费承担","平邮","快递","EMS","购买限制","付款方式"
                ,"有发票","有保修","支持财付通","自动重发","错误原因","图片"
                ,"图片2","图片3","图片4","图片5","商品详情","上架选项",
                "皮肤风格","属性","诚保","假一陪三","橱窗","库存属性","产品ID",
                "商家编码","版本"}; //导出csv文件列名
                return sEnum;
            }
            else
            {
                if (sysEnum == SysEnum.Taobao)
                {
                    if (isTaobao5)
                    {
                        string[] sEnum = new string[53]{ "宝贝名称","宝贝类目","店铺类目","新旧程度","省","城市","出售方式","宝贝价格","加价幅度","宝贝数量","有效期","运费承担"
                            ,"平邮","EMS","快递","发票"
                            ,"保修","放入仓库","橱窗推荐","开始时间"
                            ,"宝贝描述","宝贝属性"
                            ,"邮费模版ID","会员打折"
                            ,"修改时间","上传状态"
                            ,"图片状态","返点比例","新图片","视频","销售属性组合"
                            ,"用户输入ID串","用户输入名-值对",
                            "商家编码","销售属性别名","代充类型","数字ID","本地ID",
                            "宝贝分类", "账户名称", "宝贝状态", "闪电发货", "新品", "食品专项", "库存计数", "物流体积","物流重量","采购地","库存类型", "国家地区", "无线详情", "商品条形码", "宝贝卖点" }; //导出csv文件列名

                        return sEnum;
                    }
                    else
                    {
                        string[] sEnum = new string[50]{ "宝贝名称","宝贝类目","店铺类目","新旧程度","省","城市","出售方式","宝贝价格","加价幅度","宝贝数量","有效期","运费承担"
                            ,"平邮","EMS","快递","付款方式","支付宝","发票","保修","自动重发","放入仓库","橱窗推荐","开始时间"
                            ,"心情故事","宝贝描述","宝贝图片","宝贝属性","团购价","最小团购件数","邮费模版ID","会员打折"
                            ,"修改时间","上传状态","图片状态","返点比例","新图片","视频","销售属性组合"
                            ,"用户输入ID串","用户输入名-值对","商家编码","销售属性别名","代充类型","宝贝编号","数字ID","采购地","库存类型", "国家地区", "商品条形码", "宝贝卖点" }; //导出csv文件列名
                        return sEnum;
                    }
                }
                else
                {
                    if (sysEnum == SysEnum.Ixvonex)
                    {
                        string[] sEnum = new string[23]{ "产品ID","标题","类目","产品图片","发货地址","运费设置","有效期","产品详情","产品详情（sub）","产品属性","SKU属性","单位重量","供货总量","可售数量","价格区间","单价",
                            "是否支持网上交易","是否支持混批","是否SKU信息","是否规格报价","是否加工定制","是否价格授权","是否图片授权"};

                        return sEnum;
                    }
                    // SysEnum.none and any other value get no header row.
                    return null;
                }
            }
        }

        /// <summary>
        /// 把阿里巴巴导出数据写入到文件中
        /// </summary>
        /// <param name="sysEnum"></param>
        /// <param name="fileName"></param>
        /// <param name="dicList"></param>
        private void WriteIxvonexDicToFile(SysEnum sysEnum, string fileName, List<string[]> dicList)
        {
            int intSysEnum = DataConvert.ToInt(sysEnum);

            // Rows are joined with tabs and written as UTF-16 ("Unicode") even though the
            // extension is .csv. Ixvonex cells are written as they are, with no quoting.
            StreamWriter sw = new StreamWriter(fileName, false, System.Text.Encoding.Unicode);

            int index = 0;

            // string.Join writes null elements as empty strings. For example, the Ixvonex leading
            // row has only its first of 23 cells filled, so its line is that text followed by 22
            // tabs.
            foreach (string[] row in dicList)
            {
                string stringRow = string.Empty;

                stringRow = string.Join("\t", row);

                sw.WriteLine(stringRow);

                index++;
            }
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// 把导出数据写入到文件中
        /// </summary>
        /// <param name="sysEnum"></param>
        /// <param name="fileName"></param>
        /// <param name="dicList"></param>
        private void WriteDicToFile(SysEnum sysEnum, string fileName, List<string[]> dicList)
        {
            int intSysEnum = DataConvert.ToInt(sysEnum);

            // Written as UTF-16 with tab-separated cells, like the Ixvonex writer, but cells are
            // quoted first. The quoting changes the string arrays inside dicList in place.
            StreamWriter sw = new StreamWriter(fileName, false, System.Text.Encoding.Unicode);

            int index = 0;

            foreach (string[] row in dicList)
            {
                for (int i = 0; i < row.Length; i++)
                {
                    // The first row (index 0) and the first column are never quoted. When the
                    // enum's integer value is 1, no cell is quoted at all, and in every other case
                    // column index 2 is also left as it is.
                    if (index != 0 && i != 0)
                    {
                        if (intSysEnum != 1 && i != 2)
                        {
                            row[i] = ConvertCell(row[i]);
                        }
                    }
                }

                string stringRow = string.Empty;

                stringRow = string.Join("\t", row);

                sw.WriteLine(stringRow);

                index++;
            }
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// 转化单元格格式
        /// </summary>
        /// <param name="cellContent"></param>
        /// <returns></returns>
        protected string ConvertCell(string cellContent)
        {
            // Trims the cell, doubles each double quote and wraps the result in quotes. For
            // example, ` a"b ` becomes `"a""b"`, and a cell of only spaces becomes `""`. Null or
            // empty cells become an empty string, with no quotes.
            if (!string.IsNullOrEmpty(cellContent))
            {
                cellContent = cellContent.Trim();
                cellContent = cellContent.Replace("\"", "\"\"");
                cellContent = "\"" + cellContent + "\"";
                return cellContent;
            }
            return string.Empty;
        }

        /// <summary>
        /// 更新商品描述图片地址后的商品描述html
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="content"></param>
        private void UpdateContentFact(int itemId, string content)
        {
            // Saves the rewritten description through the DAO. UpdateContentThreadSafe calls it on
            // InvokeLabel's thread when the call comes from another thread.
            _exportPackageDao.UpdateItemContent(itemId, content);
        }

        private void UpdateContentThreadSafe(int itemId, string content)
        {
            // Download threads call this, so the DAO write is passed to InvokeLabel.Invoke
            // whenever InvokeLabel reports a cross-thread call, and runs directly otherwise.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                UpdateContentFactDel ufDel = new UpdateContentFactDel(UpdateContentFact);
                ToolServer.InvokeLabel.Invoke(ufDel, new object[] { itemId, content });
            }
            else
            {
                UpdateContentFact(itemId, content);
            }
        }

        #endregion

        #region IExportPackageService 接口事件成员及相关方法

        /// <summary>
        /// 进度条改变处理函数。
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// 导出数据包执行结束处理函数。
        /// </summary>
        public event ExportCompletedEventHandler ExportCompleted;

        /// <summary>
        /// 触发导出数据包执行结束事件。
        /// </summary>
        /// <param name="successCount">成功项数</param>
        /// <param name="failureCount">失败项数</param>
        private void FireImportCompleted(int successCount, int failureCount)
        {
            // Handlers receive the success and failure counts. With no handler attached the call
            // does nothing.
            if (ExportCompleted != null)
            {
                ExportCompleted(successCount, failureCount);
            }
        }

        /// <summary>
        /// 多线程安全的触发错误消息事件。
        /// </summary>
        /// <param name="successCount">成功项数</param>
        /// <param name="failureCount">失败项数</param>
        private void FireImportCompletedThreadSafe(int successCount, int failureCount)
        {
            // Called from the export thread, so the event is raised through InvokeLabel.Invoke and
            // handlers run on InvokeLabel's thread, not the export thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireImportCompletedDel fiDel = new FireImportCompletedDel(FireImportCompleted);
                ToolServer.InvokeLabel.Invoke(fiDel, new object[] { successCount, failureCount });
            }
            else
            {
                FireImportCompleted(successCount, failureCount);
            }
        }

        /// <summary>
        /// 触发进度条改变消息。
        /// </summary>
        /// <param name="viewEntity"></param>
        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // Handlers get the view entity as built, with counts already clamped by the caller
            // where FireProgress is used.
            if (ProgressChanged != null)
            {
                ProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// 过线程安全的触发状态消息事件。
        /// </summary>
        /// <param name="viewEntity"></param>
        private void FireProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            // Used by both the download progress and the row progress, so every ProgressChanged
            // handler is invoked through InvokeLabel when the call comes from a worker thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel fmDel = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(fmDel, new object[] { viewEntity });
            }
            else
            {
                FireProgressChanged(viewEntity);
            }
        }

        #endregion
    }
}
