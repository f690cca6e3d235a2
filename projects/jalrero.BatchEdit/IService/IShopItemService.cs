using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchEdit.IService
{
    /// <summary>
    /// 网店商品服务：查询网店商品、高级搜索、保存待下载商品（实现：ShopItemService）
    /// </summary>
    public interface IShopItemService : IServiceBase
    {
        IList<Shop_item> GetShopItem(int shopId, string itemNameOrCode, bool excludeHistoryData);

        void DeleteHistoryData();

        IList<Shop_item> HighSearch(int shopId, string itemNameOrCode, int state, int[] shopSortIds, int sysSortId, bool excludeHistoryData);

        void AddWaitDownLoadItem(IList<Sp_waitDownloadItem> listWaitDownloadItem);
    }
}
