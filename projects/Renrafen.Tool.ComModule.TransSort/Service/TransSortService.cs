// Renrafen.Tool.ComModule.TransSort.Service.TransSortService: the category transfer service (missing from its part), written from ITransSortService, its presenter and the Dao.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransSort.IDao;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.Tool.ComModule.TransSort.IService;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.TransSort.Service
{
    /// <summary>
    /// 类目转换：把转换记录的源类目转换成目标平台的类目，只有一个候选类目时直接分配
    /// </summary>
    internal class TransSortService : CommonBaseService, ITransSortService
    {
        private ITransSortDao _transSortDao;
        private ITransSortResultService _transSortResultService;
        private bool _inExc = false;
        private int _newTaskId = 0;

        public TransSortService(ITransSortDao transSortDao, ITransSortResultService transSortResultService)
        {
            _transSortDao = transSortDao;
            _transSortResultService = transSortResultService;
            RegisterDao(_transSortDao);
        }

        public event TransSortProgressChanged ProgressChanged;

        public event TransSortEnded TransEnded;

        public bool InExc
        {
            get { return _inExc; }
        }

        /// <summary>
        /// 开始转换（后台线程）
        /// </summary>
        public void StartTrans()
        {
            _inExc = true;
            Thread thread = new Thread(Trans);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Trans()
        {
            try
            {
                IList<Sp_transferRecord> records = _transSortDao.GetNotAssingedSortTranferRecords();
                int transferedCount = _transSortDao.GetHasAssignedSortItemCount();
                foreach (Sp_transferRecord record in records)
                {
                    if (!_inExc)
                    {
                        break;
                    }
                    try
                    {
                        IList<Sys_sysSort> sorts = ToolServer.ProductData.ConvertSortToOtherSys(record.Sourcesortid, record.Targetsysid, record.Sourceitemname);
                        if (sorts != null && sorts.Count == 1)
                        {
                            record.Targetsortid = sorts[0].Id;
                            record.Targetsortname = sorts[0].Name;
                            _transSortDao.UpdateTransDetail(record);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                    transferedCount++;
                    FireSafe(() => FireProgressChanged(transferedCount, "正在转换商品类目：" + record.Sourceitemname));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            _inExc = false;
            FireSafe(() => { if (TransEnded != null) TransEnded(_newTaskId); });
        }

        private void FireProgressChanged(int transferedCount, string info)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(transferedCount, info);
            }
        }

        private static void FireSafe(Action action)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(action);
                return;
            }
            action();
        }

        public void Stop()
        {
            _inExc = false;
        }

        public int GetTransferRecordCount()
        {
            return _transSortDao.GetTransferRecordCount();
        }

        /// <summary>
        /// 是否所有的商品都分配好了类目
        /// </summary>
        public bool AllAssignedSort()
        {
            return _transSortDao.GetHasAssignedSortItemCount() == _transSortDao.GetTransferRecordCount();
        }

        public IList<AssignSortItemViewEntity> GetItemSortTransResult()
        {
            _transSortResultService.ToolCode = ToolCode;
            return _transSortResultService.GetItemSortTransResult();
        }

        public void DeleteTransferRecord()
        {
            _transSortDao.DeleteAllTransferRecord();
        }

        public IList<Sp_item> GetAllSpItemByTaskId(int taskId)
        {
            return _transSortDao.GetAllSpItemByTaskId(taskId);
        }

        /// <summary>
        /// 创建转换任务：新任务属于目标网店（带着它的天猫标记），子任务改挂到新任务下
        /// </summary>
        public int CreateTransferTask(int taskId, Sp_childTask spChildTask, int itemCount)
        {
            Sp_task spTask = new Sp_task();
            spTask.Shopid = spChildTask.Toshopid;
            spTask.Sysid = spChildTask.Tosysid;
            Sys_shop toShop = ToolServer.ShopData.GetShopById(spChildTask.Toshopid);
            spTask.Istmall = toShop == null ? 0 : toShop.Istmall;
            _newTaskId = _transSortDao.CreateTransferTask(spTask, spChildTask);
            return _newTaskId;
        }

        public void CreateSpTransferRecord(IList<Sp_item> spItemList, int shopId, int sysId)
        {
            _transSortDao.CreateSpTransferRecord(spItemList, shopId, sysId);
        }

        public int GetSysId()
        {
            return _transSortDao.GetSysId();
        }

        public int GetShopId()
        {
            return _transSortDao.GetShopId();
        }

        /// <summary>
        /// 转换记录中商品编号重复的商品
        /// </summary>
        public IList<CheckRepeatSpitemViewEntity> GetCheckRepeatSpitemViewEntity()
        {
            IList<CheckRepeatSpitemViewEntity> result = new List<CheckRepeatSpitemViewEntity>();
            IList<Sp_transferRecord> records = _transSortDao.GetAllTranferRecord(new string[] { "sourceItemId" });
            string itemIds = string.Join(",", records.Select(r => r.Sourceitemid.ToString()).ToArray());
            IList<Sp_item> items = _transSortDao.GetSpItemListByItemIdList(itemIds) ?? new List<Sp_item>();
            foreach (var group in items.Where(i => !string.IsNullOrEmpty(i.Code)).GroupBy(i => i.Code).Where(g => g.Count() > 1))
            {
                foreach (Sp_item item in group)
                {
                    result.Add(new CheckRepeatSpitemViewEntity { ItemId = item.Id, ItemName = item.Name, ItemCode = item.Code, Photo = item.Photo });
                }
            }
            return result;
        }

        /// <summary>
        /// 删除重复商品的转换记录，其待下载记录标为已删除
        /// </summary>
        public void DeleteRepeatSpitemList(IList<CheckRepeatSpitemViewEntity> iList)
        {
            if (iList == null || iList.Count <= 0)
            {
                return;
            }
            _transSortDao.DeleteRepeatSpitemList(string.Join(",", iList.Select(i => i.ItemId.ToString()).ToArray()));
            foreach (CheckRepeatSpitemViewEntity entity in iList)
            {
                Sp_item item = _transSortDao.GetSpItemById(entity.ItemId);
                if (item != null)
                {
                    _transSortDao.DeleteSpWaitDownItemByOnlinekey(item.Onlinekey);
                }
            }
        }

        public Sp_task GetTaskById(int taskId)
        {
            return _transSortDao.GetTaskById(taskId);
        }

        public Sp_childTask GetChildTaskByTaskId(int taskId)
        {
            return _transSortDao.GetChildTaskByTaskId(taskId);
        }
    }
}
