/*
 * Serves the description query and delete screen by handing each request for shop items, history
 * deletion or queued downloads, with its arguments unchanged, to the injected ISelectDescItemDao.
 * The only state is that DAO reference, set once in the constructor, and no call order is
 * required.
 */
#region using

using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.IDao;
using jalrero.WirelessDesc.IService;

#endregion

namespace jalrero.WirelessDesc.Service
{
    /// <summary> 
    /// 描述查询及删除界面逻辑层
    /// </summary> 
    public class SelectDescItemService : ISelectDescItemService, IServiceBase
    {
        private ISelectDescItemDao _selectDescItemDao;

        /// <summary>
        /// The DAO is stored without a null check, so a null argument only fails later, when a
        /// method is called.
        /// </summary>
        public SelectDescItemService(ISelectDescItemDao selectDescItemDao)
        {
            _selectDescItemDao = selectDescItemDao;
        }

        /// <summary>
        /// 获得已经生成无线描述的商品的信息
        /// </summary>
        /// <param name="shopId">店铺id</param>
        /// <param name="state">商品状态</param>
        /// <param name="itemNameOrCode">商品名称或编码</param>
        /// <param name="sortId">类目id</param>
        /// <returns>商品信息列表</returns>
        public IList<Shop_item> GetShopItem(int shopId, int state, string itemNameOrCode, string sortId, bool excludeCreateDesc)
        {
            // excludeCreateDesc, missing from the summary above, is passed on with the other
            // filters, and the DAO decides how it narrows the results.
            return _selectDescItemDao.GetShopItem(shopId, state, itemNameOrCode, sortId, excludeCreateDesc);
        }

        /// <summary>
        /// 删除历史数据
        /// </summary>
        /// <param name="shopId"></param>
        public void DeleteHistoryData(int shopId)
        {
            _selectDescItemDao.DeleteHistoryData(shopId);
        }

        /// <summary>
        /// 添加到待下载信息里面
        /// </summary>
        /// <param name="listWaitDownloadItem"></param>
        public void AddWaitDownLoadItem(IList<Sp_waitDownloadItem> listWaitDownloadItem)
        {
            // The list reaches the DAO as is, and an empty or null list gets no special handling
            // here.
            _selectDescItemDao.AddWaitDownLoadItem(listWaitDownloadItem);
        }
    }
}
