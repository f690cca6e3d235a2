/*
 * Copies the items of an earlier task into history records under a new task's shop pair. The
 * records are keyed by Onlinekey, the same key ChooseItemService matches on when it excludes
 * history items. Each record takes its item fields from the old task's items and its source and
 * target IDs from the new task's child task.
 */
using jalrero.CopyTool.IDao;
using jalrero.CopyTool.IService;

using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Entities = Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.CopyTool.Service
{
    /// <summary>
    /// 传输信息服务类
    /// </summary>
    public class TransDetaiService : ITransDetaiService, IServiceBase
    {
        private ITransDetailDao _transDetailDao;

        public TransDetaiService(ITransDetailDao transDetailDao)
        {
            _transDetailDao = transDetailDao;
        }

        /// <summary>
        /// 添加历史数据
        /// </summary>
        /// <param name="oldTaskId">原任务ID</param>
        /// <param name="newTaskId">新任务ID</param>
        public void InsertHistoryData(int oldTaskId, int newTaskId)
        {
            Sp_childTask childTaskModel = _transDetailDao.GetChildTask(newTaskId);
            IList<Entities.Sp_item> list = _transDetailDao.GetSpItemListByTaskId(oldTaskId);
            // Both lookups run before this check; nothing is written if the new child task is
            // missing or the old task has no items.
            if (childTaskModel == null || list == null || list.Count <= 0)
                return;

            IList<Entities.Historydata> historyList = new List<Entities.Historydata>();
            Entities.Historydata historyModel = null;
            foreach (var item in list)
            {
                // System and shop IDs come from the new task's child task, not the old task, so
                // history is filed under the new shop pair.
                historyModel = new Entities.Historydata()
                {
                    Sysid = childTaskModel.Fromsysid,
                    Shopid = childTaskModel.Fromshopid,
                    Itemname = item.Name,
                    Itemcode = item.Code,
                    Onlinekey = item.Onlinekey,
                    Modifytime = System.DateTime.Now,
                    Detailurl = item.Showurl,
                    ToSysid = childTaskModel.Tosysid,
                    ToShopid = childTaskModel.Toshopid
                };
                historyList.Add(historyModel);
            }
            // All records are built first and then inserted in one DAO call.
            _transDetailDao.InsertHistoryData(historyList);
        }
    }
}
