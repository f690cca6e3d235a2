/*
 * Runs batches of upload task detail rows through per-type upload services on up to three
 * background threads, and reports progress and completion through events. Each start method resets
 * the counters, loads the rows to process from the DAO, raises MovePhotoBeforeUpload for items
 * whose service asks for it, then deals the rows across worker threads that run Upload. The
 * workers share _successCount, _failCount, _uploadCount and the _inExc flag. Stop clears the flag
 * so workers quit before their next row, and whichever worker finishes last raises UploadEnded
 * under _endLock. Services are resolved by type name and cached per instance, and a failed row
 * that already has an online key triggers a follow-up call through another service.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using System.Threading;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity.Export;
using Renrafen.Tool.ComModule.BaseItem.IService;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.ItemCheck.IService;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /**
     * @class 
     * @Description 上传服务实现类
     **/
    class UploadService : CommonBaseService, IUploadService
    {


        /// <summary>
        /// Creates the service cache before anything can look up a service, and hands the DAO to
        /// the base class through RegisterDao.
        /// </summary>
        public UploadService(IUploadDao uploadDao)
        {
            _dicUploadBaseService = new Dictionary<string, IUploadBaseService>();
            _uploadDao = uploadDao;
            RegisterDao(_uploadDao);
        }

        #region 变量

        /**
         * @var int
         * @Description 上传成功数量
         **/
        private int _successCount = 0;

        /**
         * @var int
         * @Description 上传失败数量
         **/
        private int _failCount = 0;

        /**
         * @var int
         * @Description 上传总数量
         **/
        private int _uploadCount = 0;

        /**
         * @var bool
         * @Description 上传是否已经结束
         **/
        private bool _inExc = false;

        /**
         * @var IUploadDao
         * @Description 上传模块数据访问类
         **/
        private IUploadDao _uploadDao = null;

        /// <summary>
        /// 各种类型上传的对象集合
        /// </summary>
        private Dictionary<string, IUploadBaseService> _dicUploadBaseService = null;

        /// <summary>
        /// 上传任务Id
        /// </summary>
        private int _taskId = 0;

        /// <summary>
        /// 上传结束判断锁
        /// </summary>
        private readonly object _endLock = new object();
        #endregion

        /// <summary>
        /// 进度变化
        /// </summary>
        public event UploadProgressChanged ProgressChanged;

        /**
         * @var 
         * @Description 上传结束时触发
         **/
        public event UploadEnded UploadEnded;

        /// <summary>
        /// Receives a shop id to item id map. It is raised on the thread that called the start
        /// method, and its handlers return before any worker thread is started.
        /// </summary>
        public event MovePhotoBeforeUploadHandler MovePhotoBeforeUpload;

        /// <summary>
        /// 终止上传线
        /// </summary>
        public void Stop()
        {
            // Workers test the flag only before each row, so the row in progress still finishes
            // and is saved. The end check in Upload requires the flag, so after Stop the workers
            // do not raise UploadEnded.
            _inExc = false;
        }

        /// <summary>
        /// 判断上传是否已经结束
        /// </summary>
        public bool InExc
        {
            // Start methods never set this to true themselves; it becomes true only once a worker
            // thread enters Upload, so it can still read false just after a start method returns.
            get { return _inExc; }
        }

        #region 解决上传商品发生搬家的问题
        /// <summary>
        /// 获取需要发生搬家的商品
        /// </summary>
        /// <param name="detailList"></param>
        /// <returns></returns>
        private Dictionary<int, IList<int>> GetItemIdListWhichNeedMovePhoto(IList<Sp_uploadTaskDetail> detailList)
        {
            // Groups item ids by shop id for rows whose service reports IfNeedAlertMovePhoto,
            // keeping each shop's ids distinct in first-seen order. For example, rows (shop 5,
            // item 10), (shop 5, item 10) and (shop 7, item 3), all flagged, give {5:[10], 7:[3]}.
            // Null or empty input gives an empty dictionary.
            Dictionary<int, IList<int>> dic = new Dictionary<int, IList<int>>();
            if (detailList != null && detailList.Count > 0)
            {
                int shopId = 0;

                IUploadBaseService uploadService = null;
                IList<int> itemIdList = null;
                //循环明细，根据上传的类别获取对应的上传服务类，判断是否需要发送搬家。
                foreach (Sp_uploadTaskDetail detail in detailList)
                {
                    shopId = detail.Shopid;
                    // When the lookup returns null the row is skipped and adds nothing to the map.
                    uploadService = GetUploadService(detail.Uploadtype);

                    //获取某一个商铺下需要发生搬家的商品
                    if (uploadService != null && uploadService.IfNeedAlertMovePhoto())
                    {
                        // A shop already in the map gets the item appended only if it is not
                        // listed yet; a new shop gets a fresh one-element list.
                        if (dic.ContainsKey(shopId))
                        {
                            itemIdList = dic[shopId];
                            if (!itemIdList.Contains(detail.Itemid))
                            {
                                itemIdList.Add(detail.Itemid);
                            }
                        }
                        else
                        {
                            itemIdList = new List<int>();
                            itemIdList.Add(detail.Itemid);
                            dic[shopId] = itemIdList;
                        }
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// 处理发生搬家
        /// </summary>
        /// <param name="detailList"></param>
        private void OperateMovePhotoBeforeUpload(IList<Sp_uploadTaskDetail> detailList)
        {
            //获取需要搬家的商品
            Dictionary<int, IList<int>> dic = GetItemIdListWhichNeedMovePhoto(detailList);
            //如果有数据，则需要发生搬家。
            if (dic != null && dic.Count > 0)
            {
                // Totals the item ids across all shops, so the handler is raised only when at
                // least one item was collected.
                int count = 0;
                foreach (KeyValuePair<int, IList<int>> kvp in dic)
                {
                    count += kvp.Value.Count;
                }
                if (count > 0)
                {
                    // The handler runs synchronously, so whatever it does to photos is finished
                    // before UploadMultiThread starts any worker.
                    if (MovePhotoBeforeUpload != null)
                    {
                        MovePhotoBeforeUpload(dic);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 启动上传
        /// </summary>
        public void StartUploadSelectItem(IList<int> itemIds)
        {
            // Stays true when there is nothing to upload or when an exception is thrown before
            // workers are started. In both cases UploadEnded is raised below with the counters as
            // they stand; an empty selection gives UploadEnded(0, 0).
            bool directEnd = true;
            try
            {
                _successCount = 0;
                _failCount = 0;
                _uploadCount = 0;

                // Joins the ids with commas and no trailing separator, so [4, 9, 12] becomes
                // "4,9,12" and an empty list becomes an empty string.
                string ids = string.Empty;
                for (int i = 0; i < itemIds.Count; i++)
                {
                    if (i == itemIds.Count - 1)
                    {
                        ids += itemIds[i];
                    }
                    else
                    {
                        ids += itemIds[i] + ",";
                    }
                }
                //先获取未上传的
                IList<Sp_uploadTaskDetail> uploadDetailList = _uploadDao.GetSelectUploadTaskDetails(ids);

                // A null result from the DAO is treated as an empty list, so it leads to the
                // direct end below.
                if (uploadDetailList == null)
                {
                    uploadDetailList = new List<Sp_uploadTaskDetail>();
                }

                // For a selection, the total counts the detail rows returned, so success plus
                // fail reaches it once every returned row has been handled.
                _uploadCount = uploadDetailList.Count;

                if (uploadDetailList.Count > 0)
                {
                    directEnd = false;

                    //发生搬家
                    OperateMovePhotoBeforeUpload(uploadDetailList);
                    UploadMultiThread(uploadDetailList);
                }
            }
            catch (Exception e)
            {
                try
                {
                    // Logging sits in its own try so that a logging failure cannot stop the end
                    // event from being raised below.
                    Log.WriteLog("启动上传时出现异常", e);
                }
                catch { }
            }

            if (directEnd)
            {
                FireUploadEndedThreadSafe(_successCount, _failCount);
                _inExc = false;
            }
        }
        /// <summary>
        /// 启动上传
        /// </summary>
        /// <param name="taskId">上传任务Id</param>
        public void StartUpload(int taskId)
        {
            // Stored for Upload, which reloads this task's waiting rows when it is given something
            // other than a list.
            _taskId = taskId;
            bool directEnd = true;
            try
            {
                _successCount = 0;
                _failCount = 0;
                _uploadCount = 0;

                // Rows that already succeeded or failed in earlier runs are loaded only to seed
                // the counters.
                IList<Sp_uploadTaskDetail> failList = _uploadDao.GetAllUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum.UploadFail, string.Empty, taskId);
                if (failList == null)
                {
                    failList = new List<Sp_uploadTaskDetail>();
                }

                IList<Sp_uploadTaskDetail> successList = _uploadDao.GetAllUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess, string.Empty, taskId);
                if (successList == null)
                {
                    successList = new List<Sp_uploadTaskDetail>();
                }
                IList<Sp_uploadTaskDetail> waitUploadList = _uploadDao.GetAllUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum.WaitUpload, string.Empty, taskId);
                if (waitUploadList == null)
                {
                    waitUploadList = new List<Sp_uploadTaskDetail>();
                }
                // Progress for a resumed task includes earlier results. For example, 3 succeeded,
                // 2 failed and 5 waiting give a total of 10; progress starts at 5 handled, and the
                // end check fires once the counters reach 10.
                _successCount = successList.Count;
                _failCount = failList.Count;
                _uploadCount = _successCount + _failCount + waitUploadList.Count;


                //先获取未上传的
                IList<Sp_uploadTaskDetail> uploadDetailList = waitUploadList;

                // With no waiting rows, UploadEnded is raised at once with the stored counts (3
                // and 2 in that example).
                if (uploadDetailList.Count > 0)
                {
                    directEnd = false;

                    //发生搬家
                    OperateMovePhotoBeforeUpload(uploadDetailList);
                    UploadMultiThread(uploadDetailList);
                }
            }
            catch (Exception e)
            {
                try
                {
                    Log.WriteLog("启动上传时出现异常", e);
                }
                catch { }
            }

            if (directEnd)
            {
                FireUploadEndedThreadSafe(_successCount, _failCount);
                _inExc = false;
            }
        }

        /// <summary>
        /// 以线程方式上传
        /// </summary>
        /// <param name="detailList"></param>
        private void UploadMultiThread(IList<Sp_uploadTaskDetail> detailList)
        {
            // Null or empty input starts no thread and raises nothing here.
            if (detailList == null || detailList.Count <= 0) { }
            else
            {
                #region 启动3条线程并发上传
                IList<Sp_uploadTaskDetail> uploadDetailList1 = new List<Sp_uploadTaskDetail>();
                IList<Sp_uploadTaskDetail> uploadDetailList2 = new List<Sp_uploadTaskDetail>();
                IList<Sp_uploadTaskDetail> uploadDetailList3 = new List<Sp_uploadTaskDetail>();
                // Deals rows round-robin by index. Seven rows give indexes 0, 3, 6 to the first
                // list, 1, 4 to the second and 2, 5 to the third. Fewer than three rows start
                // fewer threads.
                for (int i = 0; i < detailList.Count; i++)
                {
                    if (i % 3 == 0)
                    {
                        uploadDetailList1.Add(detailList[i]);
                    }
                    else if (i % 3 == 1)
                    {
                        uploadDetailList2.Add(detailList[i]);
                    }
                    else
                    {
                        uploadDetailList3.Add(detailList[i]);
                    }
                }
                Thread thread = null;
                if (uploadDetailList1.Count > 0)
                {
                    // Each worker is a background thread and so does not keep the process alive.
                    // Its apartment state is set before Start, since it cannot be changed once the
                    // thread runs. No thread reference is kept and nothing is joined, so
                    // completion is reported only through UploadEnded.
                    thread = new Thread(new ParameterizedThreadStart(Upload));
                    thread.IsBackground = true;
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start(uploadDetailList1);
                }
                if (uploadDetailList2.Count > 0)
                {
                    thread = new Thread(new ParameterizedThreadStart(Upload));
                    thread.IsBackground = true;
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start(uploadDetailList2);
                }
                if (uploadDetailList3.Count > 0)
                {
                    thread = new Thread(new ParameterizedThreadStart(Upload));
                    thread.IsBackground = true;
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start(uploadDetailList3);
                } 
                #endregion
            }
        }


        #region 按类别上传
        /// <summary>
        /// 启动上传
        /// </summary>
        /// <param name="uploadType"></param>
        public void StartUpload(int uploadType, int taskId)
        {
            // Like the other start methods, this one resets the counters, and with nothing
            // waiting it raises UploadEnded directly.
            IList<Sp_uploadTaskDetail> uploadDetailList = new List<Sp_uploadTaskDetail>();
            // Only waiting rows of the given type are loaded, and the total counts just those
            // rows, without earlier successes or failures. _taskId keeps whatever a previous call
            // set. There is no try block here, so DAO exceptions reach the caller.
            uploadDetailList = _uploadDao.GetUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum.WaitUpload, uploadType, string.Empty, taskId);
            _successCount = 0;
            _failCount = 0;
            _uploadCount = uploadDetailList == null ? 0 : uploadDetailList.Count;
            if (_uploadCount == 0)
            {
                FireUploadEndedThreadSafe(_successCount, _failCount);
                _inExc = false;
                return;
            }
            // Same order as the other start methods: photo handling first, then the worker
            // threads.
            OperateMovePhotoBeforeUpload(uploadDetailList);
            UploadMultiThread(uploadDetailList);
        }
        #endregion

        #region 获取具体的上传负责类
        /// <summary>
        /// 根据展示的名称获取上传负责类对象
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        private IUploadBaseService GetUploadService(string serviceName)
        {
            // An empty name yields null. Otherwise the first request for a name creates the
            // service through ObjectGetter, gives it this service's ToolCode and caches it. Every
            // later row of that type, on any worker thread, gets the same instance.
            if (string.IsNullOrEmpty(serviceName)) { return null; }
            if (_dicUploadBaseService.ContainsKey(serviceName))
            {
                return _dicUploadBaseService[serviceName];
            }
            else
            {
                IUploadBaseService serviceObject = ObjectGetter.GetServiceByName<IUploadBaseService>(serviceName);
                serviceObject.ToolCode = this.ToolCode;
                _dicUploadBaseService[serviceName] = serviceObject;
                return serviceObject;
            }
        }
        /// <summary>
        ///  更新上传的备注
        /// </summary>
        /// <param name="uploadTaskId"></param>
        /// <param name="uploadMsg"></param>
        public void UpdateUploadMsg(int uploadTaskId, string uploadMsg)
        {
            // Passes the message straight to the DAO for the given upload task id.
            _uploadDao.UpdateUploadTaskMsg(uploadTaskId, uploadMsg);
        }





        /// <summary>
        /// 根据枚举类型获取服务对象
        /// </summary>
        /// <param name="uplaodType"></param>
        /// <returns></returns>
        private IUploadBaseService GetUploadService(int uplaodType)
        {
            // The name of the enum value returned by GetUploadTypeEnumByType becomes the cache and
            // lookup key, so a stored int type and the matching enum value resolve to the same
            // cached service.
            UploadTypeInfo uploadTypeInfo = new UploadTypeInfo();

            string serviceName = uploadTypeInfo.GetUploadTypeEnumByType(uplaodType).ToString();
            return GetUploadService(serviceName);
        }
        /// <summary>
        /// 根据枚举类型获取服务对象
        /// </summary>
        /// <param name="executeServiceType"></param>
        /// <returns></returns>
        private IUploadBaseService GetUploadService(UploadTypeEnum executeServiceType)
        {
            // Used by the follow-up helpers, which name their service by enum value rather than by
            // a stored int type.
            string serviceName = executeServiceType.ToString();
            return GetUploadService(serviceName);
        }
        #endregion
        /// <summary>
        /// 上传模块
        /// </summary>
        private void Upload(object taskList)
        {
            // UploadMultiThread always passes a list. Any other argument makes the worker load
            // every waiting row of _taskId instead.
            IList<Sp_uploadTaskDetail> uploadList = null;
            if (taskList is IList<Sp_uploadTaskDetail>)
            {
                uploadList = taskList as IList<Sp_uploadTaskDetail>;
            }
            else
            {
                uploadList = _uploadDao.GetAllUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum.WaitUpload, string.Empty, _taskId);
            }
            try
            {
                Sp_uploadTaskDetail task = null;
                IUploadBaseService uploadService = null;
                UploadMessage resultMsg = null;
                #region 解决当上传产品小于第7天，频繁调用fenxiao.product.add.update返回的错误信息
                // Local to each worker, so when one worker gets the error string, only that
                // worker's remaining rows are marked failed without calling the service. The other
                // workers keep uploading until they receive it themselves.
                bool IsExceedLimit = false;
                #endregion
                if (taskList != null)
                {
                    // Set by each worker as it starts; Stop and the end check in the finally block
                    // both depend on it.
                    _inExc = true;

                    for (int i = 0; i < uploadList.Count; i++)
                    {
                        // Rows not reached after a stop keep their stored state and are loaded
                        // again as waiting by a later StartUpload.
                        if (!_inExc) { break; }
                        try
                        {
                            if (!IsExceedLimit)
                            {
                                task = uploadList[i];
                                uploadService = GetUploadService(task.Uploadtype);
                                // The service is chosen per row, so one worker's share can mix
                                // upload types.
                                resultMsg = uploadService.Upload(task);
                                #region 上传超限，则不再上传。
                                if (resultMsg.ErrorMessage == "QUANTITY_ITEM_CAT_TOO_LARGE")
                                {
                                    IsExceedLimit = true;
                                }
                                #endregion
                                // The returned online key is kept on the row so that a failure
                                // handled below can still call a follow-up service for the item.
                                task.OnlineKey = resultMsg.OnlineKey;
                            }
                            else
                            {
                                // This branch reuses the last result object and marks the current
                                // item as failed with the same error, without calling the service.
                                task = uploadList[i];
                                // Each row skipped this way is counted as failed below, with that
                                // error text as its fail message.
                                task.OnlineKey = resultMsg.OnlineKey;
                                resultMsg.IsOk = false;
                                resultMsg.ErrorMessage = "QUANTITY_ITEM_CAT_TOO_LARGE";
                            }

                        }
                        catch (Exception e)
                        {
                            // The exception is turned into a result message by GetUploadMessage,
                            // so the row is then counted and saved like any other result.
                            Log.WriteLog("上传数据" + task.Id + "出现异常", e);
                            //进行错误信息的过滤
                            resultMsg = GetUploadMessage(e);
                        }

                        try
                        {
                            // Interlocked is used because all three workers update the same
                            // counters.
                            if (resultMsg != null && resultMsg.IsOk)
                            {
                                //修改数据库的数据，同时主界面也要变化
                                Interlocked.Increment(ref _successCount);
                                task.Uploadstate = (int)Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess;
                                task.Uploadfailmsg = string.Empty;
                            }
                            else
                            {
                                Interlocked.Increment(ref _failCount);
                                task.Uploadstate = (int)Sp_uploadTaskDetail.UploadStateEnum.UploadFail;
                                #region 当处理出现问题时，原来的代码不会继续往下进行有点不符合逻辑
                                // The error text is stored on the row before the follow-up calls,
                                // so it is saved even if those calls throw.
                                task.Uploadfailmsg = resultMsg.ErrorMessage;
                                try
                                {

                                // A follow-up call runs only for a failed row that has an online
                                // key and one of three upload types; every other type has none.
                                // The follow-up result is not checked.
                                if (!string.IsNullOrEmpty(task.OnlineKey))
                                {
                                    if (task.Uploadtype == (int)Sp_uploadTaskDetail.UploadTypeEnum.AddUpdateProductItem)
                                    {
                                        DeletedItemForRollBack(task);
                                    }
                                    else if (task.Uploadtype == (int)Sp_uploadTaskDetail.UploadTypeEnum.DelistingItem)
                                    {
                                        DelistingItemForRollBack(task);
                                    }
                                    else if (task.Uploadtype == (int)Sp_uploadTaskDetail.UploadTypeEnum.JingdongDeleteItem)
                                    {
                                        DeleteJingdongItem(task);
                                    }
                                }
                                //上传失败时，上报失败原因
                                Sys_shop shop = ShopData.GetShopById(task.Shopid);
                                string username = string.Empty;
                                if (shop != null)
                                {
                                    username = shop.Username;
                                }
                                RenrafenData.UploadFaultReason(this.ToolCode, this.ToolCode + "上传商品失败", username,
                                    task.Shopname, this.ToolCode, this.ToolCode + "失败原因", resultMsg.ErrorMessage);
                                }
                                catch (Exception rollbackEx)
                                {
                                    Log.WriteLog("回滚或上报数据" + task.Id + "出现异常", rollbackEx);
                                }
                                #endregion
                            }

                            // Saves the row's new state, then reports the handled count with a
                            // summary of total, succeeded, failed and remaining. With a total of
                            // 10, 4 succeeded and 1 failed, the handled count is 5 and the text
                            // shows 5 remaining.
                            _uploadDao.UpdateUploadTaskDetail(task);
                            FireUploadProgressChangedThreadSafe(_successCount + _failCount, "共" + _uploadCount + "条商品，已上传成功" + _successCount + "条，失败" + _failCount + "条，剩余"
                                + (_uploadCount - _successCount - _failCount) + "条");
                        }
                        catch(Exception ex) 
                        {
                            // The counters were already incremented before the save, so a failed
                            // save still counts toward the end check.
                            Log.WriteLog("保存数据" + task.Id + "的上传结果出现异常", ex);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                Log.WriteLog("上传数据时出现异常，", e);
            }
            finally
            {
                try
                {
                    // Every worker runs this check in its finally block, so the last one to finish
                    // is the one that fires the end event. The check runs under a lock and only
                    // while _inExc is set, so the event fires at most once.
                    lock (_endLock)
                    {
                        if (_inExc && _successCount + _failCount >= _uploadCount)
                        {
                            FireUploadEndedThreadSafe(_successCount, _failCount);
                            _inExc = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLog("触发上传完成时间时出现，", e);
                }

                if (Thread.CurrentThread.ThreadState != ThreadState.Stopped)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Sends the same row to the service for the Jingdong_DeleteItem enum value; its result is
        /// ignored.
        /// </summary>
        private void DeleteJingdongItem(Sp_uploadTaskDetail taskDetail)
        {
            UploadTypeEnum type = UploadTypeEnum.Jingdong_DeleteItem;
            IUploadBaseService uploadService = GetUploadService(type);
            uploadService.Upload(taskDetail);
        }

        /// <summary>
        /// 上传失败后回滚数据，调用淘宝删除商品服务
        /// </summary>
        private void DeletedItemForRollBack(Sp_uploadTaskDetail taskDetail)
        {
            // Sends the failed row to the service for the DELETE_ITEM_TAOBAO enum value, so the
            // item created under its online key can be removed; the result is ignored.
            UploadTypeEnum type = UploadTypeEnum.DELETE_ITEM_TAOBAO;
            IUploadBaseService uploadService = GetUploadService(type);
            uploadService.Upload(taskDetail);
        }
        /// <summary>
        /// 上传失败后回滚数据，调用淘宝下架商品服务
        /// </summary>
        /// <param name="taskDetail"></param>
        private void DelistingItemForRollBack(Sp_uploadTaskDetail taskDetail)
        {
            // Sends the failed row to the service for the DELISTING_TAOBAO enum value; the result
            // is ignored.
            UploadTypeEnum type = UploadTypeEnum.DELISTING_TAOBAO;
            IUploadBaseService uploadService = GetUploadService(type);
            uploadService.Upload(taskDetail);
        }
        /// <summary>
        /// Matches FireUploadEnded's signature so the call can be passed to InvokeLabel.Invoke.
        /// </summary>
        private delegate void FireUploadEndedDelegate(int successCount, int failCount);
        /// <summary>
        /// 触发上传完成事件
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        private void FireUploadEnded(int successCount, int failCount)
        {
            if (UploadEnded != null)
            {
                UploadEnded(successCount, failCount);
            }
        }

        /// <summary>
        /// 触发上传完成时间（多线程安全）
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        private void FireUploadEndedThreadSafe(int successCount, int failCount)
        {
            // From a worker thread, the handler call is marshalled to InvokeLabel's thread, and
            // Invoke blocks the worker until the handlers return. On that thread itself the
            // handlers are called directly.
            if (InvokeLabel.InvokeRequired)
            {
                FireUploadEndedDelegate ued = new FireUploadEndedDelegate(FireUploadEnded);
                InvokeLabel.Invoke(ued, successCount, failCount);
            }
            else
            {
                FireUploadEnded(successCount, failCount);
            }
        }

        /// <summary>
        /// Matches FireProgressChanged's signature so the call can be passed to InvokeLabel.Invoke.
        /// </summary>
        private delegate void FireProgressDelegate(int uploadedCount, string uploadProgressInfo);

        /// <summary>
        /// 触发上传进度更新事件
        /// </summary>
        private void FireProgressChanged(int uploadedCount, string uploadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(uploadedCount, uploadProgressInfo);
            }
        }

        /// <summary>
        /// 触发进度变更事件（多线程安全）
        /// </summary>
        private void FireUploadProgressChangedThreadSafe(int uploadedCount, string uploadProgressInfo)
        {
            // Called once per row from the workers, so each worker waits for the progress handlers
            // on InvokeLabel's thread before it moves on to its next row.
            if (InvokeLabel.InvokeRequired)
            {
                FireProgressDelegate fpd = new FireProgressDelegate(FireProgressChanged);
                InvokeLabel.Invoke(fpd, uploadedCount, uploadProgressInfo);
            }
            else
            {
                FireProgressChanged(uploadedCount, uploadProgressInfo);
            }
        }

        #region IUploadService 成员


        /// <summary>
        /// Counts a task's detail rows in one state directly from the DAO.
        /// </summary>
        public int GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum uploadState, int taskId)
        {
            return _uploadDao.GetUploadTaskDeailsCount(uploadState, taskId);
        }

        /// <summary>
        /// 获取店铺列表集合
        /// </summary>
        /// <returns>数据集合</returns>
        public IList<Bean> GetShops()
        {
            return GetShops(null);
        }

        /// <summary>
        /// 获取店铺集合
        /// </summary>
        /// <param name="sysList"></param>
        /// <returns></returns>
        public IList<Bean> GetShops(List<int> sysList)
        {
            // The list always starts with an entry of value "0" standing for all shops, followed
            // by one entry per shop with its id as the value. A null or empty sysList loads every
            // shop; otherwise only shops of the given system ids are loaded.
            IList<Bean> shopList = new List<Bean>();
            IList<Sys_shop> ll = null;
            if (sysList == null || sysList.Count <= 0)
            {
                ll = ShopData.GetShops();
            }
            else
            {
                ll = ShopData.GetShopsBySys(sysList.ToArray());
            }
            Bean bean = new Bean();
            bean.Value = "0";
            bean.Name = "全部网店";
            shopList.Add(bean);
            for (int i = 0; i < ll.Count; i++)
            {
                bean = new Bean();
                bean.Value = ll[i].Id.ToString();
                bean.Name = ll[i].Name;
                shopList.Add(bean);
            }
            return shopList;
        }

        /// <summary>
        /// 获取上传状态
        /// </summary>
        /// <returns>数据集合</returns>
        public IList<Bean> GetUploadStates()
        {
            // Builds one entry per enum value, keyed by its int value. Values 0 to 3 are named
            // waiting, succeeded, failed and all states; any other value gets an entry with no
            // name.
            IList<Bean> list = new List<Bean>();
            Array values = Enum.GetValues(typeof(Sp_uploadTaskDetail.UploadStateEnum));
            Bean bean = null;
            foreach (Sp_uploadTaskDetail.UploadStateEnum state in values)
            {
                bean = new Bean();
                bean.Value = ((int)state).ToString();
                switch (bean.Value)
                {
                    case "0":
                        bean.Name = "等待上传";
                        break;
                    case "1":
                        bean.Name = "上传成功";
                        break;
                    case "2":
                        bean.Name = "上传失败";
                        break;
                    case "3":
                        bean.Name = "全部状态";
                        break;
                }
                list.Add(bean);
            }
            return list;
        }
        /// <summary>
        /// 获取上传结果
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="uploadState"></param>
        /// <param name="searchName"></param>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetUploadResult(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName, int taskId)
        {
            // A null result is turned into an empty list, so callers can bind it directly.
            IList<Sp_uploadTaskDetail> detail = _uploadDao.GetUploadTaskDetails(shopId, uploadState, searchName, taskId);
            if (detail == null)
            {
                detail = new List<Sp_uploadTaskDetail>();
            }
            return detail;
        }
        /// <summary>
        /// 重新上传
        /// </summary>
        public void Reupload()
        {
            // Only resets task data through the DAO; it starts no upload, so a start method must
            // be called afterwards.
            _uploadDao.RestartTask();
        }

        public Sp_item GetItem(int id)
        {
            return _uploadDao.GetItem(id);
        }

        public IList<Sp_item> GetSpItemListByIdList(string itemIds)
        {
            // Returns null both for an empty id string and when the query throws, so callers
            // cannot tell the two apart. The field list limits which item columns are loaded.
            if (string.IsNullOrEmpty(itemIds)) { return null; }
            try
            {
                string[] fieldNameList = new string[] { "name", "code", "shopId", "onlineKey", "sysId", "photo", "shopSortIds", "shopsortnames", "showurl" };
                return _uploadDao.GetSpItemListByIdList(itemIds, fieldNameList);
            }
            catch (Exception e)
            {
                Log.WriteLog("根据商品ids获取商品失败", e);
                return null;
            }
        }

        /// <summary>
        /// 解决商品管理中上传单个商品，数据乱的问题
        /// </summary>
        /// <param name="item"></param>
        public void InsertToShopItem(Sp_item item)
        {
            // Passes the item straight to the DAO.
            _uploadDao.InsertToShopItem(item);
        }

        #endregion
    }
}
