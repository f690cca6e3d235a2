using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.CreateVideo.IDao;
using jalrero.CreateVideo.IService;

namespace jalrero.CreateVideo.IService
{
    /// <summary>
    /// SelectDescItemService的接口（由其实现类和调用处写出）
    /// </summary>
    public interface ISelectDescItemService
    {
        IList<Shop_item> GetShopItem(int shopId, int state, string itemNameOrCode, string sortId, bool excludeCreateDesc);
        void DeleteHistoryData(int shopId);
        void AddWaitDownLoadItem(IList<Sp_waitDownloadItem> listWaitDownloadItem);
    }
}
