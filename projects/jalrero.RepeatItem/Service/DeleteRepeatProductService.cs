/*
 * Deletes duplicate items on a background thread and orders duplicate groups so the item to keep
 * comes first. DeleteRepeateProductList sets the shared _inExc flag and starts StartDelete, which
 * deletes ids one at a time and raises ProgressChanged after each one. StopDelete and the end of
 * the worker both use the same check-and-clear on _inExc, so a run raises completion once, through
 * the control owned by ToolServer.InvokeLabel. The two read methods share one rule for picking a
 * group's keeper: the on-sale item with the most sales (ties go to the later Modifytime), then the
 * newest off-sale item.
 */
using System;
using System.Collections.Generic;
using jalrero.RepeatItem.IService;
using Renrafen.ToolBox.Common;
using jalrero.RepeatItem.IDao;
using jalrero.RepeatItem.DbEntity;
using System.Threading;
using jalrero.RepeatItem.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
namespace jalrero.RepeatItem.Service
{
    /// <summary>
    /// 删除重复商品
    /// </summary>
    public class DeleteRepeatProductService : IDeleteRepeatProductService, IServiceBase
    {

        /// <summary>
        /// Data access for reading duplicate groups and deleting items; set once by the
        /// constructor.
        /// </summary>
        private IDeleteRepeatProductDao _dao;
        /// <summary>
        /// Running flag shared with StopDelete. It is set when a run starts; the worker loop
        /// continues only while it is true, and the completion event fires only when it is still
        /// true afterwards.
        /// </summary>
        private bool _inExc=false;
        /// <summary>
        /// Number of ids processed in the current run. StartDelete resets it, and StopDelete reads
        /// it for the completion count.
        /// </summary>
        private int _count;

        #region 事件

        /// <summary>
        /// Backing delegate for ProgressChanged; the add and remove accessors combine handlers into
        /// it.
        /// </summary>
        private ProgressChangedEventHandler ProgressChangedEve;
        /// <summary>
        /// Signature used to marshal the completion call through Control.Invoke.
        /// </summary>
        private delegate void FireDeleteRepeatProductCompletedDel(int repeatCount);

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
        /// Backing delegate for DeleteRepeatProductCompleted, filled by the accessors below.
        /// </summary>
        private DeleteRepeatProductCompletedEventHandler DeleteRepeatProductCompletedEve;
        public event DeleteRepeatProductCompletedEventHandler DeleteRepeatProductCompleted
        {
            add
            {
                DeleteRepeatProductCompletedEve += value;
            }
            remove
            {
                DeleteRepeatProductCompletedEve -= value;
            }
        }
        /// <summary>
        /// Raises completion on the calling thread; when no handler is attached, nothing happens.
        /// </summary>
        private void FireRepeatDeleteCompleted(int checkedCount)
        {
            if (DeleteRepeatProductCompletedEve != null)
            {
                DeleteRepeatProductCompletedEve(checkedCount);
            }
        }

