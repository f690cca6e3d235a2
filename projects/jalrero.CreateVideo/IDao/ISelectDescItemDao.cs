using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.DbFactory;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbFactory;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IDao;

namespace jalrero.CreateVideo.IDao
{
    /// <summary>
    /// SelectDescItemDao的接口（由其实现类和调用处写出）
    /// </summary>
    public interface ISelectDescItemDao
    {
        IList<Shop_item> GetShopItem(int shopId, int state, string itemNameOrCode, string sortId, bool excludeCreateDesc);
        void DeleteHistoryData(int shopId);
        IList<Sp_waitDownloadItem> GetAllWaitDownloadItem(int taskId, int shopId, int state);
        IList<Sp_itemContent> GetAllSpItemContent();
        IList<Sp_item> GetAllSpItem(int shopId);
        void UpdateSPGenerateItem(int shopId, string onlineKey, int state);
        void UpdateSpWirelessDesc(int itemId, string wirelessDesc);
        void AddWaitDownLoadItem(IList<Sp_waitDownloadItem> listWaitDownloadItem);
        void ClearWireDesc(int taskId, IList<string> listOnlineKey);
        string GetStrSpProperty(int spId, int nameLength);
    }
}
