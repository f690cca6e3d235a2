/*
 * Finds items in a child task's source shop for copying, can drop items already logged as history
 * between the same source and target shops, and saves pending-download items stamped with the
 * task's source shop and system. BaseSearch and HighSearch both work out the source and target
 * shop IDs from the child task. They then run a DAO search scoped to the source shop and, if
 * asked, pass the result through ExecHistoryData, which matches items to history by Onlinekey. A
 * missing child task gives shop ID 0 rather than an error, and searches and saves go ahead with
 * that value.
 */
using System.Collections.Generic;
using jalrero.CopyTool.IDao;
using jalrero.CopyTool.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Entities = Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.CopyTool.Service
{
    /// <summary>
    /// 子任务服务类 - 选择宝贝
    /// </summary>
    public class ChooseItemService : IChooseItemService, IServiceBase
    {
        /// <summary>
        /// Supplies child tasks, item searches, history records and persistence; assigned once in
        /// the constructor and not replaced.
        /// </summary>
        private IChooseItemDao _dao;

        public ChooseItemService(IChooseItemDao dao)
        {
            _dao = dao;
        }

        public IList<Entities.Shop_item> BaseSearch(int taskId, bool excludeHistoryData, string nameOrCode)
        {
            // GetFromShopId and GetToShopId each call GetChildTask, so every search fetches the
            // same child task twice.
            int fromShopId = GetFromShopId(taskId);
            int toShopId = GetToShopId(taskId);

            // The search is scoped to the source shop only; the target shop matters only for the
            // history filter below.
            IList<Entities.Shop_item> list = _dao.BaseSearch(nameOrCode, fromShopId);
            if (excludeHistoryData)
                return ExecHistoryData(fromShopId, toShopId, list);
            else
                return list;
        }

        public IList<Entities.Shop_item> HighSearch(int taskId, string itemNameOrCode, int state, int[] shopSortIds, int sysSortId, bool excludeHistoryData)
        {
            int fromShopId = GetFromShopId(taskId);
            int toShopId = GetToShopId(taskId);

            IList<Entities.Shop_item> list = _dao.HighSearch(fromShopId, itemNameOrCode, state, shopSortIds, sysSortId);
            if (excludeHistoryData)
                return ExecHistoryData(fromShopId, toShopId, list);
            else
                return list;
        }

        /// <summary>
        /// 处理历史数据
        /// </summary>
        /// <param name="fromShopId">从店铺ID</param>
        /// <param name="toShopId">到店铺ID</param>
        /// <param name="shopItemList">待筛选的宝贝</param>
        private IList<Entities.Shop_item> ExecHistoryData(int fromShopId, int toShopId, IList<Entities.Shop_item> shopItemList)
        {
            // Used as a set of Onlinekeys; the "1" value is never read, and the indexer assignment
            // below tolerates duplicate keys where Add would throw.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            IList<Entities.Shop_item> resultList = new List<Entities.Shop_item>();

            IList<Historydata> historydataList = _dao.GetHistorydataList(fromShopId, toShopId);
            // A null history list returns the input list itself; an empty history list instead
            // yields a new list holding every item.
            if (historydataList != null)
            {
                foreach (var item in historydataList)
                {
                    dict[item.Onlinekey] = "1";
                }

                foreach (var item in shopItemList)
                {
                    // Example: history keys {A, B} and items keyed A, C, A give a result holding
                    // only C; surviving items keep their input order.
                    if (dict.ContainsKey(item.Onlinekey) == false)
                    {
                        resultList.Add(item);
                    }
                }
                return resultList;
            }

            return shopItemList;
        }

        /// <summary>
        /// 得到转入店铺ID
        /// </summary>
        private int GetToShopId(int taskId)
        {
            // 0 means the child task was not found, and callers pass it on to the DAO unchanged.
            int toShopId = 0;
            Entities.Sp_childTask model = _dao.GetChildTask(taskId);
            if (model != null)
                toShopId = model.Toshopid;
            return toShopId;
        }

        /// <summary>
        /// 得到转出店铺ID
        /// </summary>
        public int GetFromShopId(int taskId)
        {
            int fromShopId = 0;
            Entities.Sp_childTask model = _dao.GetChildTask(taskId);
            if (model != null)
                fromShopId = model.Fromshopid;

            return fromShopId;
        }

        public void SaveWaitDownloadItems(int taskId, IList<Entities.Sp_waitDownloadItem> itemList)
        {
            // A null or empty list returns before the child task is looked up or anything is
            // saved.
            if (itemList == null || itemList.Count <= 0)
                return;

            Entities.Sp_childTask model = _dao.GetChildTask(taskId);
            int fromShopId = 0;
            int fromSysId = 0;
            // Without a child task the items are still saved, stamped with shop and system 0.
            if (model != null)
            {
                fromShopId = model.Fromshopid;
                fromSysId = model.Fromsysid;
            }
            
            // Items are changed in place, so the caller's objects carry these IDs after the call.
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].Taskid = taskId;
                itemList[i].Shopid = fromShopId;
                itemList[i].Sysid = fromSysId;
            }
            _dao.SaveWaitDownloadItems(itemList);
        }

        public void ClearHistory(int taskId)
        {
            _dao.ClearHistory(taskId);
        }
    }
}