        /// <summary>
        /// When the caller is not on the thread that owns ToolServer.InvokeLabel, Invoke runs the
        /// handlers on that thread and blocks until they return. Calls already on that thread, such
        /// as StopDelete from the UI, raise directly.
        /// </summary>
        private void FireRepeatDeleteCompletedSafe(int repeatCount)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDeleteRepeatProductCompletedDel del = new FireDeleteRepeatProductCompletedDel(FireRepeatDeleteCompleted);
                ToolServer.InvokeLabel.Invoke(del, new object[] { repeatCount });
            }
            else
            {
                FireRepeatDeleteCompleted(repeatCount);
            }
        }

        /// <summary>
        /// 触发进度条数据变化事件
        /// </summary>
        /// <param name="viewEntity"></param>
        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // Raised on the caller's thread. StartDelete calls it from the worker thread, so
            // handlers that touch controls must marshal the call themselves.
            if (ProgressChangedEve != null)
            {
                ProgressChangedEve(viewEntity);
            }
        }
        #endregion

        /// <summary>
        /// The DAO is supplied by the caller, and every read and delete goes through it.
        /// </summary>
        public DeleteRepeatProductService(IDeleteRepeatProductDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// Reads the groups for the given ids and reorders each group as keeper on sale, keeper off
        /// sale, then the rest in encounter order. Example: group [A sale 1 sales 5, B sale 1 sales
        /// 7, C sale 0 older, D sale 0 newer] becomes [B, D, A, C].
        /// </summary>
        public IList<IList<Sp_repeatItem>> GetAllRepeateItemList(int taskId, IList<int> IdList)
        {
            IList<IList<Sp_repeatItem>> list = _dao.GetRepeateItemListByIds(IdList);
            IList<Sp_repeatItem> reList = new List<Sp_repeatItem>();
            IList<IList<Sp_repeatItem>> restlt = new List<IList<Sp_repeatItem>>();
            foreach (IList<Sp_repeatItem> itemList in list)
            {
                // Each group starts with empty keepers, so a keeper never carries over from the
                // previous group.
                reList = new List<Sp_repeatItem>();
                Sp_repeatItem saleItem = null;
                Sp_repeatItem noSaleItem = null;
                foreach (Sp_repeatItem item in itemList)
                {
                    // The null check must come first, because the following branches read
                    // saleItem.Salesnum. An item that loses to the current best is added to
                    // reList, and so is the old best that an item replaces.
                    if (item.Itemstate == 1 && saleItem == null)
                    {
                        saleItem = item;
                    }
                    else if (item.Itemstate == 1 && item.Salesnum > saleItem.Salesnum)
                    {
                        reList.Add(saleItem);
                        saleItem = item;
                    }
                    else if (item.Itemstate == 1 && item.Salesnum == saleItem.Salesnum && item.Modifytime > saleItem.Modifytime)
                    {
                        reList.Add(saleItem);
                        saleItem = item;
                    }
                    else if (item.Itemstate == 0 && noSaleItem == null)
                    {
                        noSaleItem = item;
                    }
                    else if (item.Itemstate == 0 && item.Modifytime > noSaleItem.Modifytime)
                    {
                        reList.Add(noSaleItem);
                        noSaleItem = item;
                    }
                    else
                    {
                        // Reached by on-sale items that don't beat the keeper (fewer sales, or
                        // equal sales without a later Modifytime), by off-sale items that are not
                        // newer than the kept one, and by items whose Itemstate is neither 0 nor
                        // 1.
                        reList.Add(item);
                    }
                }
                // The off-sale keeper is inserted at 0 before the on-sale keeper, so the final
                // order is on-sale keeper, then off-sale keeper, then the rest. A group with no
                // on-sale item starts with its off-sale keeper.
                if (noSaleItem != null)
                {
                    reList.Insert(0, noSaleItem);
                }
                if (saleItem != null)
                {
                    reList.Insert(0, saleItem);
                }
                restlt.Add(reList);
            }
            return restlt;
        }


        /// <summary>
        /// Applies the same keeper rule to a single flat list read for the ids and returns one
        /// ordered list.
        /// </summary>
        public IList<Sp_repeatItem> GetRepeateItemListByIdList(IList<int> IdList)
        {
            IList<Sp_repeatItem> list = _dao.GetRepeatItemListByIdList(IdList);
            IList<Sp_repeatItem> reList = new List<Sp_repeatItem>();
            Sp_repeatItem saleItem = null;
            Sp_repeatItem noSaleItem = null;
            foreach (Sp_repeatItem item in list)
            {
                if (item.Itemstate == 1 && saleItem==null)
                {
                    saleItem = item;
                }
                else if (item.Itemstate == 1 && item.Salesnum > saleItem.Salesnum)
                {
                    reList.Add(saleItem);
                    saleItem = item;
                }
                else if (item.Itemstate == 1 && item.Salesnum == saleItem.Salesnum && item.Modifytime > saleItem.Modifytime)
                {
                    reList.Add(saleItem);
                    saleItem = item;
                }
                else if (item.Itemstate == 0 && noSaleItem == null)
                {
                    noSaleItem = item;
                }
                else if (item.Itemstate == 0 && item.Modifytime > noSaleItem.Modifytime)
                {
                    reList.Add(noSaleItem);
                    noSaleItem = item;
                }
                else
                {
                    reList.Add(item);
                }
            }
            if (noSaleItem != null)
            {
                reList.Insert(0, noSaleItem);
            }
            if (saleItem != null)
            {
                reList.Insert(0, saleItem);
            }
            return reList;
        }

        /// <summary>
        /// 删除重复商品
        /// </summary>
        /// <param name="itemIds"></param>
        public void DeleteRepeateProductList(IList<int> itemIds)
        {
            // The flag is set on the calling thread before Start, so the worker's first check
            // passes and StopDelete can act at once.
            _inExc = true;
            // A background thread doesn't keep the process alive. The id list is handed over as
            // the thread's object argument.
            new Thread(new ParameterizedThreadStart(StartDelete)) { IsBackground = true }.Start(itemIds);
        }

        private void StartDelete(object itemIdListObj)
        {
            _count = 0;
            // Only a List<int> survives this cast; any other IList gives null, the loop is skipped
            // and completion reports 0.
            IList<int> itemIdList = itemIdListObj as List<int>;
            try
            {
                // One entity is reused and changed for every id, so handlers receive the same
                // instance each time.
                ProgressBarViewEntity entity = new ProgressBarViewEntity();
                if (itemIdList != null && itemIdList.Count > 0)
                {
                    
                    foreach (int itemid in itemIdList)
                    {
                        // Checked before each id. Once StopDelete clears the flag, the remaining
                        // ids are left alone, while a delete already in progress finishes.
                        if (_inExc)
                        {
                            // Counting before the delete means an id whose delete throws is still
                            // included in the count.
                            _count++;
                            _dao.DeleteRepeatItem(itemid);
                            entity.CurValue = _count;
                            entity.MaxValue = itemIdList.Count;
                            // Example: with 3 ids, after the second delete MaxValue is 3, CurValue
                            // is 2 and the remaining count is 1.
                            entity.ProgressInfo = string.Format("共{0}条商品，已删除{1}条，剩余{2}条", entity.MaxValue, entity.CurValue, entity.MaxValue - entity.CurValue);
                            FireProgressChanged(entity);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An exception ends the loop and only its message is logged. The flag is still
                // set, so completion fires below with the count so far.
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            // A run that StopDelete ended has fired its completion there already. Clearing the flag
            // before firing leaves the service ready for the next run. _count is the number of
            // deletes attempted.
            if (_inExc)
            {
                _inExc = false;
                FireRepeatDeleteCompletedSafe(_count);
            }
        }

        /// <summary>
        /// Clears the flag so the worker stops before its next id, then raises completion with the
        /// current count. Because the flag is cleared, the worker doesn't raise it a second time.
        /// With no run active, this does nothing.
        /// </summary>
        public void StopDelete()
        {
            if (_inExc)
            {
                _inExc = false;
                FireRepeatDeleteCompletedSafe(_count);
            }
        }
    }
}
