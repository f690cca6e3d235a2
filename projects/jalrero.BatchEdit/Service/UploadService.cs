/*
 * Runs the upload of a task's pending item edits and reports its progress. StartUpload reads the
 * task's success, fail and waiting rows to seed the shared counters. It then raises
 * MovePhotoBeforeUpload for shops whose items need photos moved and deals the waiting rows across
 * up to three background threads. Each thread picks an upload service per row by the row's upload
 * type, saves the outcome on the row through the DAO and raises ProgressChanged. Whichever thread
 * ends after success plus fail has reached the total raises UploadEnded. Both events are
 * marshalled onto the thread that owns ToolServer.InvokeLabel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using UploadTypeEnum = jalrero.BatchEdit.DbEntity.Enum.UploadTypeEnum;
using jalrero.BatchEdit.DbEntity.Enum;
using jalrero.BatchEdit.IDao;
using jalrero.BatchEdit.IService;
using System.Threading;
using jalrero.BatchEdit.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.BatchEdit.Service
{
    public class UploadService : CommonBaseService, IUploadService
    {
        /// <summary>
        /// These signatures let FireProgressChanged and FireUploadEnded be passed to
        /// Control.Invoke, which takes a Delegate.
        /// </summary>
        private delegate void FireProgressDelegate(int uploadedCount, string uploadProgressInfo);
        private delegate void FireUploadEndedDelegate(int successCount, int failCount);
        /// <summary>
        /// The success and fail counters start from the rows already in those states when
        /// StartUpload(int) runs, and they grow as workers finish rows. _uploadCount is the task's
        /// total of success, fail and waiting rows, so the number left is the total minus both
        /// counters.
        /// </summary>
        private int _successCount;
        private int _failCount;
        private int _uploadCount;
        private IUploadDao _uploadDao;
        /// <summary>
        /// This is the running flag. Each worker sets it on entry; Stop, the end check in Upload
        /// and StartUpload (when nothing waits) clear it. Workers read it before every row.
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Guards the end check in Upload so that testing the counters and clearing _inExc happen
        /// for one thread at a time.
        /// </summary>
        private readonly object _endLock = new object();
        /// <summary>
        /// Caches upload services by name so each one is looked up once and then reused; each
        /// thread keeps its own, because a service keeps one item's state while it uploads it
        /// (ItemUpdateTaobaoService's isNotUpdateBase) and must not serve two threads at once.
        /// </summary>
        private ThreadLocal<Dictionary<string, IUploadBaseService>> _dicUploadBaseService = new ThreadLocal<Dictionary<string, IUploadBaseService>>(() => new Dictionary<string, IUploadBaseService>());
        /// <summary>
        /// This is the task whose waiting rows Upload reloads when it is given no list; only
        /// StartUpload(int) sets it.
        /// </summary>
        private int _taskId;

        private event UploadProgressChanged _progressChanged;
        /// <summary>
        /// Raised after each row's result is saved, with the number of rows finished so far
        /// (success plus fail) and a summary text.
        /// </summary>
        public event UploadProgressChanged ProgressChanged
        {
            add { _progressChanged += value; }
            remove { _progressChanged -= value; }
        }

        private event UploadEnded _uploadEnded;
        /// <summary>
        /// Raised with the final success and fail counts, either from the end check in Upload or
        /// directly from StartUpload(int) when no rows wait.
        /// </summary>
        public event UploadEnded UploadEnded
        {
            add { _uploadEnded += value; }
            remove { _uploadEnded -= value; }
        }

        private event MovePhotoBeforeUploadHandler _movePhotoBeforeUpload;
        /// <summary>
        /// Raised before any upload thread starts, with each shop id mapped to the distinct item
        /// ids whose upload service asks for the move-photo prompt. Handlers run on the calling
        /// thread, so the threads start only after they return.
        /// </summary>
        public event MovePhotoBeforeUploadHandler MovePhotoBeforeUpload
        {
            add { _movePhotoBeforeUpload += value; }
            remove { _movePhotoBeforeUpload -= value; }
        }

        public UploadService(IUploadDao uploadDao)
        {
            _uploadDao = uploadDao;
        }

        /// <summary>
        /// Stop only clears the flag: a row already being uploaded finishes and is saved, and no
        /// thread is waited for.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        public bool InExc
        {
            get { return _inExc; }
        }

        /// <summary>
        /// 获得上传商品详细信息列表中需要移动图片的商品ID列表,如果没有返回null
        /// </summary>
        /// <param name="detailList">上传商品详细信息列表</param>
        /// key 网店ID ,value 上传信息列表关于key网店且需要移动图片的上传信息
        /// <returns></returns>
        private Dictionary<int, IList<int>> GetItemIdListWhichNeedMovePhoto(IList<Sp_uploadTaskDetail> detailList)
        {
            // An empty dictionary, not null, comes back for a null or empty list, and also when no
            // row needs a photo move.
            Dictionary<int, IList<int>> dicShopItem = new Dictionary<int, IList<int>>();
            if (detailList != null && detailList.Count > 0)
            {
                int shopId = 0;
                IUploadBaseService uploadBaseService = null;
                IList<int> itemList = null;
                foreach (Sp_uploadTaskDetail detail in detailList)
                {
                    shopId = detail.Shopid;
                    // Uploadtype is an int, so this goes through UploadTypeInfo to the enum name
                    // and then the per-thread service cache.
                    uploadBaseService = GetUploadService(detail.Uploadtype);
                    //根据上传类型判断改商品是否需要移动图片
                    if (uploadBaseService != null && uploadBaseService.IfNeedAlertMovePhoto())
                    {
                        //该商品需要移动图片
                        if (dicShopItem.ContainsKey(shopId))
                        {
                            itemList = dicShopItem[shopId];
                            // Item ids are kept distinct per shop: rows (shop 5, item 10), (shop
                            // 5, item 10) and (shop 7, item 3) give {5: [10], 7: [3]}.
                            if (!itemList.Contains(detail.Itemid))
                            {
                                itemList.Add(detail.Itemid);
                            }
                        }
                        else
                        {
                            itemList = new List<int>();
                            itemList.Add(detail.Itemid);
                            dicShopItem[shopId] = itemList;
                        }
                    }
                }
            }
            return dicShopItem;
        }

        /// <summary>
        /// 对将要上传的数据如果商品需要移动图片则先显示移动图弹出对话框
        /// </summary>
        /// <param name="detailList"></param>
        private void OperateMovePhotoBeforeUpload(IList<Sp_uploadTaskDetail> detailList)
        {
            Dictionary<int, IList<int>> dicShopItem = GetItemIdListWhichNeedMovePhoto(detailList);
            if (dicShopItem != null && dicShopItem.Count > 0)
            {
                //统计需要移动图片的商品数
                int needMovePhotoItemCount = 0;
                foreach (KeyValuePair<int, IList<int>> kvp in dicShopItem)
                {
                    // Every list in the dictionary holds at least one id, so the sum is positive
                    // whenever the dictionary has entries. The event is skipped when it has no
                    // subscribers.
                    needMovePhotoItemCount += kvp.Value.Count;
                }
                if (needMovePhotoItemCount > 0 && _movePhotoBeforeUpload != null)
                {
                    _movePhotoBeforeUpload(dicShopItem);
                }
            }
        }
        /// <summary>
        /// 根据指定的任务ID开始上传信息
        /// </summary>
        /// <param name="taskId">task的主键ID</param>
        public void StartUpload(int taskId)
        {
            _taskId = taskId;
            // This flag stays true unless rows are waiting. While it is true, the end event is
            // raised here, because no worker thread starts to raise it.
            bool _isFinished = true;
            try
            {
                _successCount = 0;
                _failCount = 0;
                _uploadCount = 0;
                // These three reads seed the counters, so a restarted task carries on from its
                // stored totals. With 2 successes, 1 failure and 4 waiting rows the total is 7,
                // and the first progress after one more row reports 4 done.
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


                _successCount = successList.Count;
                _failCount = failList.Count;
                _uploadCount = _successCount + _failCount
                    + waitUploadList.Count;

                 // Only waiting rows are uploaded; failed rows are counted but not retried here.
                 if (waitUploadList.Count > 0)
                {
                    _isFinished = false;
                    //有需要移动图片的商品则先弹出移动图片的对话框
                    OperateMovePhotoBeforeUpload(waitUploadList);
                    //对waitUpload进行操作使其能够以多线程的方式进行上传
                    UploadMultiThread(waitUploadList);
                }
            }
            catch (Exception ex)
            {
                // An exception from the DAO, the prompt or thread start-up is logged, and a
                // failure while logging is swallowed too. If it came after _isFinished was
                // cleared, no end event is raised from here.
                try
                {
                    Log.WriteLog("启动上传时出现异常", ex);
                }
                catch { }
            }
            // Example: with 2 successes, 1 failure and nothing waiting, UploadEnded fires at once
            // with (2, 1) and the flag is cleared.
            if (_isFinished)
            {
                FireUploadEndedThreadSafe(_successCount, _failCount);
                _inExc = false;
            }
        }

        /// <summary>
        /// 开启3个线程来进行上传
        /// </summary>
        /// <param name="detailList"></param>
        private void UploadMultiThread(IList<Sp_uploadTaskDetail> detailList)
        {
            if (detailList == null || detailList.Count <= 0)
            {
                return;
            }

            IList<Sp_uploadTaskDetail> threadOneList = new List<Sp_uploadTaskDetail>();
            IList<Sp_uploadTaskDetail> threadTwoList = new List<Sp_uploadTaskDetail>();
            IList<Sp_uploadTaskDetail> threadThreeList = new List<Sp_uploadTaskDetail>();

            // Rows are dealt round-robin by index. Seven rows give indices 0, 3 and 6 to the first
            // list, 1 and 4 to the second, and 2 and 5 to the third.
            for (int i = 0; i < detailList.Count; i++)
            {
                if (i % 3 == 0)
                {
                    threadOneList.Add(detailList[i]);
                }
                else if (i % 3 == 1)
                {
                    threadTwoList.Add(detailList[i]);
                }
                else
                {
                    threadThreeList.Add(detailList[i]);
                }
            }

            // A thread starts only for a non-empty list, so fewer than three rows start fewer
            // threads. The method returns without waiting for them, and background threads do not
            // keep the process alive on exit.
            if (threadOneList.Count > 0)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(Upload));
                thread.IsBackground = true;
                thread.Start(threadOneList);
            }

            if (threadTwoList.Count > 0)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(Upload));
                thread.IsBackground = true;
                thread.Start(threadTwoList);
            }

            if (threadThreeList.Count > 0)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(Upload));
                thread.IsBackground = true;
                thread.Start(threadThreeList);
            }
        }

        /// <summary>
        /// 开始批量修改
        /// </summary>
        /// <param name="uploadType">1 淘宝批量修改2 拍拍批量修改</param>
        /// <param name="taskId"></param>
        public void StartUpload(int uploadType, int taskId)
        {
            IList<Sp_uploadTaskDetail> uploadTaskDetailList = new List<Sp_uploadTaskDetail>();
            // Only waiting rows of the given upload type are read. This overload neither resets
            // the counters nor sets _taskId, so progress and the end check use whatever values
            // they already hold.
            uploadTaskDetailList = _uploadDao.GetUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum.WaitUpload, uploadType, string.Empty, taskId);
            //有需要移动图片的商品则先弹出移动图片的对话框
            OperateMovePhotoBeforeUpload(uploadTaskDetailList);
            UploadMultiThread(uploadTaskDetailList);
        }

        private IUploadBaseService GetUploadService(string serviceName)
        {
            // Null or empty names give null and are not cached.
            if (string.IsNullOrEmpty(serviceName))
            {
                return null;
            }

            if (_dicUploadBaseService.Value.ContainsKey(serviceName))
            {
                return _dicUploadBaseService.Value[serviceName];
            }

            // The service found by name is stored in this thread's dictionary, including a null
            // result, so later rows on the same thread skip the lookup.
            IUploadBaseService service = ObjectGetter.GetServiceByName<IUploadBaseService>(serviceName);

            _dicUploadBaseService.Value[serviceName] = service;

            return service;
        }

        public void UpdateUploadMsg(int uploadTaskId, string uploadMsg)
        {
            _uploadDao.UpdateUploadTaskMsg(uploadTaskId, uploadMsg);
        }

        private IUploadBaseService GetUploadService(int uplaodType)
        {
            UploadTypeInfo uploadTypeInfo = new UploadTypeInfo();
            // The stored int type is mapped to its UploadTypeEnum name, which is the key services
            // are found and cached by.
            string serviceName = uploadTypeInfo.GetUploadTypeEnumByType(uplaodType).ToString();

            return GetUploadService(serviceName);
        }
        private IUploadBaseService GetUploadService(UploadTypeEnum executeServiceType)
        {
            string serviceName = executeServiceType.ToString();
            return GetUploadService(serviceName);
        }

        /// <summary>
        /// 具体的上传方法,轮旋上传数据，如有异常会更新错误信息
        /// 多线程运行
        /// </summary>
        /// <param name="taskList">要上传的集合，如果不传就重数据获取，将3个线程换成3个以下</param>
        private void Upload(object taskList)
        {
            IList<Sp_uploadTaskDetail> waitUploadList = null;
            // UploadMultiThread passes a list here; any other argument makes the thread reload all
            // waiting rows of _taskId.
            if (taskList is IList<Sp_uploadTaskDetail>)
            {
                waitUploadList = taskList as IList<Sp_uploadTaskDetail>;
            }
            else
            {
                waitUploadList = _uploadDao.GetAllUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum.WaitUpload, string.Empty,_taskId);
            }
            try
            {
                #region 上传修改
                if (taskList != null)
                {
                    // Each worker sets the flag as it starts; the check at the top of the loop
                    // then lets Stop take effect between rows, never in the middle of one.
                    _inExc = true;
                    for (int i = 0; i < waitUploadList.Count; i++)
                    {
                        if (!_inExc)//如果线程条件为false则退出上传
                        {
                            break;
                        }
                        Sp_uploadTaskDetail reUploadable = null;
                        UploadMessage uploadMsg = null;
                        try
                        {
                            reUploadable = waitUploadList[i];
                            //与其耦合度更加降低
                            IUploadBaseService uploadTask = GetUploadService(reUploadable.Uploadtype);
                            // The service does the actual upload for the row's type. Its returned
                            // OnlineKey is copied onto the row so the saved row keeps the latest
                            // key.
                            uploadMsg = uploadTask.Upload(reUploadable);
                            reUploadable.OnlineKey = uploadMsg.OnlineKey;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("上传数据" + reUploadable.Id + "出现异常", ex);
                            // When the upload throws, the row's result is built from the exception
                            // and then goes through the same save and progress steps below.
                            uploadMsg = GetUploadMessage(ex);
                        }

                        //显示上传的最新进度
                        try
                        {
                            // Success and failure both set the row's state and message before it
                            // is saved, so a later StartUpload(int) counts the row under its new
                            // state.
                            if (uploadMsg != null && uploadMsg.IsOk)
                            {
                                // The three threads update these counters with Interlocked, so no
                                // increment is lost.
                                Interlocked.Increment(ref _successCount);// 有部分已经上传成功，重新启动上传服务时将该数开始计数
                                //设置上传状态，保存最新的修改后的onlineKey
                                reUploadable.Uploadstate = (int)Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess;
                                reUploadable.Uploadfailmsg = uploadMsg.ErrorMessage;
                            }
                            else
                            {
                                Interlocked.Increment(ref _failCount);// 有部分已经上传成功，重新启动上传服务时将该数开始计数
                                //设置上传状态，保存最新的修改后的onlineKey
                                reUploadable.Uploadstate = (int)Sp_uploadTaskDetail.UploadStateEnum.UploadFail;
                                reUploadable.Uploadfailmsg = uploadMsg.ErrorMessage;
                            }
                            _uploadDao.UpdateUploadTaskDetail(reUploadable);
                            // Progress text example: with a total of 10, 4 successes and 1
                            // failure, it reports 10 items, 4 succeeded, 1 failed and 5 left. The
                            // first argument is 5.
                            FireUploadProgressChangedThreadSafe((_successCount + _failCount), "共" + _uploadCount + "条商品，已上传成功" + _successCount + "条，失败" + _failCount + "条，剩余" + (_uploadCount - _successCount - _failCount) + "条");
                        }
                        catch (Exception ex)
                        {
                            // When saving or reporting fails, the error is logged and the loop
                            // moves on to the next row; the counter may already have been
                            // incremented for this row.
                            Log.WriteLog("保存数据" + reUploadable.Id + "的上传结果出现异常", ex);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog("上传数据时出现异常，", ex);
            }
            finally
            {
                // Uses >= so the end event fires even when the counts go past the total. The check
                // runs under a lock and only while _inExc is set, so the event fires at most once.
                lock (_endLock)
                {
                    // Each thread runs this check when its list ends, whether it finished, was
                    // stopped or threw. After Stop the flag is false, so no end event follows.
                    if (_inExc && _successCount + _failCount >= _uploadCount)
                    {//如果有线程全部完成时触发UploadEnded
                        try
                        {
                            // Invoke runs inside the lock, so other finishing threads wait here
                            // until the UI handlers for the end event return.
                            FireUploadEndedThreadSafe(_successCount, _failCount);
                            _inExc = false;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("触发上传完成时间时出现，", ex);
                        }
                    }
                }
                if (Thread.CurrentThread.ThreadState != ThreadState.Stopped)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        private void FireUploadEnded(int successCount, int failCount)
        {
            // The event is raised on the current thread; upload code reaches it through the
            // thread-safe wrapper below.
            if (_uploadEnded != null)
            {
                _uploadEnded(successCount, failCount);
            }
        }

        private void FireUploadEndedThreadSafe(int successCount, int failCount)
        {
            // InvokeLabel is a Windows Forms control. From another thread, Control.Invoke runs
            // FireUploadEnded on the control's thread and blocks the caller until the handlers
            // return.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUploadEndedDelegate fired = new FireUploadEndedDelegate(FireUploadEnded);
                ToolServer.InvokeLabel.Invoke(fired, new object[] { successCount, failCount });
            }
            else
            {
                FireUploadEnded(successCount, failCount);
            }
        }

        private void FireProgressChanged(int uploadedCount, string uploadProgressInfo)
        {
            if (_progressChanged != null)
            {
                _progressChanged(uploadedCount, uploadProgressInfo);
            }
        }

        private void FireUploadProgressChangedThreadSafe(int uploadedCount, string uploadProgressInfo)
        {
            // This uses the same marshalling as FireUploadEndedThreadSafe, so each worker waits
            // for the progress handlers before it moves on to its next row.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressDelegate fired = new FireProgressDelegate(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(fired, new object[] { uploadedCount, uploadProgressInfo });
            }
            else
            {
                FireProgressChanged(uploadedCount, uploadProgressInfo);
            }
        }

        public int GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum uploadState, int taskId)
        {
            return _uploadDao.GetUploadTaskDeailsCount(uploadState, taskId);
        }

        public IList<Bean> GetShops()
        {
            return GetShops(null);
        }

        public IList<Bean> GetShops(List<int> sysList)
        {
            IList<Bean> result = new List<Bean>();

            IList<Sys_shop> shopList = null;
            // A null or empty system list means every shop; otherwise only shops of the listed
            // systems are read.
            if (sysList == null || sysList.Count <= 0)
            {
                shopList = ToolServer.ShopData.GetShops();
            }
            else 
            {
                shopList= ToolServer.ShopData.GetShopsBySys(sysList.ToArray());
            }
            // The first entry, value "0", stands for all shops, so the list has one more entry
            // than there are shops.
            Bean bean = new Bean();
            bean.Value = "0";
            bean.Name = "全部网店";
            result.Add(bean);
            for (int i = 0; i < shopList.Count; i++)
            {
                bean = new Bean();
                bean.Value = shopList[i].Id.ToString();
                bean.Name = shopList[i].Name;
                result.Add(bean);
            }
            return result;
        }

        /// <summary>
        /// 获取上传状态
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetUploadStates()
        {
            IList<Bean> result = new List<Bean>();
            Array stateList = Enum.GetValues(typeof(Sp_uploadTaskDetail.UploadStateEnum));
            Bean bean = null;
            // An "all states" entry with value "3" comes first. Each enum value follows, named by
            // the switch for 0, 1 and 2, and a value numbered 3 is left out so it does not repeat
            // the first entry.
            result.Add(new Bean("全部状态", "3"));
            foreach (Sp_uploadTaskDetail.UploadStateEnum state in stateList)
            {
                bean = new Bean();
                bean.Value = ((int)state).ToString();
                switch (bean.Value)
                {
                    case "0": bean.Name = "等待上传";
                        break;
                    case "1": bean.Name = "上传成功";
                        break;
                    case "2": bean.Name = "上传失败";
                        break;
                }
                if (bean.Value != "3")
                {
                    result.Add(bean);
                }
            }
            return result;
        }

        /// <summary>
        /// 上传日志
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="uploadState"></param>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetUploadResult(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName, int taskId)
        {
            IList<Sp_uploadTaskDetail> result = _uploadDao.GetUploadTaskDetails(shopId, uploadState, searchName, taskId);
            // A null from the DAO becomes an empty list, so callers need no null check.
            if (result == null)
            {
                result = new List<Sp_uploadTaskDetail>();
            }
            return result;
        }

 

        /// <summary>
        /// 全部重新上传
        /// </summary>
        public void Reupload()
        {
            // Reupload hands the restart to the DAO's RestartTask; nothing here resets the
            // counters or starts an upload.
            _uploadDao.RestartTask();
        }

        public Sp_item GetItem(int id)
        {
           return  _uploadDao.GetItem(id);
        }
        /// <summary>
        /// 根据商品ids获取商品
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemListByIdList(string itemIds)
        {
            // Null comes back both for a null or empty id string and when the DAO throws, so the
            // result alone does not tell the two apart.
            if (string.IsNullOrEmpty(itemIds))
            {
                return null;
            }
            IList<Sp_item> result;
            try
            {
                // Only these column names are passed to the DAO for each item.
                string[] col = { "name", "code", "shopId", "onlineKey", "sysId","photo","shopSortIds","shopsortnames"
                    ,"showurl"};
                result = _uploadDao.GetSpItemListByIdList(itemIds, col);
            }
            catch (Exception ex)
            {
                Log.WriteLog("根据商品ids获取商品失败", ex);
                result = null;
            }
            return result;
        }
        public void UpdateShopItem(Sp_item item)
        {
            _uploadDao.UpdateShopItem(item);
        }

        public IList<Sp_item> GetSpItemListByTaskId(int taskId)
        {
            return _uploadDao.GetSpItemListByTaskId(taskId);
        }
        public void InsertUploadTaskDetail(IList<Sp_item> spItems)
        {
            if (spItems == null || spItems.Count == 0)
            {
                return;
            }
            IList<Sp_uploadTaskDetail> dlist = new List<Sp_uploadTaskDetail>();
            Sp_uploadTaskDetail detail = null;
            //使用的任务id相同
            Sys_shop shop = ToolServer.ShopData.GetShopById(spItems[0].Shopid);
            foreach (Sp_item item in spItems)
            {
                detail = new Sp_uploadTaskDetail();
                detail.Createtime = DateTime.Now;
                detail.Itemid = item.Id;
                detail.Itemname = item.Name;
                detail.OnlineKey = item.Onlinekey;
                detail.Shopid = item.Shopid;
                detail.Shopname = shop.Username;
                detail.Sysid = item.Sysid;
                detail.Taskid = item.Taskid;
                detail.Uploadstate = (int)Sp_uploadTaskDetail.UploadStateEnum.WaitUpload;
                // Sysid 1 maps to the Taobao uploader and 2 to the Paipai uploader; for any other
                // Sysid, Uploadtype is left as the new detail has it.
                if (item.Sysid == 1)
                {
                    detail.Uploadtype = (int)UploadTypeEnum.TaobaoItemUloader;
                }
                else if (item.Sysid == 2)
                {
                    detail.Uploadtype = (int)UploadTypeEnum.PaipaiItemUploader;
                }
               
                detail.Uploadtypename = "修改商品";
                dlist.Add(detail);
            }
            // All details are inserted in one DAO call after the loop. Each starts as WaitUpload,
            // the state StartUpload reads.
            _uploadDao.InsertUploadTaskDetail(dlist);
        }

        /// <summary>
        /// 批量上传前先插入sp_item_historydata
        /// </summary>
        /// <param name="item"></param>
        public void InsertToHistorydata(Sp_item item)
        {
            _uploadDao.InsertToHistorydata(item);
        }
    }
}
