/*
 * Forwards shop item queries, clearing of a shop's history data and saving of items waiting to be
 * downloaded to the injected item DAO, adding no logic of its own.
 */
using System.Collections.Generic;
using jalrero.CreateVideo.IDao;
using jalrero.CreateVideo.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.CreateVideo.Service
{
    public class SelectDescItemService: ISelectDescItemService, IServiceBase
    {
        private ISelectDescItemDao _selectDescItemDao;

        public SelectDescItemService(ISelectDescItemDao selectDescItemDao)
        {
            _selectDescItemDao = selectDescItemDao;
        }

        /// <summary>
        /// All filters, including the name-or-code text, sort id and exclusion flag, pass through
        /// unchanged, so the DAO decides how empty values are handled.
        /// </summary>
        public IList<Shop_item> GetShopItem(int shopId, int state, string itemNameOrCode, string sortId, bool excludeCreateDesc)
        {
            return _selectDescItemDao.GetShopItem(shopId, state, itemNameOrCode, sortId, excludeCreateDesc);
        }

        public void DeleteHistoryData(int shopId)
        {
            _selectDescItemDao.DeleteHistoryData(shopId);
        }

        /// <summary>
        /// The whole list goes to the DAO in a single call.
        /// </summary>
        public void AddWaitDownLoadItem(IList<Sp_waitDownloadItem> listWaitDownloadItem)
        {
            _selectDescItemDao.AddWaitDownLoadItem(listWaitDownloadItem);
        }
    }
}
