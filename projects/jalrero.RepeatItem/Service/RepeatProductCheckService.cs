/*
 * Finds duplicate shop items for a task on a background thread and records each duplicate group
 * through the DAO. CheckRepeatProduct loads the task and its shop's items, then starts a worker
 * chosen by rule: name, code or both. The worker walks the list from the end, skips items already
 * covered by a recorded group, and gathers the remaining items that share the key. It then stores
 * the group, removes the current item and reports progress on the UI thread. The shared _inExc
 * flag is false while a worker runs; StopCheck or reaching the last item sets it, and the worker
 * then writes the group count to the task, clears the flag and raises completion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.RepeatItem.IService;
using jalrero.RepeatItem.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.RepeatItem.Common;
using System.Windows.Forms;

namespace jalrero.RepeatItem.Service
{
    public class RepeatProductCheckService : IRepeatProductCheckService, IServiceBase
    {
        /// <summary>
        /// Data access for the task, the shop items, repeat records and the task's repeat total.
        /// </summary>
        private IRepeatProductCheckDao _dao;
        /// <summary>
        /// Kept so the worker writes the repeat total to the same task that CheckRepeatProduct
        /// loaded.
        /// </summary>
        private int _taskId;

        /// <summary>
        /// The loaded task, passed to every InsertRepeatRecord call made by the workers.
        /// </summary>
        private Sp_task _spTask;
        /// <summary>
        /// The shop's items for this check. The worker removes each visited, non-skipped item from
        /// this list, so the list is consumed by the run.
        /// </summary>
        private IList<Shop_item> _itemList;

        /// <summary>
        /// Items visited in the current run, skipped ones included; this is the value sent with
        /// completion.
        /// </summary>
        private int _count;
        /// <summary>
        /// False while a worker runs. StopCheck or reaching the last item sets it to true, and the
        /// worker's final block then resets it to false.
        /// </summary>
        private bool _inExc;



        #region 事件

        private ProgressChangedEventHandler ProgressChangedEve;
        /// <summary>
        /// Signatures used to marshal completion and progress through Control.Invoke.
        /// </summary>
        private delegate void FireRepeatCheckCompletedDel(int repeatCount);
        private delegate void FireProgressChangedDel(ProgressBarViewEntity entity);

        public event ProgressChangedEventHandler ProgressChanged
        {
            add
            {
                ProgressChangedEve += value;
            }
            remove
            {
                ProgressChangedEve -= value;
            }
        }

        /// <summary>
        /// Backing delegate for RepeateCheckCompleted, filled by the accessors below.
        /// </summary>
        private RepeatCheckCompletedEventHandler RepeateCheckCompletedEve;
        public event RepeatCheckCompletedEventHandler RepeateCheckCompleted
        {
            add
            {
                RepeateCheckCompletedEve += value;
            }
            remove
            {
                RepeateCheckCompletedEve -= value;
            }
        }

        /// <summary>
        /// Raises completion on the calling thread; when no handler is attached, nothing happens.
        /// </summary>
        private void FireRepeatCheckCompleted(int checkedCount)
        {
            if (RepeateCheckCompletedEve != null)
            {
                RepeateCheckCompletedEve(checkedCount);
            }
        }

        /// <summary>
        /// Invokes on the thread that owns ToolServer.InvokeLabel when called from the worker;
        /// otherwise raises directly.
        /// </summary>
        private void FireCheckFinishedSafe(int repeatCount)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireRepeatCheckCompletedDel del = new FireRepeatCheckCompletedDel(FireRepeatCheckCompleted);
                ToolServer.InvokeLabel.Invoke(del, new object[] { repeatCount });
            }
            else
            {
                FireRepeatCheckCompleted(repeatCount);
            }
        }
        /// <summary>
        /// 触发进度条数据变化事件
        /// </summary>
        /// <param name="viewEntity"></param>
        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (ProgressChangedEve != null)
            {
                ProgressChangedEve(viewEntity);
            }
        }
        /// <summary>
        /// Invoke waits for the handlers to finish, so they read the shared entity before the
        /// worker changes it for the next item.
        /// </summary>
        private void FireProgressChangedSafe(ProgressBarViewEntity entity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel del = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(del, new object[] { entity });
            }
            else
            {
                FireProgressChanged(entity);
            }
        }
        #endregion
        public RepeatProductCheckService(IRepeatProductCheckDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// Exposes the flag: false while a check runs, and true only between a stop request or the
        /// last item and the worker's final block.
        /// </summary>
        public bool InExc
        {
            get
            {
                return _inExc;
            }
        }

        /// <summary>
        /// 进行下重复商品的检查
        /// </summary>
        /// <param name="taskId"></param>
        public void CheckRepeatProduct(int taskId,int checkRuleChoose)
        {
            _taskId = taskId;
            // If no task is found, no worker starts and no event is raised.
            _spTask = _dao.GetTaskByTaskId(taskId);
            if (_spTask != null)
            {
                _itemList = _dao.GetItemListByShopId(_spTask.Shopid);
                // Cleared here so a stop request or finish left from an earlier run doesn't end
                // this run on its first item.
                _inExc = false;
                // Rule 1 checks names only, rule 2 checks codes only, and any other value checks
                // both.
                if (checkRuleChoose == 1)
                {
                    new Thread(new ParameterizedThreadStart(DoCheckName)) { IsBackground = true }.Start(_itemList);
                }
                else if (checkRuleChoose == 2)
                {
                    new Thread(new ParameterizedThreadStart(DoCheckCode)) { IsBackground = true }.Start(_itemList);
                }
                else
                {
                    new Thread(new ParameterizedThreadStart(DoCheck)) { IsBackground = true }.Start(_itemList);
                }

            }
        }

        /// <summary>
        /// Asks a running check loop to stop. The worker then writes the repeat total and raises
        /// completion.
        /// </summary>
        public void StopCheck()
        {
            if (!_inExc)
            {
                _inExc = true;
            }
        }
        public void UpdateSpTask(int taskId)
        {
            _dao.UpdateSpTask(taskId);
        }

        /// <summary>
        /// Combined check: groups items by equal name (record type 0) and by equal non-empty code
        /// with a different name (record type 1).
        /// </summary>
        private void DoCheck(object itemListObj)
        {
            int repeatCount = 0;
            // Any list type other than List<Shop_item> becomes null here and takes the empty path.
            List<Shop_item> itemList = itemListObj as List<Shop_item>;
            // Each dictionary maps the item a group was built from to the full group, that item
            // included: name groups, code groups and name-and-code groups.
            Dictionary<Shop_item, List<Shop_item>> dicOneUrl = new Dictionary<Shop_item, List<Shop_item>>();
            Dictionary<Shop_item, List<Shop_item>> dicMemo = new Dictionary<Shop_item, List<Shop_item>>();
            Dictionary<Shop_item, List<Shop_item>> dic = new Dictionary<Shop_item, List<Shop_item>>();
            ProgressBarViewEntity viewEntity;
            try
            {
                viewEntity = new ProgressBarViewEntity();
                // An empty list raises completion with 0 at once. The flag stays false, so the
                // repeat total is not written.
                if (itemList == null || itemList.Count == 0)
                {
                    _inExc = false;
                    viewEntity.CurValue = 0;
                    viewEntity.MaxValue = 0;
                    viewEntity.TaskInfo = "商品检测完成";
                    viewEntity.ProgressInfo = string.Format("共{0}条商品，已检测{1}条，剩余{2}条", viewEntity.MaxValue, viewEntity.CurValue, 0);
                    FireCheckFinishedSafe(0);
                }
                else
                {
                    List<Shop_item> nameList = new List<Shop_item>();
                    List<Shop_item> codeList = new List<Shop_item>();
                    List<Shop_item> nameAndCodeList = new List<Shop_item>();
                    bool isBreak = false;
                    _count = 0;
                    int itemTotal = itemList.Count;
                    // Walking backwards means removing itemList[i] after it is processed doesn't
                    // shift the items still to be visited.
                    for (int i = itemList.Count - 1; i >= 0; i--)
                    {
                        if (!_inExc)
                        {
                            // Counted before the skip tests, so skipped items also advance the
                            // count.
                            _count++;
                            isBreak = false;
                            // An item is skipped when a name group already has its name or already
                            // contains it. A name match also keeps the item out of the code test
                            // that follows.
                            if (dicOneUrl.Count != 0)
                            {
                                foreach (KeyValuePair<Shop_item, List<Shop_item>> one in dicOneUrl)
                                {
                                    if (one.Key.Name == itemList[i].Name)
                                    {
                                        isBreak = true;
                                        break;
                                    }
                                    else if (one.Value.Contains(itemList[i]))
                                    {
                                        isBreak = true;
                                        break;
                                    }
                                }
                                if (isBreak)
                                {
                                    // When the skipped item is the last one, setting the flag lets
                                    // the final block run. Without it the worker would end with
                                    // the flag false and raise no completion.
                                    if (_count != itemTotal)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        _inExc = true;
                                        continue;
                                    }
                                }
                            }
                            // Code groups are matched only on non-empty codes, so items without a
                            // code are never skipped for having an empty code.
                            if (dicMemo.Count != 0)
                            {
                                foreach (KeyValuePair<Shop_item, List<Shop_item>> two in dicMemo)
                                {
                                    if (two.Key.Code == itemList[i].Code && !string.IsNullOrEmpty(two.Key.Code))
                                    {
                                        isBreak = true;
                                        break;
                                    }
                                    else if (two.Value.Contains(itemList[i]))
                                    {
                                        isBreak = true;
                                        break;
                                    }
                                }
                                if (isBreak)
                                {
                                    if (_count != itemTotal)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        _inExc = true;
                                        continue;
                                    }
                                }
                            }
                            if (dic.Count != 0)
                            {
                                foreach (KeyValuePair<Shop_item, List<Shop_item>> three in dic)
                                {
                                    if (three.Key.Code == itemList[i].Code && three.Key.Name == itemList[i].Name && !string.IsNullOrEmpty(three.Key.Code))
                                    {
                                        isBreak = true;
                                        break;
                                    }
                                }
                                if (isBreak)
                                {
                                    if (_count != itemTotal)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        _inExc = true;
                                        continue;
                                    }
                                }
                            }
                            // Only items still in the list are matched, so a group never takes in
                            // items that were processed and removed earlier.
                            nameList = itemList.FindAll(p => p.Name == itemList[i].Name && p.Id != itemList[i].Id);
                            if (!string.IsNullOrEmpty(itemList[i].Code))
                            {
                                // Requiring a different name keeps items that already share a name
                                // with the current item out of its code group.
                                codeList = itemList.FindAll(p => p.Name != itemList[i].Name && p.Code == itemList[i].Code && p.Id != itemList[i].Id);
                            }
                            // The group gets the current item added, is saved as type 0 and is
                            // stored under that item. The item is removed right after, so it can't
                            // become a key twice.
                            if (nameList.Count > 0)
                            {
                                nameList.Add(itemList[i]);
                                _dao.InsertRepeatRecord(_spTask, itemList[i], nameList, 0);
                                dicOneUrl.Add(itemList[i], nameList);
                            }
                            if (codeList.Count > 0)
                            {
                                codeList.Add(itemList[i]);
                                _dao.InsertRepeatRecord(_spTask, itemList[i], codeList, 1);
                                dicMemo.Add(itemList[i], codeList);
                            }
                            if (nameAndCodeList.Count > 0)
                            {
                                nameAndCodeList.Add(itemList[i]);
                                _dao.InsertRepeatRecord(_spTask, itemList[i], nameAndCodeList, 2);
                                dic.Add(itemList[i], nameAndCodeList);
                            }
                            // Resetting is needed because codeList is reassigned only when the
                            // code is non-empty. Without it, an item with no code would record the
                            // previous item's group again.
                            nameList = new List<Shop_item>();
                            codeList = new List<Shop_item>();
                            nameAndCodeList = new List<Shop_item>();
                            itemList.Remove(itemList[i]);
                            //进度条通知
                            viewEntity.CurValue = _count;
                            viewEntity.MaxValue = itemTotal;
                            // The total counts groups, not items. Example: items named x with ids
                            // 1, 2, 3 visited from id 3 give one group [1, 2, 3]; ids 2 and 1 are
                            // then skipped, so the total is 1 and _count is 3.
                            repeatCount = dicOneUrl.Count+dicMemo.Count+dic.Count;
                            viewEntity.repeatValue = repeatCount;
                            // Progress is raised only for items that are not skipped, so after
                            // skips CurValue jumps. Example: 10 items with 4 counted shows 10, 4
                            // and 6 remaining.
                            viewEntity.ProgressInfo = string.Format("共{0}条商品，已检测{1}条，剩余{2}条", viewEntity.MaxValue, viewEntity.CurValue, itemTotal-_count);
                            FireProgressChangedSafe(viewEntity);
                            // Reaching the last item sets the flag so the final block writes the
                            // total and raises completion.
                            if (_count == itemTotal)
                            {
                                _inExc = true;
                            }
                        }
                        else
                        {
                            // A stop request ends the loop at the next item, and the final block
                            // still runs with the groups found so far.
                            _inExc = true;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // After an exception the flag is usually still false, so neither the total nor
                // completion is produced for that run.
                Log.WriteLog(ex.Message);
            }
            // Runs after a finish or a stop: writes the group count to the task, clears the flag
            // for the next run and raises completion with the visited count.
            if (_inExc)
            {
                //完成前，先修改sp_task->checkeditemnum字段
                _dao.UpdateRepeateNum(_taskId, repeatCount);
                _inExc = false;
                FireCheckFinishedSafe(_count);
                // On the worker thread InvokeRequired is true, so the thread is ended with
                // Thread.Abort after completion has been delivered.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }

        }
        /// <summary>
        /// Name-only check: the same walk as DoCheck, but it builds only name groups, saved as
        /// record type 0.
        /// </summary>
        private void DoCheckName(object itemListObj)
        {
            int  repeatCount = 0;
            List<Shop_item> itemList = itemListObj as List<Shop_item>;
            Dictionary<Shop_item, List<Shop_item>> dicOneUrl = new Dictionary<Shop_item, List<Shop_item>>();
            ProgressBarViewEntity viewEntity;
            try
            {
                viewEntity = new ProgressBarViewEntity();
                if (itemList == null || itemList.Count == 0)
                {
                    _inExc = false;
                    viewEntity.CurValue = 0;
                    viewEntity.MaxValue = 0;
                    viewEntity.TaskInfo = "商品检测完成";
                    viewEntity.ProgressInfo = string.Format("共{0}条商品，已检测{1}条，剩余{2}条", viewEntity.MaxValue, viewEntity.CurValue, 0);
                    FireCheckFinishedSafe(0);
                }
                else
                {
                    List<Shop_item> nameList = new List<Shop_item>();
                    bool isBreak = false;
                    _count = 0;
                    int itemTotal = itemList.Count;
                    for (int i = itemList.Count - 1; i >= 0; i--)
                    {
                        if (!_inExc)
                        {
                            _count++;
                            isBreak = false;
                            // An item is skipped when an existing name group already has its name
                            // or contains it.
                            if (dicOneUrl.Count != 0)
                            {
                                foreach (KeyValuePair<Shop_item, List<Shop_item>> one in dicOneUrl)
                                {
                                    if (one.Key.Name == itemList[i].Name)
                                    {
                                        isBreak = true;
                                        break;
                                    }
                                    else if (one.Value.Contains(itemList[i]))
                                    {
                                        isBreak = true;
                                        break;
                                    }
                                }
                                if (isBreak)
                                {
                                    if (_count != itemTotal)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        // Sets the flag for a skipped last item so the final block
                                        // still runs.
                                        _inExc = true;
                                        continue;
                                    }
                                }
                            }

                            // Matches items still in the list with the same name and a different
                            // Id.
                            nameList = itemList.FindAll(p => p.Name == itemList[i].Name && p.Id != itemList[i].Id);
                            if (nameList.Count > 0)
                            {
                                nameList.Add(itemList[i]);
                                _dao.InsertRepeatRecord(_spTask, itemList[i], nameList, 0);
                                dicOneUrl.Add(itemList[i], nameList);
                            }
                            nameList = new List<Shop_item>();
                            itemList.Remove(itemList[i]);
                            //进度条通知
                            viewEntity.CurValue = _count;
                            viewEntity.MaxValue = itemTotal;
                            // Here the total is the number of name groups.
                            repeatCount = dicOneUrl.Count;
                            viewEntity.repeatValue = repeatCount;
                            viewEntity.ProgressInfo = string.Format("共{0}条商品，已检测{1}条，剩余{2}条", viewEntity.MaxValue, viewEntity.CurValue, itemTotal - _count);
                            FireProgressChangedSafe(viewEntity);
                            if (_count == itemTotal)
                            {
                                _inExc = true;
                            }
                        }
                        else
                        {
                            _inExc = true;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
            // The same final step as DoCheck: write the total, clear the flag, raise completion,
            // then end the worker thread.
            if (_inExc)
            {
                //完成前，先修改sp_task->checkeditemnum字段
                _dao.UpdateRepeateNum(_taskId, repeatCount);
                _inExc = false;
                FireCheckFinishedSafe(_count);
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }

        }
        /// <summary>
        /// Code-only check: groups items by equal non-empty code whatever their names, saved as
        /// record type 1.
        /// </summary>
        private void DoCheckCode(object itemListObj)
        {
            int repeatCount = 0;
            List<Shop_item> itemList = itemListObj as List<Shop_item>;
            Dictionary<Shop_item, List<Shop_item>> dicOneUrl = new Dictionary<Shop_item, List<Shop_item>>();
            ProgressBarViewEntity viewEntity;
            try
            {
                viewEntity = new ProgressBarViewEntity();
                if (itemList == null || itemList.Count == 0)
                {
                    _inExc = false;
                    viewEntity.CurValue = 0;
                    viewEntity.MaxValue = 0;
                    viewEntity.TaskInfo = "商品检测完成";
                    viewEntity.ProgressInfo = string.Format("共{0}条商品，已检测{1}条，剩余{2}条", viewEntity.MaxValue, viewEntity.CurValue, 0);
                    FireCheckFinishedSafe(0);
                }
                else
                {
                    List<Shop_item> codeList = new List<Shop_item>();
                    bool isBreak = false;
                    _count = 0;
                    int itemTotal = itemList.Count;
                    for (int i = itemList.Count - 1; i >= 0; i--)
                    {
                        if (!_inExc)
                        {
                            _count++;
                            isBreak = false;
                            if (dicOneUrl.Count != 0)
                            {
                                foreach (KeyValuePair<Shop_item, List<Shop_item>> one in dicOneUrl)
                                {
                                    // The key's code must be non-empty, so items without a code
                                    // are never skipped on code alone.
                                    if (one.Key.Code == itemList[i].Code && !string.IsNullOrEmpty(one.Key.Code))
                                    {
                                        isBreak = true;
                                        break;
                                    }
                                    else if (one.Value.Contains(itemList[i]))
                                    {
                                        isBreak = true;
                                        break;
                                    }
                                }
                                if (isBreak)
                                {
                                    if (_count != itemTotal)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        _inExc = true;
                                        continue;
                                    }
                                }
                            }
                            // Items with an empty code keep the empty list set at the end of the
                            // previous pass, so they form no group.
                            if (!string.IsNullOrEmpty(itemList[i].Code))
                            {
                                codeList = itemList.FindAll(p => p.Code == itemList[i].Code && p.Id != itemList[i].Id);
                            }
                            if (codeList.Count > 0)
                            {
                                codeList.Add(itemList[i]);
                                _dao.InsertRepeatRecord(_spTask, itemList[i], codeList, 1);
                                dicOneUrl.Add(itemList[i], codeList);
                            }
                            // The reset is what keeps an item without a code from reusing the
                            // previous item's group.
                            codeList = new List<Shop_item>();
                            itemList.Remove(itemList[i]);
                            //进度条通知
                            viewEntity.CurValue = _count;
                            viewEntity.MaxValue = itemTotal;
                            // Here the total is the number of code groups.
                            repeatCount = dicOneUrl.Count;
                            viewEntity.repeatValue = repeatCount;
                            viewEntity.ProgressInfo = string.Format("共{0}条商品，已检测{1}条，剩余{2}条", viewEntity.MaxValue, viewEntity.CurValue, itemTotal - _count);
                            FireProgressChangedSafe(viewEntity);
                            if (_count == itemTotal)
                            {
                                _inExc = true;
                            }
                        }
                        else
                        {
                            _inExc = true;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
            // The same final step as the other checks: write the total, clear the flag, raise
            // completion, then end the worker thread.
            if (_inExc)
            {
                //完成前，先修改sp_task->checkeditemnum字段
                _dao.UpdateRepeateNum(_taskId, repeatCount);
                _inExc = false;
                FireCheckFinishedSafe(_count);
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }

        }
    }
}
