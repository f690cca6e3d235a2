using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.IDao;
using jalrero.WirelessDesc.IService;

namespace jalrero.WirelessDesc.IService
{
    public interface ISelectDescItemService
    {
        IList<Shop_item> GetShopItem(int shopId, int state, string itemNameOrCode, string sortId, bool excludeCreateDesc);
        void DeleteHistoryData(int shopId);
        void AddWaitDownLoadItem(IList<Sp_waitDownloadItem> listWaitDownloadItem);
    }
}
