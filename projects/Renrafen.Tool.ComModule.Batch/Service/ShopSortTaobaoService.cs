/*
 * Loads items by id into editable rows and saves edited shop sorts back through the DAO given to
 * the constructor. GetSourceViewEntityList keeps only the items of one shop and reports that
 * shop's id. SaveChange turns each edited row into a new item record and pairs it with shop-sort
 * records built from the selected system sorts. Both results go to the DAO as one dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    public class ShopSortTaobaoService : CommonBaseService, IShopSortTaobaoService
    {
        /// <summary>
        /// Used by both methods and also registered with the base class in the constructor.
        /// </summary>
        private IShopSortTaobaoDao _shopSortTaobaoDao = null;

        public ShopSortTaobaoService(IShopSortTaobaoDao shopSortTaobaoDao)
        {
            _shopSortTaobaoDao = shopSortTaobaoDao;
            RegisterDao(_shopSortTaobaoDao);
        }

        /// <summary>
        /// Returns an empty list and shopId 0 when the id list is null or empty or the DAO finds no
        /// items. Otherwise shopId is taken from the first returned item, and items from other
        /// shops are dropped: shop ids 5, 5, 7 give shopId 5 and two rows.
        /// </summary>
        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList, out int shopId)
        {
            shopId = 0;
            IList<BatchItemViewEntity> retList = new List<BatchItemViewEntity>();

            BatchItemViewEntity entity = null;

            if (null != itemIdList && itemIdList.Count > 0)
            {
                IList<Sp_item> spItemList = _shopSortTaobaoDao.GetSpItemList(itemIdList);

                if (null != spItemList && spItemList.Count > 0)
                {
                    foreach (Sp_item item in spItemList)
                    {
                        // Zero means no shop has been chosen yet. An item whose Shopid is 0 is
                        // still added but leaves shopId at 0, so the next item chooses the shop.
                        if (0 == shopId)
                        {
                            shopId = item.Shopid;
                            entity = new BatchItemViewEntity();
                            entity.ItemId = item.Id;
                            entity.ItemName = item.Name;
                            entity.CurrentValue = item.Shopsortnames;
                            // Each row starts unedited, with an empty edited value and state None.
                            entity.EditedValue = string.Empty;
                            entity.EditState = EditStateEnum.None;
                            retList.Add(entity);
                        }
                        else if (item.Shopid == shopId)
                        {
                            entity = new BatchItemViewEntity();
                            entity.ItemId = item.Id;
                            entity.ItemName = item.Name;
                            entity.CurrentValue = item.Shopsortnames;
                            entity.EditedValue = string.Empty;
                            entity.EditState = EditStateEnum.None;
                            retList.Add(entity);
                        }
                    }
                }
            }

            return retList;
        }

        public void SaveChange(ShopSortTaobaoViewEntity viewEntity)
        {
            // Returns without saving when there is nothing to save.
            if (null == viewEntity)
            {
                return;
            }

            if (null == viewEntity.SourceViewEntityList || viewEntity.SourceViewEntityList.Count <= 0)
            {
                return;
            }

            IList<Sp_shopSort> spShopSortList = null;

            Dictionary<Sp_item, IList<Sp_shopSort>> dic = new Dictionary<Sp_item, IList<Sp_shopSort>>();

            foreach (BatchItemViewEntity entity in viewEntity.SourceViewEntityList)
            {
                Sp_item spItem = new Sp_item();
                spItem.Id = entity.ItemId;
                spItem.Name = entity.ItemName;
                // The edited value, not the current one, becomes the item's stored shop sort
                // names.
                spItem.Shopsortnames = entity.EditedValue;
                spShopSortList = new List<Sp_shopSort>();

                // Each row gets one record for every selected system sort, stamped with that row's
                // item id. For example, 3 rows and 2 sorts give 6 records.
                foreach (Sys_shopSort item in viewEntity.SysShopSortList)
                {
                    Sp_shopSort spShopSort = new Sp_shopSort();
                    spShopSort.Modifytime = DateTime.Now;
                    spShopSort.Shopid = item.Shopid;
                    spShopSort.Shopsort = item.Sortname;
                    spShopSort.Shopsortid = item.Id;
                    spShopSort.Itemid = entity.ItemId;
                    spShopSortList.Add(spShopSort);
                }

                dic.Add(spItem, spShopSortList);
            }

            _shopSortTaobaoDao.SaveChange(dic);
        }
    }
}
