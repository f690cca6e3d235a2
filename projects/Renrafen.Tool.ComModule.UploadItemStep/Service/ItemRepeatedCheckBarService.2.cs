/*
 * Checks a task's items against their shop for duplicates, using up to three background threads,
 * and reports progress and a final list of matching items through events raised on the UI thread.
 * CheckRepeatSpitemList splits the items round-robin, resets the shared counter and result under a
 * static lock, and starts one worker per non-empty sublist. Each worker asks the DAO about each
 * item, adds matches to the shared result, and increments the shared counter. When the counter
 * reaches the total, CheckFinished fires with the result. A new run replaces the set of live lists
 * so older workers stop, and Stop makes workers quit before their next item.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;
using Renrafen.Tool.ComModule.UploadItemStep.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.UploadItemStep.IDao;
using Renrafen.Tool.ComModule.UploadItemStep.DaoFactory;

namespace Renrafen.Tool.ComModule.UploadItemStep.Service
{
    #region 验证批量商品中是否存在该类商品
    /// <summary>
    /// Service:验证批量商品中是否存在该类商品实现类
    /// </summary>
    public class ItemRepeatedCheckBarService : CommonBaseService, IItemRepeatedCheckBarService
    {
        private IItemRepeatedCheckBarDao _itemRepeatedCheckBarDao = null;
        /// <summary>
        /// Cleared by Stop; workers read it before each item.
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="itemRepeatedCheckBarDao"></param>
        public ItemRepeatedCheckBarService(IItemRepeatedCheckBarDao itemRepeatedCheckBarDao)
        {
            _itemRepeatedCheckBarDao = itemRepeatedCheckBarDao;
            RegisterDao(_itemRepeatedCheckBarDao);
        }

        /// <summary>
        /// 获取需要检查的重复商品
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public IList<CheckRepeatSpitemViewEntity> NeedCheckRepeatSpitemList(int taskId)
        {
            return _itemRepeatedCheckBarDao.NeedCheckRepeatSpitemList(taskId);
        }


        /// <summary>
        /// Static, so every instance of this service shares one lock, while the counters and lists
        /// are per instance.
        /// </summary>
        static Object _lockObj = new object();
        private int _curIndex = 0;
        private int _totalCount = 0;
        // The lists handed to the workers of the latest run; workers of earlier runs stop adding.
        private List<Object> _runLists = new List<Object>();


        private IList<CheckRepeatSpitemViewEntity> CheckRepeatSpitemResult = null;


        public void CheckRepeatSpitemList(IList<CheckRepeatSpitemViewEntity> needCheckRepeatSpitemList)
        {
            // With no items, the finished event fires at once with an empty list, and no threads
            // start.
            if (needCheckRepeatSpitemList == null || needCheckRepeatSpitemList.Count == 0)
            {
                this.FireCheckFinishedSafe(new List<CheckRepeatSpitemViewEntity>());
                return;
            }

            IList<CheckRepeatSpitemViewEntity> checkList1 = new List<CheckRepeatSpitemViewEntity>();
            IList<CheckRepeatSpitemViewEntity> checkList2 = new List<CheckRepeatSpitemViewEntity>();
            IList<CheckRepeatSpitemViewEntity> checkList3 = new List<CheckRepeatSpitemViewEntity>();
            // Round-robin split. For example, 7 items go to list1 as indices 0, 3 and 6, to list2
            // as 1 and 4, and to list3 as 2 and 5.
            for (int i = 0; i < needCheckRepeatSpitemList.Count; i++)
            {
                if (i % 3 == 0)
                {
                    checkList1.Add(needCheckRepeatSpitemList[i]);
                }
                else if (i % 3 == 1)
                {
                    checkList2.Add(needCheckRepeatSpitemList[i]);
                }
                else
                {
                    checkList3.Add(needCheckRepeatSpitemList[i]);
                }
            }
            // The reset happens under the lock before any worker starts, so workers from an
            // earlier run see the replaced _runLists and stop adding.
            lock (_lockObj)
            {
                _totalCount = needCheckRepeatSpitemList.Count;
                _curIndex = 0;
                CheckRepeatSpitemResult = new List<CheckRepeatSpitemViewEntity>();
                _runLists = new List<Object> { checkList1, checkList2, checkList3 };
            }
            _inExc = true;

            Thread th;
            // Only non-empty sublists get a thread. With 1 or 2 items, only one or two workers
            // run, and the total still matches the items handed out.
            if (checkList1.Count > 0)
            {
                th = new Thread(new ParameterizedThreadStart(ItemIsExistInShop));
                th.IsBackground = true;
                th.Start(checkList1);
            }
            if (checkList2.Count > 0)
            {
                th = new Thread(new ParameterizedThreadStart(ItemIsExistInShop));
                th.IsBackground = true;
                th.Start(checkList2);
            }
            if (checkList3.Count > 0)
            {
                th = new Thread(new ParameterizedThreadStart(ItemIsExistInShop));
                th.IsBackground = true;
                th.Start(checkList3);
            }
        }


        private void ItemIsExistInShop(Object parm)
        {
            try
            {
                bool isExist = false;
                IList<CheckRepeatSpitemViewEntity> needCheckRepeatSpitemList = parm as IList<CheckRepeatSpitemViewEntity>;
                if (needCheckRepeatSpitemList == null || needCheckRepeatSpitemList.Count <= 0)
                {
                    this.FireCheckFinishedSafe(needCheckRepeatSpitemList);
                    return;
                }

                for (var k = 0; k < needCheckRepeatSpitemList.Count; k++)
                {
                    // The worker quits before its next item if Stop was called or a newer run has
                    // replaced its list. In that case the finished event is not raised by this
                    // worker.
                    if (!_inExc || !_runLists.Contains(parm))
                    {
                        return;
                    }
                    try
                    {
                        //如果数据库中已存在店铺，直接取数据库，否则查询淘宝
                        isExist = _itemRepeatedCheckBarDao.ItemIsExistInShop(needCheckRepeatSpitemList[k]);
                        if (isExist)
                        {
                            lock (_lockObj)
                            {
                                // Checked again under the lock, because a new run may have started
                                // while the DAO call was in progress.
                                if (!_runLists.Contains(parm))
                                {
                                    return;
                                }
                                CheckRepeatSpitemResult.Add(needCheckRepeatSpitemList[k]);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // A failed check is logged and the item is not added, but it still counts
                        // toward progress, so the counter can still reach the total.
                        Log.WriteLog("检测商品" + k + "失败", ex);
                    }

                    // The increment and the progress event happen together under the lock, so each
                    // count value is reported once and in order. The UI Invoke runs while the lock
                    // is held.
                    lock (_lockObj)
                    {
                        if (!_runLists.Contains(parm))
                        {
                            return;
                        }
                        _curIndex++;
                        this.FireProgressChangedSafe(_curIndex);
                    }
                }
            }
            catch (Exception exp)
            {
                Log.WriteLog("检测商品失败", exp);
                return;
            }
            finally
            {
                Thread.CurrentThread.Abort();//线程处理完关闭线程
            }
        }

        public void Stop()
        {
            // Only clears the flag. A DAO call already running finishes first, and CheckFinished
            // is not raised for the stopped run.
            _inExc = false;
        }





        public event CheckProgressChanged ProgressChanged;

        public event CheckFinished CheckFinished;

        private delegate void FireProgressChangedDel(Int32 curValue);

        private delegate void FireCheckFinishedDel(IList<CheckRepeatSpitemViewEntity> checkRepeatSpitemResult);

        private void FireProgressChanged(Int32 curValue)
        {
            //发布事件
            if (this.ProgressChanged != null)
            {
                // With _totalCount 7 and curValue 3, the text reports 7 items, 3 checked and 4
                // remaining.
                this.ProgressChanged(curValue, "共 " + _totalCount + " 条商品,已检测 " + curValue + " 条，剩余 " + (_totalCount - curValue) + "条!");
            }
            // The finished event fires from the call whose increment reaches the total. For
            // example, the 7th increment of 7 raises CheckFinished with the collected result.
            if(_curIndex>=_totalCount)
            {
                this.FireCheckFinishedSafe(CheckRepeatSpitemResult);
            }
        }


        private void FireProgressChangedSafe(Int32 curValue)
        {
            // When called from a worker thread, the event is marshalled onto the thread that owns
            // ToolServer.InvokeLabel. Otherwise it is raised directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel fd = new FireProgressChangedDel(FireProgressChanged);
                //使用这种方式调用，只是为了解决显示进度的问题，其他都在另一个线程执行
                ToolServer.InvokeLabel.Invoke(fd, curValue);
            }
            else
            {

                FireProgressChanged(curValue);
            }
        }




        private void FireCheckFinished(IList<CheckRepeatSpitemViewEntity> checkRepeatSpitemResult)
        {
            //发布事件
            if (this.CheckFinished != null)
            {
                this.CheckFinished(checkRepeatSpitemResult);
            }
        }


        private void FireCheckFinishedSafe(IList<CheckRepeatSpitemViewEntity> checkRepeatSpitemResult)
        {
            // Uses the same marshalling as progress, so CheckFinished handlers run on the UI
            // thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireCheckFinishedDel fd = new FireCheckFinishedDel(FireCheckFinished);
                //使用这种方式调用，只是为了解决显示进度的问题，其他都在另一个线程执行
                ToolServer.InvokeLabel.Invoke(fd, checkRepeatSpitemResult);
            }
            else
            {

                FireCheckFinished(checkRepeatSpitemResult);
            }
        }
    }
#endregion
}
