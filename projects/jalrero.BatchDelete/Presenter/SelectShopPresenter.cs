/*
 * Runs the shop-selection screen. ShowView shows the view and fills it with shops from
 * ToolServer.ShopData, and AddShop adds a shop and then rebinds the list. RefreshItemList saves
 * the chosen shop id in SID, puts the refresh presenter's display view into this view and starts a
 * refresh for that shop. When the refresh presenter raises RefreshFinished, the saved id opens the
 * delete-selection screen and the refresh presenter is disposed. The refresh presenter is fetched
 * lazily, and its tool code and finish handler are set only when it is first created.
 */
using System;
using System.Collections.Generic;
using jalrero.BatchDelete.IPresenter;
using jalrero.BatchDelete.IService;
using jalrero.BatchDelete.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;

namespace jalrero.BatchDelete.Presenter
{
    /// <summary>
    /// 类说明：选择商店Presenter
    /// </summary>
    public class SelectShopPresenter : ISelectShopPresenter, IPresenterBase
    {
       /// <summary>
        /// 店ID
        /// </summary>
        private int SID;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="shopItemService">宝贝管理服务</param>
        public SelectShopPresenter(IShopItemService shopItemService)
        {
            _shopItemService = shopItemService;
        }

        #region Fields
        private IShopItemService _shopItemService;//宝贝管理服务
        private SelectShopView _selectShopView;

        private IRefreshItemListPresenter _refreshItemListPresenter;//刷新宝贝
        #endregion

        #region Presenter对应的View
        /// <summary>
        /// 选择商店视图
        /// </summary>
        private SelectShopView View
        {
            get
            {
                if (_selectShopView == null)
                {
                    _selectShopView = new SelectShopView();

                    // The view gets this presenter before it is returned, so its shop actions can
                    // reach AddShop and RefreshItemList.
                    _selectShopView.SelectShopPresenter = this;
                }

                return _selectShopView;
            }
        }

        /// <summary>
        /// 刷新当前店铺的所有宝贝Presenter（presenter和view)
        /// </summary>
        private IRefreshItemListPresenter Presenter
        {
            get
            {
                if (_refreshItemListPresenter == null)
                {
                    _refreshItemListPresenter = ObjectGetter.GetPresenter<IRefreshItemListPresenter>();
                    // ToolCode is set right after creation and before the handler is attached or
                    // any refresh is started.
                    _refreshItemListPresenter.ToolCode = Common.CommonData.ToolCode;

                    // Subscribed only inside the null check, so RefreshFinished is attached once
                    // and does not run several times per refresh.
                    _refreshItemListPresenter.RefreshFinished += new Renrafen.Tool.ComModule.RefreshItemList.IPresenter.RefreshEndEventHandler(RefreshFinished);
                }
                return _refreshItemListPresenter;
            }
        }

        /// <summary>
        /// 选择删除宝贝
        /// </summary>
        private ISelectDeleteItemPresenter SelectDeleteItemPresenter
        {
            get { return ObjectGetter.GetPresenter<ISelectDeleteItemPresenter>(); }
        }
        #endregion

        #region Presenter对应的Transfer
        public void ShowView()
        {
            View.ShowView();
            // The view is shown first and then populated with the current shop list.
            InitalData();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitalData()
        {
            IShopData shopData = ToolServer.ShopData;

            // Uses the same (1, 2) arguments as AddShop, so the initial list and the list rebound
            // after adding a shop come from the same query.
            IList<Renrafen.CommonUtil.BeanWithImg> listBeanWithImg = shopData.GetShopBeanImgsBySys(1, 2);

            View.InitalData(listBeanWithImg);
        }


        /// <summary>
        /// 增加店铺
        /// </summary>
        public void AddShop()
        {
            IShopData shopData = ToolServer.ShopData;

            bool isGoAhead = shopData.AddNewShopBySys(1, 2);
            // When AddNewShopBySys returns false the existing list is left bound and nothing is
            // reloaded.
            if (isGoAhead == false) return;

            IShopData shopData2 = ToolServer.ShopData;

            // The list is queried again after the add, so the rebound list includes the new shop.
            IList<Renrafen.CommonUtil.BeanWithImg> listBeanWithImg = shopData2.GetShopBeanImgsBySys(1, 2);

            View.BindShop(listBeanWithImg);
        }


        /// <summary>
        /// 刷新宝贝列表
        /// </summary>
        /// <param name="shopId"></param>
        public void RefreshItemList(int shopId)
        {
            // SID must be saved before the refresh starts because RefreshFinished reads it later;
            // calling again before a refresh finishes overwrites it with the newer shop id.
            SID = shopId;
            // The refresh presenter's view is loaded before StartByShopId, so it is on screen
            // while the refresh runs.
            this.View.LoadView(Presenter.DisplayView);
            this.Presenter.StartByShopId(shopId);
        }

        /// <summary>
        /// 刷新宝贝列表结束执行
        /// </summary>
        private void RefreshFinished()
        {
            // Exceptions are logged and not rethrown; if Start throws, Dispose on the refresh
            // presenter is skipped.
            try
            {
                // Opens the delete-selection screen for the shop whose items were just refreshed.
                this.SelectDeleteItemPresenter.Start(SID);
                this.Presenter.Dispose();
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
        }
        #endregion
    }

}
