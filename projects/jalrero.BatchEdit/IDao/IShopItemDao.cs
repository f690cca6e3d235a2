using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.BatchEdit.IDao
{
    /// <summary>
    /// 网店商品（shop_item）与已修改商品历史（historydata）的查询（实现：ShopItemDao）
    /// </summary>
    public interface IShopItemDao : IDaoBase
    {
        IList<Shop_item> GetShopItem(int shopId, string itemNameOrCode, bool excludeHistoryData);
        void DeleteHistoryData();
        IList<Shop_item> HighSearch(int shopId,string itemNameOrCode, int state, int[] shopSortIds, int sysSortId);
        void AddWaitDownLoadItem(IList<Sp_waitDownloadItem> listWaitDownloadItem);
        IList<Historydata> GetHistorydataList(int shopId);
    }
}
