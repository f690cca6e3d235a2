/*
 * Deletes a list of item ids on a background thread through IUploadDao.DeleteSelectItem and counts
 * successes and failures. It reports an init event, per-item progress and an end event,
 * marshalling each onto the thread owning ToolServer.InvokeLabel when called off that thread.
 * Start creates the thread. Stop clears _inExc, which the loop checks before each item. The three
 * public events wrap private delegate fields and lock on the instance while handlers are added or
 * removed.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Threading;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// 服务接口实现:删除商品服务
    /// </summary>
    class DeleteItemService : CommonBaseService, IDeleteItemService
    {
        #region 属性
        #region _inExc
        /// <summary>
        /// Set true when DeleteItem begins. Cleared by Stop, by the end notification and by a
        /// caught exception. The loop returns early when it is false.
        /// </summary>
        private bool _inExc = false;

        #endregion
        #region _uploadDao
        private IUploadDao _uploadDao = null;

        #endregion

        #region progressBar

        /// <summary>
        /// Backing delegate for DeleteItemProgressChanged; FireDeleteItemProgressChanged invokes it
        /// with the current count and message.
        /// </summary>
        event ProgressChangedEventHandler DeleteItemProgressChangedEventHanlder;

        /// <summary>
        /// 删除商品进度发生改变事件
        /// </summary>
        public event ProgressChangedEventHandler DeleteItemProgressChanged
        {
            // Locking on the instance serializes concurrent subscribe and unsubscribe calls.
            add
            {
                lock (this)
                {
                    this.DeleteItemProgressChangedEventHanlder += value;
                }
            }

            remove
            {
                lock (this)
                {
                    this.DeleteItemProgressChangedEventHanlder -= value;
                }
            }
        }

        #endregion

        #region EndDeleteItem

        /// <summary>
        /// Backing delegate for DeleteItemEnd. It is raised only after the loop finishes every
        /// item, not after a Stop.
        /// </summary>
        event DeleteItemEndEventHandler DeleteItemEndEventHandler;

        /// <summary>
        /// 详细删除商品结束事件
        /// </summary>
        public event DeleteItemEndEventHandler DeleteItemEnd
        {
            add
            {
                lock (this)
                {
                    this.DeleteItemEndEventHandler += value;
                }
            }

            remove
            {
                lock (this)
                {
                    this.DeleteItemEndEventHandler -= value;
                }
            }
        }
        #endregion

        #region InitalDeleteItem

        #region event
        /// <summary>
        /// Backing delegate for InitalDeleteItemEventHanlder; InitalDeleteItem raises it once
        /// before the first item is deleted.
        /// </summary>
        event InitalDeleteItemEventHandler InitalDeleteItemProgressEventHanlder;

        /// <summary>
        /// 详细初始化删除商品事件
        /// </summary>
        public event InitalDeleteItemEventHandler InitalDeleteItemEventHanlder
        {
            add
            {
                lock (this)
                {
                    this.InitalDeleteItemProgressEventHanlder += value;
                }
            }

            remove
            {
                lock (this)
                {
                    this.InitalDeleteItemProgressEventHanlder -= value;
                }
            }
        }
        #endregion

        #endregion
        #region count
        /// <summary>
        /// The counters feed the text built in SetTaskAndProgressInfo.
        /// </summary>
        private int failureCount = 0;
        private int successCount = 0;
        private int totalcount = 0;
        #endregion

        #endregion

        #region 构造函数
        /// <summary>
        /// 服务接口实现类:删除商品服务
        /// </summary>
        public DeleteItemService(IUploadDao uploadDao)
        {
            _uploadDao = uploadDao;
            this.RegisterDao(_uploadDao);
        }
        #endregion

        #region 方法
        #region FireDeleteItemEnd

        #region FireDeleteItemEnd

        /// <summary>
        /// 详细删除商品
        /// </summary>
        private void FireDeleteItemEnd()
        {
            // Firing with no subscribers does nothing.
            if (this.DeleteItemEndEventHandler != null)
            {
                this.DeleteItemEndEventHandler();
            }
        }

        #endregion

        #region FireDeleteItemEndThreadSafe

        /// <summary>
        /// 线程安全详细删除商品
        /// </summary>
        private void FireDeleteItemEndThreadSafe()
        {
            // _inExc is cleared before the end handlers run, so they observe the service as idle.
            _inExc = false;

            // Control.Invoke runs the delegate synchronously on the control's thread, so the
            // worker waits until the end handlers return.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDeleteItemEndDel progressDel = new FireDeleteItemEndDel(FireDeleteItemEnd);
                ToolServer.InvokeLabel.Invoke(progressDel);// 调用委托

            }
            else
            {
                FireDeleteItemEnd();
            }
        }

        #endregion

        #endregion

        #region FireDeleteItemProgressChanged

        #region FireDeleteItemProgressChanged

        private void FireDeleteItemProgressChanged(int currentValue, string currentProgressInfo)
        {
            if (this.DeleteItemProgressChangedEventHanlder != null)
            {
                this.DeleteItemProgressChangedEventHanlder(currentValue, currentProgressInfo);
            }
        }

        #endregion

        #region FireDeleteItemProgressChangedThreadSafe
        /// <summary>
        /// 线程安全删除商品进度发生改变
        /// </summary>
        /// <param name="currentValue">当前进度</param>
        /// <param name="currentProgressInfo">当前进度信息</param>
        private void FireDeleteItemProgressChangedThreadSafe(int currentValue, string currentProgressInfo)
        {
            // Progress handlers run on the control's thread; off that thread the worker blocks in
            // Invoke until they return.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel progressDel = new FireProgressChangedDel(FireDeleteItemProgressChanged);
                ToolServer.InvokeLabel.Invoke(progressDel, new object[] { currentValue, currentProgressInfo });// 调用委托
            }
            else
            {
                FireDeleteItemProgressChanged(currentValue, currentProgressInfo);
            }
        }
        #endregion

        #endregion

        #region InitalDeleteItemThreadSafe 初始化删除商品
        /// <summary>
        /// 线程安全初始化删除商品
        /// </summary>
        /// <param name="taskInfo">任务信息</param>
        /// <param name="maxValue">最大值</param>
        /// <param name="curValue">当前值</param>
        private void InitalDeleteItemThreadSafe(string taskInfo, int maxValue, int curValue)
        {
            // Same marshalling as the progress event, carrying the message, maximum and current
            // value for the init handlers.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                InitalDeleteItemDel progressDel = new InitalDeleteItemDel(InitalDeleteItem);
                ToolServer.InvokeLabel.Invoke(progressDel, new object[] { taskInfo, maxValue, curValue });// 调用委托

            }
            else
            {
                InitalDeleteItem(taskInfo, maxValue, curValue);
            }
        }
        #endregion

        #region 工作线程
        #region InitalDeleteItem
        /// <summary>
        /// 工作线程:初始化删除商品
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="curValue"></param>
        public void InitalDeleteItem(string taskInfo, int maxValue, int curValue)
        {
            // Public, and reached either directly or through InitalDeleteItemThreadSafe's Invoke.
            if (this.InitalDeleteItemProgressEventHanlder != null)
            {
                this.InitalDeleteItemProgressEventHanlder(taskInfo, maxValue, curValue);
            }
        }
        #endregion


        #endregion

        #region Stop
        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            // Only clears the flag: the delete in progress still finishes, then the loop returns
            // before the next item and no end event is raised.
            _inExc = false;
        }
        #endregion

        #region Start
        /// <summary>
        /// 启动线程删除商品
        /// </summary>
        public void Start(IList<int> itemIds)
        {
            // Each Start creates a new thread; the id list is passed as the thread's object
            // argument.
            Thread downloadThread = new Thread(DeleteItem);
            downloadThread.Start(itemIds);
        }
        #endregion

        #region DeleteItem
        /// <summary>
        /// 详细删除商品
        /// </summary>
        public void DeleteItem(object itemIds)
        {
            try
            {
                try
                {
                    // Only a List<int> passes this cast. Any other IList<int> yields null, Count
                    // then throws, and the outer catch logs it.
                    IList<int> taobaoItemIdList = itemIds as List<int>;
                    _inExc = true;

                    #region init progress bar
                    totalcount = taobaoItemIdList.Count;
                    int currentValue = 0;
                    int maxValue = totalcount;
                    string currentProgressInfo = string.Empty;
                    // Builds the first message with nothing processed. Example: 5 ids gives
                    // "共5条商品需删除,已成功删除0条,失败0条,剩余5条待删除".
                    SetTaskAndProgressInfo(ref currentProgressInfo, ref maxValue, ref currentValue);
                    InitalDeleteItemThreadSafe(currentProgressInfo, maxValue, currentValue);
                    Thread.Sleep(1000);
                    FireDeleteItemProgressChangedThreadSafe(currentValue, currentProgressInfo);
                    #endregion
                    for (int i = 0; i < taobaoItemIdList.Count; i++)
                    {
                        if (!_inExc)
                        {
                            return;
                        }
                        try
                        {
                            // A failure of one item is counted and the loop moves on; that
                            // exception is not logged.
                            _uploadDao.DeleteSelectItem(Convert.ToInt32(taobaoItemIdList[i].ToString()));

                            successCount++;
                        }
                        catch (Exception ex)
                        {
                            failureCount++;

                        }
                        maxValue = totalcount;
                        // currentValue is the number of items processed so far. Example: after the
                        // third of 5, currentValue = 3 and the message shows 2 remaining.
                        currentValue = i + 1;

                        SetTaskAndProgressInfo(ref currentProgressInfo, ref maxValue, ref currentValue);
                        FireDeleteItemProgressChangedThreadSafe(currentValue, currentProgressInfo);
                    }

                    FireDeleteItemEndThreadSafe();
                }
                catch (Exception e)
                {
                    Log.WriteLog(e);
                    _inExc = false;
                }
            }
            finally
            {
                // Runs after success, an early return or a logged exception. Off the control's
                // thread it aborts the current worker thread, ending it with a
                // ThreadAbortException; on that thread nothing is aborted.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }

        }
        #endregion

        #region SetTaskAndProgressInfo

        private void SetTaskAndProgressInfo(ref string taskInfo, ref int maxValue, ref int curValue)
        {
            taskInfo = "正在删除商品,请稍候......";
            // In DeleteItem curValue never exceeds maxValue, so the counted message is the one
            // built there.
            if (maxValue < curValue)
            {
                taskInfo = "";
            }
            else
            {
                // Example: maxValue 5, curValue 3, successCount 2, failureCount 1 gives
                // "共5条商品需删除,已成功删除2条,失败1条,剩余2条待删除".
                taskInfo = "共" + maxValue.ToString() + "条商品需删除,";
                taskInfo += "已成功删除" + successCount.ToString() + "条,";
                taskInfo += "失败" + failureCount.ToString() + "条,";
                taskInfo += "剩余" + (maxValue - curValue).ToString() + "条待删除";
            }
        }

        #endregion
        #endregion
    }
}
