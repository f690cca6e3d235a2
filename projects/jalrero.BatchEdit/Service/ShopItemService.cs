/*
 * Serves shop item queries, history-data deletion and queued-download inserts by passing each call
 * to the injected DAO. For advanced searches it can also drop items whose online key appears in
 * the shop's history records.
 */
using System.Collections.Generic;
using jalrero.BatchEdit.IDao;
using jalrero.BatchEdit.IService;
using jalrero.BatchEdit.IDao.DaoEntityView;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchEdit.Service
{
    public class ShopItemService : Renrafen.ToolBox.Common.IServiceBase, IShopItemService
    {
        /// <summary>
        /// Set once by the constructor; every public method delegates to it.
        /// </summary>
        private IShopItemDao _dao;

        public ShopItemService(IShopItemDao dao)
        {
            _dao = dao;
        }

        public IList<Shop_item> GetShopItem(int shopId, string itemNameOrCode, bool excludeHistoryData)
        {
            return _dao.GetShopItem(shopId, itemNameOrCode, excludeHistoryData);
        }

        public void DeleteHistoryData() 
        {
            _dao.DeleteHistoryData();
        }

        public IList<Shop_item> HighSearch(int shopId, string itemNameOrCode, int state, int[] shopSortIds, int sysSortId, bool excludeHistoryData)
        {
            IList<Shop_item> ListResult = _dao.HighSearch(shopId, itemNameOrCode, state, shopSortIds, sysSortId);
            if (!excludeHistoryData)
            {
                return ListResult;
            }
            else
            {
                // Unlike GetShopItem, the flag is not passed to the DAO, so the history filter
                // runs in memory here.
                return ExecHistoryData(shopId, ListResult);
            }
        }

        /// <summary>
        /// Changes the given list in place and returns that same list; a null history list leaves
        /// it unchanged.
        /// </summary>
        private IList<Shop_item> ExecHistoryData(int shopId, IList<Shop_item> shopItemList)
        {
            //查询历史发布记录
            IList<Historydata> hisDataList = _dao.GetHistorydataList(shopId);
            if (hisDataList != null)
            {
                Dictionary<string, Historydata> dicHisdataKeys = new Dictionary<string, Historydata>();
                foreach (Historydata item in hisDataList)
                {
                    // Indexer assignment lets duplicate online keys overwrite each other instead
                    // of throwing.
                    dicHisdataKeys[item.Onlinekey] = item;
                }
                for (int i = 0; i < shopItemList.Count; i++)
                {
                    if (dicHisdataKeys.ContainsKey(shopItemList[i].Onlinekey))
                    {
                        shopItemList.RemoveAt(i);
                        // Stepping back rechecks the item that shifted into index i. For items A,
                        // B, C with A and B in history, A is removed, B moves to index 0 and is
                        // removed, and only C remains.
                        i--;
                    }
                }
            }
            return shopItemList;
        }

        public void AddWaitDownLoadItem(IList<Sp_waitDownloadItem> listWaitDownloadItem)
        {
            _dao.AddWaitDownLoadItem(listWaitDownloadItem);
        }
    }
}
