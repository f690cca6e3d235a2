/*
 * Holds one shop group and its child groups; the child list is created once, grows only through
 * AddChildShopSort, and ChildShopSorts returns that same list object, not a copy.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 网店分组视图实体
    /// </summary>
    class ShopSortViewEntity :  Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 当前分组对象
        /// </summary>
        public Sys_shopSort ShopSort { get; set; }

        /// <summary>
        /// 子分组集合
        /// </summary>
        IList<Sys_shopSort> _childShopSorts = null;
        /// <summary>
        /// 子分组集合
        /// </summary>
        public IList<Sys_shopSort> ChildShopSorts { get { return _childShopSorts; } }

        public ShopSortViewEntity() 
        {
            // Created here so ChildShopSorts and ChildCount never meet a null list.
            _childShopSorts = new List<Sys_shopSort>();
        }

        /// <summary>
        /// 添加子分组
        /// </summary>
        /// <param name="shopSort"></param>
        public void AddChildShopSort(Sys_shopSort shopSort)
        {
            // Null children are dropped silently instead of being stored.
            if (shopSort == null) return;

            _childShopSorts.Add(shopSort);
        }

        /// <summary>
        /// 获取子分组数量
        /// </summary>
        public int ChildCount
        {
            get { return _childShopSorts.Count; }
        }

    }
}
