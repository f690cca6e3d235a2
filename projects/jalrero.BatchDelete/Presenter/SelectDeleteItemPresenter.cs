/*
 * Backs the item-selection screen for batch deletion. Start shows the view, then loads one shop's
 * items and that shop's categories into it, and SearchShopItem reloads the items with filters.
 * DeleteItem hands the selected keys to the delete presenter and passes itself as the callback
 * target. DeleteRow is the callback that removes each deleted item from the view. Related
 * presenters are resolved through ObjectGetter on every access, while the view is created once and
 * cached.
 */
using System;
using System.Collections.Generic;
using jalrero.BatchDelete.IPresenter;
using jalrero.BatchDelete.IService;
using jalrero.BatchDelete.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchDelete.Presenter
{
    /// <summary>
    /// 类说明：批量删除宝贝Presenter
    /// </summary>
    public class SelectDeleteItemPresenter : ISelectDeleteItemPresenter, IPresenterBase
    {
        /// <summary>
        /// 宝贝管理服务
        /// </summary>
        private IShopItemService _shopItemService;

        /// <summary>
        /// 批量删除宝贝主界面
        /// </summary>
        private SelectDeleteItemView _selectDeleteItemView;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="shopItemService">宝贝管理服务</param>
        public SelectDeleteItemPresenter(IShopItemService shopItemService)
        {
            _shopItemService = shopItemService;

        }
        #endregion

        #region View
        /// <summary>
        /// 批量删除宝贝主界面
        /// </summary>
        public SelectDeleteItemView View
        {
            get
            {
                if (_selectDeleteItemView == null)
                {
                    _selectDeleteItemView = new SelectDeleteItemView();
                    // The view gets this presenter before it is first shown, so its events can
                    // call Start, SearchShopItem or DeleteItem.
                    _selectDeleteItemView.SelectDeleteItemPresenter = this;
                }
                return _selectDeleteItemView;
            }
        }

        /// <summary>
        /// 选择商店Presenter
        /// </summary>
        public ISelectShopPresenter SelectShopPresenter
        {
            get { return ObjectGetter.GetPresenter<ISelectShopPresenter>(); }
        }

        /// <summary>
        /// 删除宝贝Presenter
        /// </summary>
        public IDeleteItemPresenter DeleteItemPresenter
        {
            get { return ObjectGetter.GetPresenter<IDeleteItemPresenter>(); }
        }
        #endregion

        #region Presenter
        /// <summary>
        /// 显示界面
        /// </summary>
        public void Start(int shopId)
        {
            // The view is shown before the data is queried and is filled by InitalData afterwards.
            this.View.ShowView();
            // The first load passes state -10 and empty strings for both the category and the name
            // filter.
            IList<Shop_item> list = _shopItemService.GetShopItem(shopId, -10, "","");

            //初始化所有店铺下的类目
            IList<Sys_shopSort> sortList = ToolServer.ShopData.GetShopSortsByShopId(shopId);

            this.View.InitalData(shopId, list, sortList);
        }

        /// <summary>
        /// 搜索宝贝
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="state">宝贝状态</param>
        /// <param name="itemNameOrCode">宝贝名</param>
        /// <param name="sortId">类目Id</param>
        public void SearchShopItem(int shopId, int state, string itemNameOrCode,string sortId)
        {
            // The service takes the category before the name text, which is the reverse of this
            // method's parameter order, so the arguments are swapped on purpose when passed.
            IList<Shop_item> list = _shopItemService.GetShopItem(shopId, state, sortId, itemNameOrCode);

            this.View.ShowTransDetailResult(list);

        }

        /// <summary>
        /// 删除选择的宝贝
        /// </summary>
        /// <param name="onlinekeys">宝贝id集合</param>
        public void DeleteItem(IList<String> onlinekeys)
        {
            // Passing this lets the delete presenter call DeleteRow for each removed item; the
            // call returns only after its modal progress dialog closes.
            this.DeleteItemPresenter.Start(this, onlinekeys);
        }

        /// <summary>
        /// 删除单个onlinekey
        /// </summary>
        /// <param name="onlinekey"></param>
        public void DeleteRow(string onlinekey)
        {
            // Runs once per item the delete service reports as finished, so rows disappear one at
            // a time during the run.
            this.View.DeleteRow(onlinekey);
        }
        #endregion

        /// <summary>
        /// 显示选择商店界面
        /// </summary>
        public void GoHomePage()
        {
            // Goes back to shop selection by calling the shop presenter's ShowView, which also
            // reloads the shop list.
            this.SelectShopPresenter.ShowView();
        }
    }
}
