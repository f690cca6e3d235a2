/*
 * Exposes shop item queries and deletion by online key by passing each call unchanged to the
 * IShopItemDao given to the constructor.
 */
using System.Collections.Generic;
using jalrero.BatchDelete.IService;
using Renrafen.ToolBox.Common;
using jalrero.BatchDelete.IDao;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchDelete.Service
{
    public class ShopItemService : IShopItemService, IServiceBase
    {
        private IShopItemDao _shopItemDao;
        public ShopItemService(IShopItemDao shopItemDao)
        {
            _shopItemDao = shopItemDao;
        }
        /// <summary>
        /// Arguments and result go straight through to the DAO, so filtering by state, sort id and
        /// name or code is decided there.
        /// </summary>
        public IList<Shop_item> GetShopItem(int shopId, int state, string sortId, string itemNameOrCode)
        {
            return _shopItemDao.GetShopItem(shopId, state, sortId, itemNameOrCode);
        }

        public void DeleteItem(string onlinekey)
        {
            _shopItemDao.DeleteItem(onlinekey);
        }

        public Shop_item GetShopItemByOnlinekey(string onlinekey)
        {
            return _shopItemDao.GetShopItemByOnlinekey(onlinekey);
        }
    }
}
