using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Presenter
{
    /// <summary>
    /// 配置网店：列出网店，新增（先选平台）、编辑、删除、刷新
    /// Shop set-up page. Adding asks for the platform first and hands over to the platform's
    /// IShopPresenter, found by the ShopPresenterTypeEnum name whose value is the platform id.
    /// </summary>
    class ShopSetPresenter : IShopSetPresenter
    {
        private IShopSetView _shopSetView = null;
        private IShopSetService _shopSetService = null;
        private IShopSelectSysView _shopSelectSysView = null;

        public ShopSetPresenter(IShopSetView shopSetView, IShopSetService shopSetService, IShopSelectSysView shopSelectSysView)
        {
            _shopSetView = shopSetView;
            _shopSetView.Presenter = this;
            _shopSetService = shopSetService;
            _shopSelectSysView = shopSelectSysView;
        }

        public UserControl ShopSetView
        {
            get { return _shopSetView as UserControl; }
        }

        public void InitialView()
        {
            _shopSetView.DisplayShops(_shopSetService.GetShops());
        }

        public bool AddNewShop()
        {
            return AddNewShop(_shopSetService.GetSysList());
        }

        public bool AddNewShopBySys(int[] sysIds)
        {
            return AddNewShop(_shopSetService.GetSysListBySys(sysIds));
        }

        public void OnViewShop(int shopId)
        {
            Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return;
            }
            IShopPresenter shopPresenter = GetShopPresenter(shop.Sysid);
            if (shopPresenter != null && shopPresenter.EditShop(shop))
            {
                InitialView();
            }
        }

        public void OnDelShop(int shopId)
        {
            _shopSetService.DelShop(shopId);
            InitialView();
        }

        public void OnRefreshShop(int shopId)
        {
            Renrafen.ToolBox.Tool.ToolServer.ShopData.RefreshShopBaseData(shopId);
            InitialView();
        }

        private bool AddNewShop(IList<BeanWithImg> sysList)
        {
            if (sysList == null || sysList.Count == 0)
            {
                return false;
            }
            int sysId = _shopSelectSysView.ShowViewUseDialog(sysList);
            IShopPresenter shopPresenter = GetShopPresenter(sysId);
            if (shopPresenter == null)
            {
                return false;
            }
            bool result = shopPresenter.AddShop();
            if (result)
            {
                InitialView();
            }
            return result;
        }

        /// <summary>
        /// 按平台取网店设置的 Presenter；没有的平台返回 null
        /// </summary>
        internal static IShopPresenter GetShopPresenter(int sysId)
        {
            if (sysId <= 0 || !Enum.IsDefined(typeof(ShopPresenterTypeEnum), sysId))
            {
                return null;
            }
            ShopPresenterTypeEnum shopType = (ShopPresenterTypeEnum)sysId;
            return ObjectGetter.GetPresenterByName<IShopPresenter>(shopType.ToString());
        }
    }
}
