/*
 * Forwards item selection, history deletion and wait-download inserts unchanged to the
 * ISelectDescItemDao given to the constructor. It adds no checks of its own, so null or empty
 * arguments reach the DAO as they are.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.ToTaoBaoDataPackage.IDao;

namespace jalrero.ToTaoBaoDataPackage.Service
{
    public class SelectDescItemService:IService.ISelectDescItemService, Renrafen.ToolBox.Common.IServiceBase
    {
        private ISelectDescItemDao _selectDescItemDao;
        public SelectDescItemService(ISelectDescItemDao selectDescItemDao)
        {
            this._selectDescItemDao = selectDescItemDao;
        }

        #region ISelectDescItemService 成员

        /// <summary>
        /// Arguments are passed in the same order, so all filtering by state, name or code, sort id
        /// and excluded descriptions is decided by the DAO.
        /// </summary>
        public IList<Shop_item> GetShopItem(int shopId, int state, string itemNameOrCode, string sortId, bool excludeCreateDesc)
        {
            return _selectDescItemDao.GetShopItem(shopId, state, itemNameOrCode,sortId, excludeCreateDesc);
        }

        public void DeleteHistoryData(int shopId)
        {
            _selectDescItemDao.DeleteHistoryData(shopId);
        }

        public void AddWaitDownLoadItem(IList<Sp_waitDownloadItem> listWaitDownloadItem)
        {
            _selectDescItemDao.AddWaitDownLoadItem( listWaitDownloadItem);
        }
       

        #endregion
    }
}
