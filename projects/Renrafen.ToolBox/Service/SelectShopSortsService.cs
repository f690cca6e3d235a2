/*
 * Builds a two-level category view for a shop. All of the shop's categories are loaded in one DAO
 * call, the entries with parent ID 0 become the roots, each root receives its direct children, and
 * a fixed uncategorised entry is appended last. RefreshAndGetShopSortViewEntitys first asks a
 * platform-specific base-data service, chosen by the shop's Sysid, to download the shop's
 * categories. It then rebuilds the same view from the local data.
 */
using System;
using System.Collections.Generic;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.Service.ToolServer.Paipai;
using Renrafen.ToolBox.Service.ToolServer.Taobao;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Service
{
    class SelectShopSortsService : ISelectShopSortsService, IServiceBase
    {
        ISelectShopSortsDao _selectShopSortsDao  = null;

        public SelectShopSortsService(ISelectShopSortsDao selectShopSortsDao)
        {
            _selectShopSortsDao = selectShopSortsDao;
        }

        #region ISelectShopSortsService接口成员

        public IList<ShopSortViewEntity> GetShopSortViewEntitys(int shopId)
        {
            IList<ShopSortViewEntity> shopSortViewEntityList = new List<ShopSortViewEntity>();

            ShopSortViewEntity parent = null;

            // 1.获取当前店铺所有的分类
            IList<Sys_shopSort> allShopSort = _selectShopSortsDao.GetShopSorts(shopId);

            // 2.获取最顶层的分类
            Sys_shopSort shopSort = null;
            // Top-level categories are those whose Parentid is 0, kept in the order the DAO
            // returned them.
            IList<Sys_shopSort> topShopSortList = GetShopSortByParentId(allShopSort, 0);

            for (int i = 0; i < topShopSortList.Count; i++)
            {
                // 2.1得到第一个父亲分类
                parent = new ShopSortViewEntity();
                shopSort = topShopSortList[i];
                parent.ShopSort = shopSort;

                // 2.2 从allShopSort中找出所有属于parent的分类并全部加入子分类集合管理
                FillChild(parent, allShopSort);

                // 2.3 并加入待显示集合
                shopSortViewEntityList.Add(parent);
            }

            // The uncategorised entry is added even when the shop has no categories, so this path
            // always returns at least one item.
            AddNotSort(shopSortViewEntityList);
            return shopSortViewEntityList;
        }

        public IList<ShopSortViewEntity> RefreshAndGetShopSortViewEntitys(int shopId)
        {
            // An unknown shop returns an empty list, without the uncategorised entry.
            Sys_shop shopEntity = ShopData.GetShopById(shopId);
            if (shopEntity == null)
            {
                return new List<ShopSortViewEntity>();
            }

            // Sysid 1 and 11 share one download service, but nothing is downloaded when the shop's
            // app key is one of the two listed keys. Sysid 2 uses a different service, and any
            // other Sysid skips the download.
            if (shopEntity.Sysid == 1 || shopEntity.Sysid == 11)
            {
                if (TaobaoAppInfo.GetTBAppKey(shopEntity) != "TAOBAO_APP_KEY_1" && TaobaoAppInfo.GetTBAppKey(shopEntity) != "TAOBAO_APP_KEY_2")
                {
                    TaobaoBaseDataService.Singleton().DowndloadTaobaoShopSort(shopEntity);
                }
            }
            else if (shopEntity.Sysid == 2)
            {
                PaipaiBaseDataService.Singleton().DowndloadPaipaiShopSort(shopEntity);
            }

            // Whether or not a download ran, the view is built from the locally stored categories.
            return GetShopSortViewEntitys(shopId);
        }

        #endregion

        private void FillChild(ShopSortViewEntity parent, IList<Sys_shopSort> shopSortDbEntityList)
        {
            // Nothing is attached when the parent, its category or the source list is null or
            // empty.
            if (parent == null || parent.ShopSort == null || shopSortDbEntityList == null || shopSortDbEntityList.Count <= 0)
            {
                return;
            }

            // Only direct children are attached; categories further down are not added to the tree
            // here.
            IList<Sys_shopSort> childList = this.GetShopSortByParentId(shopSortDbEntityList, parent.ShopSort.Id);
            foreach (Sys_shopSort child in childList)
            {
                parent.AddChildShopSort(child);
            }
        }

        private IList<Sys_shopSort> GetShopSortByParentId(IList<Sys_shopSort> shopSortDbEntityList, int parentId)
        {
            IList<Sys_shopSort> parents = new List<Sys_shopSort>();
            foreach (Sys_shopSort shopSort in shopSortDbEntityList)
            {
                if (shopSort.Parentid == parentId)
                {
                    parents.Add(shopSort);
                }
            }

            return parents;
        }

        /// <summary>
        /// 无分类
        /// </summary>
        /// <param name="shopSortViewEntityList"></param>
        private void AddNotSort(IList<ShopSortViewEntity> shopSortViewEntityList)
        {
            // Id 0 with a fixed display name marks the entry for items with no category. It
            // carries no children.
            Sys_shopSort shopSort = new Sys_shopSort();
            shopSort.Id = 0;
            shopSort.Sortname = "未分类";
            ShopSortViewEntity viewEntity = new ShopSortViewEntity();
            viewEntity.ShopSort = shopSort;

            shopSortViewEntityList.Add(viewEntity);
        }
    }
}
