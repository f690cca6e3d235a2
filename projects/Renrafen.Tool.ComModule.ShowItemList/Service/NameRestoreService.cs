/*
 * Restores item names in the background by splitting the id list into two alternating halves and
 * running each half on its own background thread. Each thread reads an item's old name through the
 * DAO and writes it back when it is not empty. Both threads share _curIndex, and each thread
 * raises progress after every item it finishes. Progress and completion are marshalled onto the UI
 * thread through ToolServer.InvokeLabel, and completion fires once the reported count reaches
 * _totalCount. NameRestoreStar must reset the shared state before any thread starts, and Stop
 * clears _inExc so that each thread returns before taking its next item.
 */
using Renrafen.Tool.ComModule.ShowItemList.IDao;
using System;
using System.Threading;
using System.Windows.Forms;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.ShowItemList.Service
{
    class NameRestoreService : CommonBaseService,INameRestoreService
    {
        #region 构造器
        /// <summary>
        /// The DAO is kept for the worker threads and is also passed to the base class's
        /// RegisterDao.
        /// </summary>
        public NameRestoreService(INameRestoreDao nameRestoreDao)
        {
            _nameRestoreDao = nameRestoreDao;
            RegisterDao(_nameRestoreDao);
        }
        #endregion

        #region 事件声明
        /// <summary>
        /// This holds the handlers behind ProgressChanged, which are called with the running count
        /// and a summary message.
        /// </summary>
        private NameRestoreProgressChanged _progressChanged = null;
        public event NameRestoreProgressChanged ProgressChanged
        {
            add
            {
                _progressChanged += value;
            }
            remove
            {
                _progressChanged -= value;
            }
        }
        #endregion

        #region 字段
        /// <summary>
        /// This holds the handlers behind RestoreFinished and stays null until one is added, which
        /// RestoreFinishedSafe checks before invoking.
        /// </summary>
        RestoreFinished _restoreFinished = null;

       private INameRestoreDao _nameRestoreDao = null;

        /// <summary>
        /// This is the number of items finished by both threads together; it is reset to 0 on each
        /// start and only changed through Interlocked.Increment.
        /// </summary>
        private int _curIndex = 0;

        /// <summary>
        /// This is the size of the whole list, and completion fires when a progress value reaches
        /// it.
        /// </summary>
        private int _totalCount = 0;

        /// <summary>
        /// This full list is handed back to RestoreFinished handlers on completion.
        /// </summary>
        private IList<int> _idList = null;

        /// <summary>
        /// Each worker checks this flag before each item, so after Stop the item already in
        /// progress still finishes.
        /// </summary>
        private bool _inExc = true;


        /// <summary>
        /// Control.Invoke is synchronous, so a worker thread waits here until the handlers on the
        /// UI thread return.
        /// </summary>
        void FireRestoreFinishedSafe(IList<int> itemIdList)
        {
            // 如果是从其他线程发出，则进入主线程
            if (ToolServer.InvokeLabel.InvokeRequired == true)
            {
                RestoreFinishedDel del = new RestoreFinishedDel(RestoreFinishedSafe);
                ToolServer.InvokeLabel.Invoke(del, new object[] { itemIdList });
            }
            else
            {
                RestoreFinishedSafe(itemIdList);
            }
        }

        void RestoreFinishedSafe(IList<int> itemIdList)
        {
            if (_restoreFinished != null)
            {
                _restoreFinished(itemIdList);
            }
        }
	    #endregion

        #region 方法
        /// <summary>
        /// 开始还原：起两个线程处理
        /// </summary>
        /// <param name="itemIdList"></param>
        public void NameRestoreStar(IList<int> itemIdList)
        {
            // A null or empty list starts no threads and reports completion at once with a null
            // list.
            if (itemIdList != null && itemIdList.Count > 0)
            {
                _curIndex = 0;
                _inExc = true;
                _totalCount = itemIdList.Count;
                _idList = itemIdList;
                
                // Ids are dealt out alternately; for example, [a,b,c,d,e] gives itmelist1 [a,c,e]
                // and itmelist2 [b,d].
                IList<int> itmelist1 = new List<int>();
                IList<int> itmelist2 = new List<int>();
                for (int i = 0; i < _idList.Count; i++)
                {
                    if (i%2 == 0)
                    {
                        itmelist1.Add(_idList[i]);
                    }
                    else
                    {
                        itmelist2.Add(_idList[i]);
                    }
                }

                // A thread starts only for a non-empty half, so a single id runs one thread;
                // background threads do not keep the process alive.
                if (itmelist1.Count > 0)
                {
                    Thread newThread = new Thread(NameRestore);
                    newThread.IsBackground = true;
                    newThread.Start(itmelist1);
                }
                if (itmelist2.Count > 0)
                {
                    Thread newThread = new Thread(NameRestore);
                    newThread.IsBackground = true;
                    newThread.Start(itmelist2);
                }
            }
            else
            {
                FireRestoreFinishedSafe(null);
            }
        }


        /// <summary>
        /// 获取商品老名称
        /// </summary>
        /// <param name="parm"></param>
        private void NameRestore(object parm)
        {
            try
            {
                IList<int> itemIdList = parm as IList<int>;
                // A worker given no list reports completion with null instead of progress.
                if (itemIdList == null || itemIdList.Count <= 0)
                {
                    FireRestoreFinishedSafe(null);
                    return;
                }

                string itemName = "";

                foreach (int itemId in itemIdList)
                {
                    if (!_inExc)
                    {
                        return;
                    }
                    try
                    {
                        // An item with no old name is left unchanged but still counts toward
                        // progress.
                        itemName = _nameRestoreDao.GetOldName(itemId);
                        if (!string.IsNullOrEmpty(itemName))
                        {
                            _nameRestoreDao.Updatename(itemId, itemName);
                        }
                    }
                    catch (Exception itemEx)
                    {
                        // A failure on one item is logged and the loop moves on; the item is still
                        // counted, so completion can still be reached.
                        Log.WriteLog("商品还原失败," + itemEx);
                    }

                    // Interlocked because both threads share the counter; each step passes on the
                    // value its own increment produced.
                    FireProgressChangedSafe(Interlocked.Increment(ref _curIndex));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("商品还原失败," + ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }


        private delegate void FireProgressChangedDel(int curValue);

        void FireProgressChangedSafe(int curValue)
        {
            // 如果是从其他线程发出，则进入主线程
            if (ToolServer.InvokeLabel.InvokeRequired == true)
            {
                FireProgressChangedDel del = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(del, new object[] { curValue });
            }
            else
            {
                FireProgressChanged(curValue);
            }
        }

        void FireProgressChanged(int curValue)
        {
            if (_progressChanged != null)
            {
                _progressChanged(curValue, "共 " + _totalCount + " 条商品,已还原名称 " + curValue + " 条，剩余 " + (_totalCount-_curIndex) + "条!");
            }

            // Each Increment returns a distinct value, so with 5 items exactly one call sees 5 and
            // fires RestoreFinished; after Stop the count never reaches the total and completion
            // does not fire.
            if (curValue >= _totalCount)
            {
                FireRestoreFinishedSafe(_idList);
            }
        }

        /// <summary>
        /// This only clears the flag; the workers notice it before their next item.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        public event RestoreFinished RestoreFinished
        {
            add
            {
                _restoreFinished += value;
            }
            remove
            {
                _restoreFinished -= value;
            }
        }

        private delegate void RestoreFinishedDel(IList<int> itemIdList);
        #endregion
    }
}
