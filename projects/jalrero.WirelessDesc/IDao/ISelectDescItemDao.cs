using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.WirelessDesc.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;
using jalrero.WirelessDesc.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.WirelessDesc.IDao
{
    public interface ISelectDescItemDao
    {
        IList<Shop_item> GetShopItem(int shopId, int state, string itemNameOrCode, string sortId, bool excludeCreateDesc);
        void DeleteHistoryData(int shopId);
        IList<Sp_waitDownloadItem> GetAllWaitDownloadItem(int taskId, int shopId, int state);
        IList<Sp_generateItem> GetAllGenerateItem(int taskId, int shopId,int state);
        IList<Sp_generateItem> GetAllGenerateItemByOnlineKey(int taskId, int shopId, IList<string> listOnlineKey);
        IList<Sp_wirelessDesc> GetAllSpWirelessDesc();
        IList<Sp_itemContent> GetAllSpItemContent();
        IList<Sp_item> GetAllSpItem(int shopId);
        void UpdateSPGenerateItem(int shopId, string onlineKey, int state);
        void UpdateSpWirelessDesc(int itemId, string wirelessDesc);
        void AddWaitDownLoadItem(IList<Sp_waitDownloadItem> listWaitDownloadItem);
        void ClearWireDesc(int taskId, IList<string> listOnlineKey);
        string GetStrSpProperty(int spId, int nameLength);
    }
}
