using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using jalrero.ToTaoBaoDataPackage.IDao;

namespace jalrero.ToTaoBaoDataPackage.IService
{
    /// <summary>What the tool's SelectDescItemService offers its callers (written from the class in the part folder).</summary>
    public interface ISelectDescItemService
    {
        IList<Shop_item> GetShopItem(int shopId, int state, string itemNameOrCode, string sortId, bool excludeCreateDesc);
        void DeleteHistoryData(int shopId);
        void AddWaitDownLoadItem(IList<Sp_waitDownloadItem> listWaitDownloadItem);
    }
}
