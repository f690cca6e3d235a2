/*
 * Loads items for a batch shop-category editor and writes the edited categories back through one
 * DAO. GetSourceViewEntityList turns the DAO's item rows into unedited view rows for a single shop
 * and returns that shop's id through an out parameter. SaveChange rebuilds item entities from the
 * edited rows, pairs each one with category link rows built from the view's system category list,
 * and passes the whole map to the DAO in one call.
 */
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;


namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 店铺分类拍拍Service
    /// </summary>
    public class ShopSortPaipaiService : CommonBaseService, IShopSortPaipaiService
    {
        IShopSortPaipaiDao _shopSortPaipaiDao = null;
        public ShopSortPaipaiService(IShopSortPaipaiDao shopSortPaipaiDao)
        {
            _shopSortPaipaiDao = shopSortPaipaiDao;

            // The DAO is kept for the direct calls below and also handed to the base class.
            RegisterDao(_shopSortPaipaiDao);
        }

        /// <summary>
        /// 根据商品id获取源视图数据列表
        /// </summary>
        /// <param name="itemIdList">商品id列表</param>
        /// <returns></returns>
        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList, out int shopId)
        {
            // shopId stays 0 when the input or the DAO result is empty, so callers get 0 together
            // with an empty list.
            shopId = 0;
            IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();
            BatchItemViewEntity viewEntity = null;

            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return viewEntityList;
            }

            IList<Sp_item> itemList = _shopSortPaipaiDao.GetSpItemList(itemIdList);
            if (itemList == null || itemList.Count <= 0)
            {
                return viewEntityList;
            }

            foreach (var itemEntity in itemList)
            {
                // The first item fixes shopId, and later items from other shops are dropped. For
                // example, items from shops 5, 5, 7 give two rows and shopId 5. An item whose
                // Shopid is 0 leaves shopId at 0, so the next item is again treated as the first.
                if (shopId == 0)
                {
                    shopId = itemEntity.Shopid;
                    viewEntity = new BatchItemViewEntity();
                    viewEntity.ItemId = itemEntity.Id;
                    viewEntity.ItemName = itemEntity.Name;
                    viewEntity.CurrentValue = itemEntity.Shopsortnames;
                    // Each row starts unedited, with an empty edited value.
                    viewEntity.EditedValue = string.Empty;
                    viewEntity.EditState = EditStateEnum.None;
                    viewEntityList.Add(viewEntity);
                }
                else if (itemEntity.Shopid == shopId)
                {
                    viewEntity = new BatchItemViewEntity();
                    viewEntity.ItemId = itemEntity.Id;
                    viewEntity.ItemName = itemEntity.Name;
                    viewEntity.CurrentValue = itemEntity.Shopsortnames;
                    viewEntity.EditedValue = string.Empty;
                    viewEntity.EditState = EditStateEnum.None;
                    viewEntityList.Add(viewEntity);
                }
            }

            return viewEntityList;
        }

        /// <summary>
        /// 保存商品店铺分类更改
        /// </summary>
        /// <param name="viewEntity">商品店铺分类拍拍视图实体对象</param>
        public void SaveChange(ShopSortPaipaiViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            // A null or empty row list returns before any entity is built, so the DAO is not
            // called.
            if (viewEntity.SourceViewEntityList == null || viewEntity.SourceViewEntityList.Count <= 0)
            {
                return;
            }

            IList<Sp_shopSort> spShopSortList = null;
            Dictionary<Sp_item, IList<Sp_shopSort>> shopSortDic = new Dictionary<Sp_item, IList<Sp_shopSort>>();

            foreach (var sourceViewEntity in viewEntity.SourceViewEntityList)
            {
                Sp_item spItem = new Sp_item();
                spItem.Id = sourceViewEntity.ItemId;
                spItem.Name = sourceViewEntity.ItemName;
                // Only Id, Name and the edited category text are set, and the item's shop id is
                // not copied here.
                spItem.Shopsortnames = sourceViewEntity.EditedValue;

                spShopSortList = new List<Sp_shopSort>();
                // Every item gets one link row per system category, so all items in the batch
                // receive the same category set. Each link takes its shop id from the category,
                // not from the item.
                foreach (Sys_shopSort ssEntity in viewEntity.SysShopSortList)
                {
                    Sp_shopSort spSS = new Sp_shopSort();
                    // The time is read again for each link row.
                    spSS.Modifytime = System.DateTime.Now;
                    spSS.Shopid = ssEntity.Shopid;
                    spSS.Shopsort = ssEntity.Sortname;
                    spSS.Shopsortid = ssEntity.Id;
                    spSS.Itemid = sourceViewEntity.ItemId;

                    spShopSortList.Add(spSS);
                }

                shopSortDic.Add(spItem, spShopSortList);
            }

            _shopSortPaipaiDao.SaveChange(shopSortDic);
        }
    }
}
