using Renrafen.CommonUtil;
using Renrafen.DataUtil.Interface;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.DbEntity.Enum;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.IDao;

namespace jalrero.ToTaoBaoDataPackage.IDao
{
    /// <summary>What the tool's SelectDescItemDao offers its callers (written from the class in the part folder).</summary>
    public interface ISelectDescItemDao
    {
        IList<Renrafen.Tool.ComModule.DbEntity.Shop_item> GetShopItem(int shopId, int state, string itemNameOrCode, string sortId, bool excludeCreateDesc);
        void DeleteHistoryData(int shopId);
        IList<Sp_waitDownloadItem> GetAllWaitDownloadItem(int taskId, int shopId,int state);
        IList<Sp_generateItem> GetAllGenerateItem(int taskId, int shopId, int state);
        IList<Sp_generateItem> GetAllGenerateItemByOnlineKey(int taskId, int shopId, IList<string> listOnlineKey);
        IList<jalrero.ToTaoBaoDataPackage.DbEntity.Sp_wirelessDesc> GetAllSpWirelessDesc();
        IList<Renrafen.Tool.ComModule.DbEntity.Sp_itemContent> GetAllSpItemContent();
        IList<Sp_item> GetAllSpItem(int shopId);
        void UpdateSPGenerateItem(int shopId,string onlineKey, int state);
        void UpdateSpWirelessDesc(int itemId, string wirelessDesc);
        void AddWaitDownLoadItem(IList<Sp_waitDownloadItem> listWaitDownloadItem);
        void ClearWireDesc(int taskId, IList<string> listOnlineKey);
        string GetStrSpProperty(int spId,int nameLength);
    }
}
