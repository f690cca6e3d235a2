/*
 * Backs the dialog for choosing a different sender address for a set of shops. Start remembers the
 * shop ids, binds the full delivery-address list with them and opens the dialog modally. Refresh
 * rebinds the same data using the remembered ids. Per-shop default lookups and updates go to one
 * injected service, while the address list and the shop list come from another. Downloading
 * addresses opens a child presenter's dialog, refreshes only when that dialog returns OK, and then
 * disposes the child.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.Presenter
{
    public class ChooseDiffPeoplePresenter:IChooseDiffPeoplePresenter
    {
        #region IChooseDiffPeoplePresenter成员

        private readonly IManageDeleveryService _manageDeleveryService;

        private readonly IChooseDiffPeopleService _chooseDiffPeopleService;
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter;

        private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;

        public ChooseDiffPeoplePresenter(IManageDeleveryService manageDeleveryService, IChooseDiffPeopleService chooseDiffPeopleService, IManageDeleveryPresenter manageDeleveryPresenter)
        {
            _manageDeleveryService = manageDeleveryService;
            _chooseDiffPeopleService = chooseDiffPeopleService;
            _manageDeleveryPresenter = manageDeleveryPresenter;
        }

        /// <summary>
        /// Resolved through ObjectGetter on first use and kept afterwards, so repeated downloads
        /// reuse the same child presenter.
        /// </summary>
        public IDownloadDeleveryByShopPresenter DownloadDeleveryByShopPresenter
        {
            get
            {
                if (_downloadDeleveryByShopPresenter == null)
                {
                    _downloadDeleveryByShopPresenter = ObjectGetter.GetPresenter<IDownloadDeleveryByShopPresenter>();
                }
                return _downloadDeleveryByShopPresenter;
            }
        }
        private ChooseDiffPeopleView _chooseDiffPeopleView;

        /// <summary>
        /// Set by Start and reused by Refresh, so a refresh binds against the shops passed to the
        /// latest Start.
        /// </summary>
        IList<int> shopidlist = new List<int>();
        public ChooseDiffPeopleView View
        {
            get
            {
                if (_chooseDiffPeopleView == null)
                {
                    _chooseDiffPeopleView = new ChooseDiffPeopleView();
                    _chooseDiffPeopleView.Presenter = this;
                }
                return _chooseDiffPeopleView;
            }
            set
            {
                this._chooseDiffPeopleView = value;
            }
        }

        public void Start(out Bill_deliveryAddress billDeliveryAddress,IList<int> shopIdList)
        {
            shopidlist = shopIdList;
            IList<Bill_deliveryAddress> li = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(li,shopidlist);
            // The out parameter is assigned null here, before the dialog opens, because an out
            // value must be set on every path.
            billDeliveryAddress = null;
            View.ShowDialog();
        }

        public void Refresh()
        {
            IList<Bill_deliveryAddress> li = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(li,shopidlist);
        }
        public DataTable GetPeopleByShopId()
        {
            return _chooseDiffPeopleService.GetPeopleByShopId();
        }

        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            _chooseDiffPeopleService.UpdateShopDefault(shopDefault);
        }

        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return _chooseDiffPeopleService.GetShopDefaultByShopId(shopId);
        }

        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeopleService.GetDefaultAddressByShopId(shopId);
        }

        public IList<BeanWithImg> GetSysShop()
        {
            return _manageDeleveryService.GetSysShop();
        }

        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
            // Any result other than OK skips the refresh, so the address list is rebound only
            // after a confirmed download.
            DialogResult dl = DownloadDeleveryByShopPresenter.Satrt(beanWithImgs);
            if (dl == DialogResult.OK)
            {
                Refresh();
            }
            DownloadDeleveryByShopPresenter.Dispose(); // 释放子窗口
        }

        public void ShowManageDelevery()
        {
            // Opens the address-management dialog through the injected presenter and does not
            // rebind this view afterwards.
            _manageDeleveryPresenter.Start();
        }

        #endregion
    }
}
