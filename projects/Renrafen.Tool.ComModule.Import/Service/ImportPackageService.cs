/*
 * Imports a product data package file into the local database on a background thread. StartImport
 * packs its arguments into an ImportFileInfo and starts ImportData. ImportData first calls
 * IsTaoBao5, which sets _fileEncoding and _isTaoBao5 as a side effect. It then picks a
 * platform-specific parse service unless one was injected, and ConvertFileToDic reads those two
 * fields to turn the file into one dictionary per row. For each row the item and description are
 * saved, then photos, categories and properties, while progress and completion events are
 * marshalled through ToolServer.InvokeLabel. The _inExc flag is shared between the worker thread
 * and Stop, which ends the row loop early and suppresses the completion event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Import.CacheEntity;
using Renrafen.Tool.ComModule.Import.IDao;
using Renrafen.Tool.ComModule.Import.IService;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Threading;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.ToolIO;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Diagnostics;
using Renrafen.Tool.ComModule.Commom;


namespace Renrafen.Tool.ComModule.Import.Service
{
    class ImportPackageService : CommonBaseService, IImportPackageService
    {
        /// <summary>
        /// 导入是否是淘宝5.0的数据包
        /// </summary>
        private bool _isTaoBao5 = false;
        /// <summary>
        /// 文本文件的编码
        /// </summary>
        private Encoding _fileEncoding = Encoding.Default;


        private IImportPackageDao _importPackageDao = null;
        private IImportParseService _importParseService = null;
        /// <summary>
        /// True when ImportData chose the current parse service itself, so the next import picks a
        /// new one for its platform and format; the property setter clears it so an injected
        /// service is reused across imports.
        /// </summary>
        private bool _parseServiceAutoCreated = false;
        #region 注册
        /// <summary>
        /// The DAO is registered with the base service, and the stopwatch is created here because
        /// the timing helpers call it without a null check.
        /// </summary>
        public ImportPackageService(IImportPackageDao importPackageDao)
        {
            _importPackageDao = importPackageDao;
            RegisterDao(_importPackageDao);
            _stopWatch = new Stopwatch();
        }
        #endregion

        #region 属性
        /// <summary>
        /// 导入处理服务
        /// </summary>
        public IImportParseService ImportParseService
        {
            get { return _importParseService; }
            // Clearing the flag makes ImportData keep this instance instead of choosing one by
            // platform.
            set { _importParseService = value; _parseServiceAutoCreated = false; }
        }
        #endregion


        #region 写入时间
        /// <summary>
        /// 写入时间
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="timeOut">超时时间</param>
        /// <param name="needStartAfterWrite">是否写入之后再次计时</param>
        private void StopAndWriteTime(string title, int timeOut, bool needStartAfterWrite)
        {
            // Passing 0 as the count makes the log line leave out the quantity.
            StopAndWriteTime(title, timeOut, needStartAfterWrite, 0);
        }
        #endregion

        #region 写入时间
        /// <summary>
        /// 写入时间
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="timeOut">超时时间</param>
        /// <param name="needStartAfterWrite">是否写入之后再次计时</param>
        private void StopAndWriteTime(string title, int timeOut, bool needStartAfterWrite, int num)
        {
            // All timing is a no-op unless _needWriteTime is true.
            if (_needWriteTime)
            {
                _stopWatch.Stop();
                TimeSpan time = _stopWatch.Elapsed;
                // timeOut is in seconds; callers pass 0, so any measurable step, for example 0.02
                // s, is logged as over the limit.
                if (time.TotalSeconds > timeOut)
                {
                    if (num > 0)
                    {
                        Renrafen.CommonUtil.Log.WriteLog(title + "超时，时间：" + time.TotalSeconds + ",数量：" + num);
                    }
                    else
                    {
                        Renrafen.CommonUtil.Log.WriteLog(title + "超时，时间：" + time.TotalSeconds);
                    }
                }
                // Restarting here lets consecutive calls time successive steps of one row; the
                // last step of a row passes false.
                if (needStartAfterWrite)
                {
                    StartWriteTime();
                }
            }
        }
        #endregion

        #region 开始写入时间
        /// <summary>
        /// 开始写入时间
        /// </summary>
        private void StartWriteTime()
        {
            if (_needWriteTime)
            {
                // Reset before Start so Elapsed covers only the next step rather than adding to
                // earlier ones.
                _stopWatch.Reset();
                _stopWatch.Start();
            }
        }
        #endregion


        #region 停止导入数据
        /// <summary>
        /// 停止导入数据
        /// </summary>
        public void Stop()
        {
            // Only the flag is cleared: the worker checks it before each row, so the current row
            // still finishes, and no ImportCompleted event is raised for a stopped import.
            _inExc = false;
        }
        #endregion

        #region 是否正在导入数据
        /// <summary>
        /// 是否正在导入数据
        /// </summary>
        public bool InExc
        {
            get
            {
                return _inExc;
            }
        }
        #endregion

        #region 数据导入
        /// <summary>
        /// Returns at once; results arrive only through ProgressChanged and ImportCompleted, and
        /// the background thread does not keep the process alive.
        /// </summary>
        public void StartImport(int taskId, SysEnum sysEnum, string sourcefileName, string sourcePhotoFolder, string tempPhotoFolder)
        {
            ImportFileInfo fileInfo = new ImportFileInfo();
            fileInfo.sysEnum = sysEnum;
            fileInfo.sourcefileName = sourcefileName;
            fileInfo.sourcePhotoFolder = sourcePhotoFolder;
            fileInfo.tempPhotoFolder = tempPhotoFolder;
            fileInfo.taskId = taskId;
            Thread th = new Thread(ImportData);
            th.IsBackground = true;
            th.Start(fileInfo);
        }
        #endregion


        /// <summary>
        /// 是否正在导入
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// 是否需要输出时间长的日志
        /// </summary>
        private bool _needWriteTime = false;

        /// <summary>
        /// 时钟
        /// </summary>
        private Stopwatch _stopWatch = null;

        #region 获得任务详细
        /// <summary>
        /// 获得任务详细
        /// </summary>
        /// <param name="taskId">任务标示</param>
        /// <returns></returns>
        public Sp_task GetTask(int taskId)
        {
            return _importPackageDao.GetTask(taskId);
        }
        #endregion

        #region 获得子任务详细
        /// <summary>
        /// 获得子任务详细
        /// </summary>
        /// <param name="taskId">子任务标示</param>
        /// <returns></returns>
        public Sp_childTask GetChildTaskByTaskId(int taskId)
        {
            return _importPackageDao.GetChildTaskByTaskId(taskId);
        }
        #endregion


        #region 数据导入
        /// <summary>
        /// 数据导入
        /// </summary>
        /// <param name="fileObj"></param>
        private void ImportData(object fileObj)
        {
            // The flag is set on the worker thread, so InExc can still read false for a moment
            // after StartImport returns.
            _inExc = true;
            int sucessedCount = 0;
            int failedCount = 0;

            try
            {
                ProgressBarViewEntity barView = new ProgressBarViewEntity();
                ImportFileInfo fileInfo = fileObj as ImportFileInfo;
                SysEnum sysEnum = fileInfo.sysEnum;
                string sourcefileName = fileInfo.sourcefileName;
                string sourcePhotoFolder = fileInfo.sourcePhotoFolder;
                // Ensures a trailing backslash so parse services can append file names, e.g.
                // "D:\pics" becomes "D:\pics\".
                sourcePhotoFolder = (sourcePhotoFolder.EndsWith("\\") ? sourcePhotoFolder : (sourcePhotoFolder + "\\"));
                string tempPhotoFolder = fileInfo.tempPhotoFolder;
                tempPhotoFolder = (tempPhotoFolder.EndsWith("\\") ? tempPhotoFolder : (tempPhotoFolder + "\\"));

                // The numeric platform value is compared below with the enum members and with the
                // literals 1, 2 and 7.
                int sysId = Renrafen.CommonUtil.DataConvert.ToInt(sysEnum);
                List<Dictionary<string, string>> listDic = null;
                // One cache shared by every row of this import and passed to each photo-saving
                // call.
                Dictionary<string, string> imgSaveNameCache = new Dictionary<string, string>();


                // Must run before ConvertFileToDic, because it sets the encoding and the two-line
                // skip flag that the reader uses.
                _isTaoBao5 = IsTaoBao5(sourcefileName);

                try
                {
                    // A parse service set through the ImportParseService property takes
                    // precedence; otherwise one is chosen by platform and format for each import.
                    if (_importParseService == null || _parseServiceAutoCreated)
                    {
                        // Reset first so a platform with no matching branch leaves the service
                        // null; each row then throws in ConvertDicToProduct, which is caught and
                        // counted as failed.
                        _importParseService = null;
                        _parseServiceAutoCreated = true;
                        if (sysId == ((int)SysEnum.Paipai))
                        {
                            _importParseService = new ImportParsePaipaiService(_importPackageDao);
                        }
                        if (sysId == ((int)SysEnum.Taobao))
                        {
                            // The Taobao parser is split by the format detected from the file's
                            // first lines.
                            if (_isTaoBao5)
                            {
                                _importParseService = new ImportParseTaobao5Service(_importPackageDao);
                            }
                            else
                            {
                                _importParseService = new ImportParseTaobaoService(_importPackageDao);
                            }
                        }
                        if (sysId == ((int)SysEnum.WholeSale1688))
                        {
                            _importParseService = new ImportParseIxvonexService(_importPackageDao);
                        }
                    }
                    listDic = new List<Dictionary<string, string>>();
                    string fileName = sourcefileName;
                    // If reading the file throws, the outer catch logs it and completion still
                    // fires with both counts at zero.
                    listDic = ConvertFileToDic(fileName);
                    foreach (Dictionary<string, string> dic in listDic)
                    {
                        // Checked before each row, so Stop takes effect between rows, not inside
                        // one.
                        if (!_inExc)
                            break;
                        #region 导入条记录
                        try
                        {
                            StartWriteTime();
                            ProductItem product = _importParseService.ConvertDicToProduct(sysEnum, dic, sourcePhotoFolder);
                            StopAndWriteTime("1)把字典中的键值转换为中间格式", 0, true);
                            int productId = 0;
                            Sys_sysSort sysSysSort = null;
                            // The category column name differs for sysId 1, 2 and 7; a missing
                            // column gives empty keys, and any other sysId leaves sysSysSort null.
                            if (sysId == 1)
                            {
                                string sysSortKeys = dic.ContainsKey("宝贝类目") ? dic["宝贝类目"] : string.Empty;
                                sysSysSort = ToolBox.Tool.ToolServer.ProductData.GetSortBySysIdAndKeys(1, sysSortKeys);
                            }
                            else if (sysId == 2)
                            {
                                string sysSortKeys = dic.ContainsKey("商品类目") ? dic["商品类目"] : string.Empty;
                                sysSysSort = ToolBox.Tool.ToolServer.ProductData.GetSortBySysIdAndKeys(2, sysSortKeys);
                            }
                            else if (sysId == 7)
                            {
                                string sysSortKeys = dic.ContainsKey("类目") ? dic["类目"] : string.Empty;
                                sysSysSort = ToolBox.Tool.ToolServer.ProductData.GetSortBySysIdAndKeys(7, sysSortKeys);
                            }
                            // False when either insert reports nothing; the row counts as failed
                            // and its photo, category and property steps are skipped.
                            bool success = AddProductAndDesc(fileInfo.taskId, product, out productId, sysSysSort);
                            if (!success)
                            {
                                failedCount++;
                                continue;
                            }
                            // The new item ID is written into the row dictionary so later parse
                            // calls that receive only the dictionary can link their records to it.
                            if (dic.ContainsKey("id"))
                            {
                                dic["id"] = productId.ToString();
                            }
                            else
                            {
                                dic.Add("id", productId.ToString());
                            }
                            product.Id = productId;
                            // For sysId 7 an extra record is built from the row and linked to the
                            // item through Itemid.
                            if (sysId == 7)
                            {
                                Sp_ixvonexItem aliItem = _importParseService.ConvertDicToAliItem(dic);
                                aliItem.Itemid = productId;
                                _importPackageDao.AddAliItem(aliItem);
                            }
                            // In the photo step below, NewConvertAndSavePhoto is used only when
                            // sysId is 1 and the row has both custom property columns; every other
                            // row goes through ConvertAndSavePhoto.
                            StopAndWriteTime("(2)保存商品信息，并获取保存后该记录的ID信息", 0, true);
                            //把图片从源目录复制至临时目录，并保存
                            if (dic.ContainsKey("自定义属性值") && dic.ContainsKey("属性值备注") && sysId == 1)
                            {
                                //新图片
                                _importParseService.NewConvertAndSavePhoto(dic, productId, sourcePhotoFolder, tempPhotoFolder, imgSaveNameCache);
                            }
                            else
                            {
                                //老图片
                                _importParseService.ConvertAndSavePhoto(dic, productId, sourcePhotoFolder, tempPhotoFolder, imgSaveNameCache);
                            }
                            StopAndWriteTime("保存图片信息", 0, true);
                            _importParseService.ConvertAndSaveSort(productId, dic, sysEnum);
                            StopAndWriteTime("(3)转化该商品类目并保存", 0, true);
                            _importParseService.ConvertAndSaveProperty(sysEnum, dic, productId, sourcePhotoFolder);
                            // False because this is the last timed step of the row.
                            StopAndWriteTime("(4)转化该商品类目的属性并保存", 0, false);
                            // Counted only after every step succeeds; an exception in photos,
                            // categories or properties sends the row to the catch as failed even
                            // though its item row is already saved.
                            sucessedCount++;
                            barView.TaskInfo = "正在导入数据包，请稍候";
                            // Progress is raised only after a successful row, so failed rows show
                            // up at the next success, e.g. 10 rows with 2 failures then a success
                            // give CurValue 3 and 7 remaining.
                            barView.MaxValue = listDic.Count;
                            barView.CurValue = failedCount + sucessedCount;
                            int failed = barView.MaxValue - barView.CurValue;
                            barView.ProgressInfo = String.Format("共{0}条商品，已导入{1}条，剩余{2}条", barView.MaxValue, barView.CurValue, failed);

                            // When marshalled, Invoke is synchronous, so the worker waits until
                            // the UI handlers return.
                            FireProgressChangedThreadSafe(barView);

                        }
                        catch (Exception ex)
                        {
                            failedCount++;
                            Renrafen.CommonUtil.Log.WriteLog(ex);
                        }

                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog(ex);
                }

                // The flag is cleared before the event so handlers see InExc as false; a stopped
                // import skips this.
                if (_inExc)
                {
                    _inExc = false;
                    FireImportCompletedThreadSafe(sucessedCount, failedCount);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
                // An exception outside the per-row handling still reports the counts reached so
                // far, unless Stop was called.
                if (_inExc)
                {
                    _inExc = false;
                    FireImportCompletedThreadSafe(sucessedCount, failedCount);
                }
            }
            finally
            {
                // When this runs off InvokeLabel's thread, the worker thread is aborted here, so a
                // ThreadAbortException leaves this method after the finally block.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }
        #endregion
        #region 校验是否是淘宝5.0的文件
        /// <summary>
        /// 校验是否是淘宝5.0的文件
        /// </summary>
        /// <param name="fileName">文件</param>
        /// <returns>是true,否false</returns>
        private bool IsTaoBao5(string fileName)
        {
            // Side effect: the detected encoding is kept in _fileEncoding for ConvertFileToDic.
            _fileEncoding = GetFileEncoding(fileName);
            StreamReader streamReader = null;
            StreamReader streamReader2 = null;
            try
            {
                streamReader = new StreamReader(fileName, _fileEncoding);
                // A second reader lets the other format check start again from the first line.
                streamReader2 = new StreamReader(fileName, _fileEncoding);
                //TAO
                string lineMsg = streamReader.ReadLine();
                if (string.IsNullOrEmpty(lineMsg))
                    return false;
                string[] arrayTmp = lineMsg.Split(new char[] { '|', '\t', ',' });
                // First format: a first line that does not split, or contains "version 1.00", then
                // a skipped second line and a third line with "宝贝" in one of its first three
                // fields.
                if (arrayTmp == null || arrayTmp.Length == 1 || arrayTmp[0].IndexOf("version 1.00") != -1)
                {
                    lineMsg = streamReader.ReadLine();//属性行
                    lineMsg = streamReader.ReadLine();
                    arrayTmp = lineMsg.Split(new char[] { '|', '\t', ',' });
                    if (arrayTmp == null)
                        return false;
                    if (arrayTmp[0].IndexOf("宝贝") != -1 || arrayTmp[1].IndexOf("宝贝") != -1 || arrayTmp[2].IndexOf("宝贝") != -1)
                    {
                        return true;
                    }
                }
                //ALI
                lineMsg = streamReader2.ReadLine();
                arrayTmp = lineMsg.Split(new char[] { '|', '\t', ',' });
                if (arrayTmp[0].IndexOf("appname") != -1 || arrayTmp[0].IndexOf("loginid") != -1)
                {
                    lineMsg = streamReader2.ReadLine();//标题行
                    lineMsg = streamReader2.ReadLine();
                    arrayTmp = lineMsg.Split(new char[] { '|', '\t', ',' });
                    if (arrayTmp == null)
                        return false;
                    if (arrayTmp[0].IndexOf("产品") != -1 || arrayTmp[1].IndexOf("产品") != -1 || arrayTmp[2].IndexOf("产品") != -1)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Missing lines or a third line with fewer than three fields throw here, so the
                // result is false.
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                    streamReader.Dispose();
                }
                if (streamReader2 != null)
                {
                    streamReader2.Close();
                    streamReader2.Dispose();
                }
            }
            return false;
        }
        #endregion
        #region 获取文件的编码
        /// <summary>
        /// 获取文件的编码
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private Encoding GetFileEncoding(string fileName)
        {
            // Detection goes through TxtFileEncoding and is resolved again by BodyName; an empty
            // file name or an empty name falls back to Encoding.Default.
            Encoding encoding;
            string bitName = string.Empty;

            if (!string.IsNullOrEmpty(fileName))
            {
                TxtFileEncoding fileCoding = new TxtFileEncoding();
                Encoding encode = fileCoding.GetEncoding(fileName);
                bitName = encode.BodyName.ToString();
            }

            if (!string.IsNullOrEmpty(bitName))
            {
                encoding = Encoding.GetEncoding(bitName);
            }
            else
            {
                encoding = Encoding.Default;
            }
            return encoding;
        }
        #endregion


        #region 保存某条商品数据
        /// <summary>
        /// Maps the parsed product onto an item row, with null numeric values saved as 0, then
        /// inserts the item and its description; productId holds the new ID when the insert returns
        /// one.
        /// </summary>
        private bool AddProductAndDesc(int taskId, ProductItem product, out int productId, Sys_sysSort sysSysSort)
        {
            Sp_item spItem = new Sp_item();
            spItem.Name = product.Name;
            spItem.Taskid = taskId;
            spItem.Sysid = product.SysId;
            spItem.Oldname = product.Name;
            // Without a matched platform category the three category fields keep their defaults.
            if (sysSysSort != null)
            {
                spItem.Syssortid = sysSysSort.Id;
                spItem.Syssortkeys = sysSysSort.Keys;
                spItem.Syssortname = sysSysSort.Name;
            }
            spItem.Shopid = product.ShopId;
            spItem.Neworold = product.NewOrOld;
            spItem.Province = product.Province;
            spItem.Provincename = product.ProvinceName;
            spItem.City = product.City;
            spItem.Cityname = product.City;
            spItem.Photo = product.Photo;
            spItem.Selltype = product.SellType;
            spItem.Selltypename = product.SellTypeName;
            spItem.Price = product.Price.HasValue ? product.Price.Value : 0;
            spItem.Pricerise = product.PriceRise.HasValue ? product.PriceRise.Value : 0;
            spItem.Nums = product.Nums.HasValue ? product.Nums.Value : 0;
            spItem.Limitnums = product.LimitNums.HasValue ? product.LimitNums.Value : 0;
            spItem.Validdate = product.validDate;
            spItem.Shipway = product.ShipWay;
            spItem.Shipwayname = product.ShipWayName;
            spItem.Useshiptpl = product.UseShipTpl;
            spItem.Shiptplid = product.ShipTplId.HasValue ? product.ShipTplId.Value : 0;
            spItem.Shipslow = product.ShipSlow.HasValue ? product.ShipSlow.Value : 0;
            spItem.Shipfast = product.ShipFast.HasValue ? product.ShipFast.Value : 0;
            spItem.Shipems = product.ShipEMS.HasValue ? product.ShipEMS.Value : 0;
            spItem.Onsell = product.OnSell;
            spItem.Onselldate = product.OnSellDate.HasValue ? product.OnSellDate.Value : Renrafen.CommonUtil.DataConvert.ToDateTime(null);
            spItem.Onsellhour = product.OnSellHour;
            spItem.Onsellmin = product.OnSellMin;
            spItem.Paytype = product.PayType;
            spItem.Isrmd = product.IsRmd;
            spItem.Isreturn = product.IsReturn;
            spItem.Isticket = product.IsTicket;
            spItem.Discount = product.Discount;
            spItem.Ticketname = product.TicketName;
            spItem.Isrepair = product.IsRepair;
            spItem.Repairname = product.RepairName;
            spItem.Isautopub = product.IsAutoPub;
            spItem.Sszgusername = product.RenrafenUserName;
            spItem.Kcitemid = product.KcItemId;
            spItem.Code = product.Code;
            spItem.Kcitemname = product.KcItemName;
            spItem.Onlinekey = product.OnlineKey;
            spItem.Photomodified = product.PhotoModified;
            spItem.Detailurl = product.DetailUrl;
            spItem.Showurl = product.ShowUrl;
            spItem.Shopsortids = product.ShopSortIds;
            spItem.Shopsortnames = product.ShopSortNames;
            spItem.Operatetypes = product.OperateTypes;
            spItem.Crtdate = DateTime.Now;
            spItem.Synchstate = product.SynchState;
            spItem.Weight = DataConvert.ToDecimal(product.ItemWeight);
            spItem.Size = product.ItemSize;
            spItem.Substock = DataConvert.ToInt(product.SubStock);
            spItem.Del = 0;
            spItem.Barcode = product.BarCode;
            spItem.SellPoint = product.SellPoint;

            _importPackageDao.AddProduct(spItem, out productId);

            // An ID of 0 is treated as a failed item insert, and no description is written.
            if (productId == 0)
            {
                return false;
            }

            Sp_itemContent spItemContent = new Sp_itemContent();
            spItemContent.Itemid = productId;
            spItemContent.Content = product.Content;
            spItemContent.Uploadfailmsg = product.UploadFailMsg;
            spItemContent.Faultreason = product.FaultReason;
            spItemContent.Modifydate = DateTime.Now;
            spItemContent.WirelessDesc = product.WirelessDesc;
            int rows = 0;
            _importPackageDao.AddProductDescription(spItemContent, out rows);
            // Zero affected rows means the description was not saved; the item row inserted above
            // stays.
            if (rows == 0)
            {
                return false;
            }



            return true;
        }
        #endregion

        #region 将文件中的内容数据转化成字典结构数据
        /// <summary>
        /// 将文件中的内容数据转化成字典结构数据
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns></returns>
        private List<Dictionary<string, string>> ConvertFileToDic(string fileName)
        {
            // Comma is tried first; the fallbacks below switch to tab and back.
            char splitChar = ',';
            CsvReader csvReader = null;
            List<Dictionary<string, string>> listDict = new List<Dictionary<string, string>>();
            System.IO.StreamReader aa = null;
            aa = new System.IO.StreamReader(fileName, _fileEncoding);
            if (_isTaoBao5)
            {
                // In the detected format the header is on the third line, matching the line
                // IsTaoBao5 inspects, so two lines are skipped.
                aa.ReadLine();
                aa.ReadLine();
            }
            using (csvReader = new CsvReader(aa, true, splitChar))
            {
                csvReader.MissingFieldAction = Renrafen.Tool.ComModule.Commom.MissingFieldAction.ReplaceByNull;
                int t = 0;
                try
                {
                    // Reading FieldCount makes the reader parse the header; an exception here
                    // leads to a retry with tab.
                    t = csvReader.FieldCount;
                }
                catch (Exception)
                {//尝试另一种切割方式
                    if (aa != null)
                    {
                        aa.Close();
                        aa.Dispose();
                        aa = null;
                    }
                    aa = new System.IO.StreamReader(fileName, _fileEncoding);
                    if (_isTaoBao5)
                    {
                        aa.ReadLine();
                        aa.ReadLine();
                    }
                    if (csvReader != null)
                    {
                        csvReader.Dispose();
                    }
                    // splitChar is always ',' here, so the ternary yields tab.
                    csvReader = new CsvReader(aa, true, (splitChar == '\t' ? ',' : '\t'));
                    t = csvReader.FieldCount;
                }
                // One field or fewer means the delimiter did not split the header: tab is tried,
                // and if it still yields one field the file is read once more with comma.
                if (csvReader.FieldCount <= 1)
                {
                    if (aa != null)
                    {
                        aa.Close();
                        aa.Dispose();
                        aa = null;
                    }
                    aa = new System.IO.StreamReader(fileName, _fileEncoding);
                    if (_isTaoBao5)
                    {
                        aa.ReadLine();
                        aa.ReadLine();
                    }
                    if (csvReader != null)
                    {
                        csvReader.Dispose();
                    }
                    csvReader = new CsvReader(aa, true, (splitChar == '\t' ? ',' : '\t'));
                    t = csvReader.FieldCount;
                    if (t <= 1)
                    {
                        if (aa != null)
                        {
                            aa.Close();
                            aa.Dispose();
                            aa = null;
                        }
                        aa = new System.IO.StreamReader(fileName, _fileEncoding);
                        if (_isTaoBao5)
                        {
                            aa.ReadLine();
                            aa.ReadLine();
                        }
                        if (csvReader != null)
                        {
                            csvReader.Dispose();
                        }
                        csvReader = new CsvReader(aa, true, ',');
                        t = csvReader.FieldCount;
                    }
                }

                // Headers become the dictionary keys of every row.
                string[] headers = csvReader.GetFieldHeaders();
                while (csvReader.ReadNextRecord())
                {
                    Dictionary<string, string> objDict = new Dictionary<string, string>();
                    try
                    {
                        for (int i = 0; i < headers.Length; i++)
                        {
                            // The indexer is used, so a repeated header name keeps the value of
                            // its last column.
                            objDict[headers[i]] = csvReader[i];
                        }
                    }
                    catch (Exception ex)
                    {
                        // A row that fails partway is still added with the fields read so far.
                        Renrafen.CommonUtil.Log.WriteLog(ex);
                        listDict.Add(objDict);
                        continue;
                    }

                    listDict.Add(objDict);
                }
            }
            // Nothing read, or a first row with a single key, means the split failed; the file is
            // re-read from its first line with comma and without the two-line skip.
            if (listDict.Count == 0 || (listDict.Count > 0 && listDict[0].Count == 1))
            {
                listDict.Clear();
                //换另一个切割方式
                if (aa != null)
                {
                    aa.Close();
                    aa.Dispose();
                    aa = null;
                }
                aa = new System.IO.StreamReader(fileName, _fileEncoding);
                if (csvReader != null)
                {
                    csvReader.Dispose();
                }
                using (csvReader = new CsvReader(aa, true, ','))
                {
                    csvReader.MissingFieldAction = Renrafen.Tool.ComModule.Commom.MissingFieldAction.ReplaceByNull;
                    int t = csvReader.FieldCount;
                    string[] headers = csvReader.GetFieldHeaders();
                    while (csvReader.ReadNextRecord())
                    {
                        Dictionary<string, string> objDict = new Dictionary<string, string>();
                        // No per-row catch here, so an error reaches ImportData's handler and ends
                        // the import.
                        for (int i = 0; i < headers.Length; i++)
                        {
                            objDict[headers[i]] = csvReader[i];
                        }
                        listDict.Add(objDict);
                    }
                }

            }
            if (csvReader != null)
            {
                csvReader.Dispose();
            }
            if (aa != null)
            {
                aa.Close();
                aa.Dispose();
                aa = null;
            }
            return listDict;
        }
        #endregion

        #region 处理完成代理
        /// <summary>
        /// 处理完成代理
        /// </summary>
        /// <param name="successCount">成功条数</param>
        /// <param name="failureCount">失败条数</param>
        private delegate void FireImportCompletedDel(int successCount, int failureCount);
        #endregion
        #region 进度条改变代理
        /// <summary>
        /// 进度条改变代理
        /// </summary>
        /// <param name="viewEntity"></param>
        private delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);
        #endregion

        #region 进度条改变事件及引发事件
        /// <summary>
        /// 进度条改变事件
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged = null;

        #region 进度条改变事件引发事件
        /// <summary>
        /// 进度条改变事件引发事件
        /// </summary>
        /// <param name="viewEntity"></param>
        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // Raised on whichever thread calls this; the thread-safe wrapper chooses it.
            if (null != this.ProgressChanged)
            {
                this.ProgressChanged(viewEntity);
            }
        }
        #endregion

        #region 进度条改变事件引发事件(线程安全)
        /// <summary>
        /// 进度条改变事件引发事件(线程安全)
        /// </summary>
        /// <param name="viewEntity">视图实体</param>
        private void FireProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            // When off InvokeLabel's thread, the call is sent to that thread with a synchronous
            // Invoke.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel fireProgressChange = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(fireProgressChange, new object[] { viewEntity });
            }
            else
            {
                FireProgressChanged(viewEntity);
            }
        }
        #endregion
        #endregion

        #region 导入完成事件及引发事件
        /// <summary>
        /// 导入完成事件
        /// </summary>
        public event ImportCompletedEventHandler ImportCompleted = null;

        #region 导入完成事件引发事件
        /// <summary>
        /// 导入完成事件引发事件
        /// </summary>
        /// <param name="successCount">成功条数</param>
        /// <param name="failureCount">失败条数</param>
        private void FireImportCompleted(int successCount, int failureCount)
        {
            if (null != ImportCompleted)
            {
                ImportCompleted(successCount, failureCount);
            }
        }
        #endregion

        #region 导入完成事件引发事件(线程安全)
        /// <summary>
        /// 导入完成事件引发事件
        /// </summary>
        /// <param name="successCount">成功条数</param>
        /// <param name="failureCount">失败条数</param>
        private void FireImportCompletedThreadSafe(int successCount, int failureCount)
        {
            // Same marshalling as for progress, so completion handlers run on InvokeLabel's
            // thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireImportCompletedDel fireImportProgress = new FireImportCompletedDel(FireImportCompleted);
                ToolServer.InvokeLabel.Invoke(fireImportProgress, new object[] { successCount, failureCount });
            }
            else
            {
                FireImportCompleted(successCount, failureCount);
            }
        }
        #endregion
        #endregion
    }
}
