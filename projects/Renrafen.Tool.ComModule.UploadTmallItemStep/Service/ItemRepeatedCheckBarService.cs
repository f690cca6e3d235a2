/*
 * Checks a task's pending items for ones that already exist in the shop, using up to three
 * background threads. It reports progress and the final list of found items through two events
 * raised on the UI thread. CheckRepeatSpitemList deals the items round-robin into three lists and
 * resets the shared counters and result list under _lockObj. It then starts one thread per
 * non-empty list. Each worker queries the data-access object item by item, adds hits to
 * CheckRepeatSpitemResult and advances _curIndex under the lock. When _curIndex reaches
 * _totalCount, the finished event fires with the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Renrafen.ToolBox.Tool;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IService;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IDao;
using Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Service
{
    public class ItemRepeatedCheckBarService : CommonBaseService, IItemRepeatedCheckBarService
    {
        #region 构造函数和私有数据
        /// <summary>
        /// The injected data-access object is also registered with the base service, as the other
        /// services here do.
        /// </summary>
        public ItemRepeatedCheckBarService(IItemRepeatedCheckBarDao itemRepeatedCheckBarDao)
        {
            _itemRepeatedCheckBarDao = itemRepeatedCheckBarDao;
            RegisterDao(_itemRepeatedCheckBarDao);
        }

        private IItemRepeatedCheckBarDao _itemRepeatedCheckBarDao = null;
        /// <summary>
        /// Cleared by Stop and set by each new run. Workers read it only before each item, so a
        /// stop takes effect between items, not during a data-access call.
        /// </summary>
        private bool _inExc = false;
        /// <summary>
        /// Counts items handled across all three workers, whether the check found a match, found
        /// none or threw. It changes only under _lockObj.
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// Item count of the current run. It is used for the progress text and for deciding when
        /// the run is finished.
        /// </summary>
        private int _totalCount = 0;
        // The lists handed to the workers of the latest run; workers of earlier runs stop adding.
        private List<object> _runLists = new List<object>();

        #endregion

        #region IItemRepeatedCheckBarService 成员
        public IList<CheckRepeatSpitemViewEntity> NeedCheckRepeatSpitemList(int taskId)
        {
            return _itemRepeatedCheckBarDao.NeedCheckRepeatSpitemList(taskId);
        }

        /// <summary>
        /// Collects the items found to exist in the shop. Each run gets a fresh list, and that list
        /// is what the finished event hands out.
        /// </summary>
        private IList<CheckRepeatSpitemViewEntity> CheckRepeatSpitemResult = null;

        public void CheckRepeatSpitemList(IList<CheckRepeatSpitemViewEntity> needCheckRepeatSpitemList)
        {
            // With nothing to check, the finished event fires at once with an empty list, no
            // thread starts and no progress event is raised.
            if (needCheckRepeatSpitemList == null || needCheckRepeatSpitemList.Count == 0)
            {
                //需求检测的商品数量为0，则直接通知检测完成
                FireCheckFinishedSafe(new List<CheckRepeatSpitemViewEntity>());
            }
            else
            {
                IList<CheckRepeatSpitemViewEntity> list0 = new List<CheckRepeatSpitemViewEntity>();
                IList<CheckRepeatSpitemViewEntity> list1 = new List<CheckRepeatSpitemViewEntity>();
                IList<CheckRepeatSpitemViewEntity> list2 = new List<CheckRepeatSpitemViewEntity>();
                //分为三组
                for (int i = 0; i < needCheckRepeatSpitemList.Count; i++)
                {
                    // Items are dealt by index. With 7 items, list0 gets indexes 0, 3 and 6, list1
                    // gets 1 and 4, and list2 gets 2 and 5, so group sizes differ by at most one.
                    if (i % 3 == 0)
                    {
                        list0.Add(needCheckRepeatSpitemList[i]);
                    }
                    else if (i % 3 == 1)
                    {
                        list1.Add(needCheckRepeatSpitemList[i]);
                    }
                    else
                    {
                        list2.Add(needCheckRepeatSpitemList[i]);
                    }
                }
                // The counters, the results and the run's lists are swapped together under the
                // lock. A worker from an earlier run checks _runLists under the same lock, so it
                // cannot add to the new results or advance the new count.
                lock (_lockObj)
                {
                    _totalCount = needCheckRepeatSpitemList.Count;
                    _curIndex = 0;
                    //用于保存需要删除的商品
                    CheckRepeatSpitemResult = new List<CheckRepeatSpitemViewEntity>();
                    _runLists = new List<object> { list0, list1, list2 };
                }
                // Set before any thread starts, so each worker's first check passes; this also
                // undoes an earlier Stop.
                _inExc = true;
                //根据分组开启三个线程同时进行检验
                if (list0.Count > 0)
                {
                    // Empty groups get no thread, so with 2 items only list0 and list1 are checked
                    // on their own threads. Background threads do not keep the process alive on
                    // exit.
                    Thread thread = new Thread(new ParameterizedThreadStart(ItemIsExistInShop));
                    thread.IsBackground = true;
                    thread.Start(list0);
                }
                if (list1.Count > 0)
                {
                    Thread thread = new Thread(new ParameterizedThreadStart(ItemIsExistInShop));
                    thread.IsBackground = true;
                    thread.Start(list1);
                }
                if (list2.Count > 0)
                {
                    Thread thread = new Thread(new ParameterizedThreadStart(ItemIsExistInShop));
                    thread.IsBackground = true;
                    thread.Start(list2);
                }
            }
        }

        /// <summary>
        /// Static, so this one lock is shared by every instance of the service.
        /// </summary>
        private static object _lockObj = new object();
        /// <summary>
        /// Worker body for one group. It loops over its items and leaves early when the run is
        /// stopped or replaced; in that case no finished event is raised for it.
        /// </summary>
        private void ItemIsExistInShop(object parm)
        {
            try
            {
                bool result = false;

                #region 变量数据类型校验

                // The list passed to Thread.Start also serves as this worker's identity, and is
                // compared against _runLists to tell whether it belongs to the latest run.
                IList<CheckRepeatSpitemViewEntity> checkSpItemList = parm as IList<CheckRepeatSpitemViewEntity>;

                // This raises the finished event with the null or empty list itself, not with the
                // shared results. CheckRepeatSpitemList itself never starts a thread for an empty
                // group.
                if (checkSpItemList == null || checkSpItemList.Count <= 0)
                {
                    FireCheckFinishedSafe(checkSpItemList);
                    return;
                }
                #endregion
                int cpu = 0;
                for (int i = 0; i < checkSpItemList.Count; i++)
                {
                    // Checked before each item. After Stop or a newer run, the worker returns
                    // before touching the data-access object again.
                    if (!this._inExc || !_runLists.Contains(parm))
                    {
                        return;
                    }
                    try
                    {
                        //查看数据中该商品ID是否有相同的
                        result = _itemRepeatedCheckBarDao.ItemIsExistInShop(checkSpItemList[i]);
                        if (result)
                        {
                            lock (_lockObj)
                            {
                                // Re-checked under the lock because a newer run may have started
                                // during the data-access call, and a hit must not land in that
                                // run's results.
                                if (!_runLists.Contains(parm))
                                {
                                    return;
                                }
                                CheckRepeatSpitemResult.Add(checkSpItemList[i]);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed check is logged and the item still counts as handled, so the
                        // run can still reach _totalCount and finish. The item is not added to the
                        // results.
                        Log.WriteLog("检测商品" + cpu + "失败", ex);
                    }
                    //通知刷新进度条
                    lock (_lockObj)
                    {
                        if (!_runLists.Contains(parm))
                        {
                            return;
                        }
                        // Incrementing and raising progress inside the same lock means exactly one
                        // call sees the final count. With 7 items, the seventh increment makes
                        // _curIndex 7, equal to _totalCount, and that call also raises the
                        // finished event.
                        this._curIndex++;
                        FireProgressChangedSafe(_curIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("检测商品失败", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

       

        /// <summary>
        /// Only clears the flag. A data-access call already under way still completes and, because
        /// that path checks _runLists rather than this flag, its item can still be added and
        /// counted.
        /// </summary>
        public void Stop()
        {
            this._inExc = false;
        }


        #endregion
        #region CheckProgress 事件
        public event CheckProgressChanged ProgressChanged;

        /// <summary>
        /// Reached on the UI thread through FireProgressChangedSafe. With 10 items and curValue 4,
        /// the text reports 4 checked and 6 remaining.
        /// </summary>
        private void FireProgressChanged(int curValue)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(curValue, "共 " + _totalCount + " 条商品,已检测 " + curValue + " 条，剩余 " + (_totalCount - curValue) + "条!");
            }
            // This reads the shared _curIndex rather than curValue; under the caller's lock both
            // hold the same number.
            if (_curIndex >= _totalCount)
            {
                FireCheckFinishedSafe(CheckRepeatSpitemResult);
            }
        }

        /// <summary>
        /// 线程安全的方式触发检测进度消息
        /// </summary>
        /// <param name="curValue">当前进度</param>
        private void FireProgressChangedSafe(int curValue)
        {
            // Invoke waits until the UI thread has run the handlers, so they run while the calling
            // worker still holds _lockObj.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(new FireProgressChangedDel(FireProgressChanged), new Object[] { curValue });
            }
            else
            {
                FireProgressChanged(curValue);
            }
        }
        #endregion

        #region CheckFinished 事件
        /// <summary>
        /// 检测完成
        /// </summary>
        public event CheckFinished CheckFinished;

        /// <summary>
        /// 触发检测完成消息
        /// </summary>
        private void FireCheckFinished(IList<CheckRepeatSpitemViewEntity> checkRepeatSpitemResult)
        {
            if (this.CheckFinished != null)
            {
                this.CheckFinished(checkRepeatSpitemResult);
            }
        }

        /// <summary>
        /// 线程安全的方式触发检测完成消息
        /// </summary>
        private void FireCheckFinishedSafe(IList<CheckRepeatSpitemViewEntity> checkRepeatSpitemResult)
        {
            // Marshals the finished event onto the thread that owns InvokeLabel in the same way,
            // so handlers may touch controls directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(new FireCheckFinishedDel(FireCheckFinished), new Object[] { checkRepeatSpitemResult });
            }
            else
            {
                FireCheckFinished(checkRepeatSpitemResult);
            }
        }
        #endregion
        #region 线程中用的委托
        /// <summary>
        /// These delegates match the raise methods' signatures so that Control.Invoke can call them
        /// with the packed argument array.
        /// </summary>
        private delegate void FireProgressChangedDel(int curValue);
        private delegate void FireCheckFinishedDel(IList<CheckRepeatSpitemViewEntity> checkRepeatSpitemResult);
        #endregion
    }
}
