/*
 * Manages delivery addresses through a dialog that either lets the user pick one address or only
 * edit the list, and it passes add, update, delete and default calls to the delivery service.
 * _flag records which mode the last Start used, so Refresh can rebind the view the same way after
 * addresses are downloaded from shops. Downloading goes through a download presenter that is
 * fetched on first use, and its dialog result decides whether the list reloads.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public class ManageDeleveryPresenter : IManageDeleveryPresenter
    {
        readonly IManageDeleveryService _manageDeleveryService;
    	private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;
        /// <summary>
        /// True in pick mode (the Start overload with an out parameter) and false for plain
        /// management. It is passed to BindView on every bind.
        /// </summary>
        private bool _flag;
        private ManageDeleveryView _manageDeleveryView;
        public ManageDeleveryPresenter(IManageDeleveryService manageDeleveryService)
        {
            _manageDeleveryService = manageDeleveryService;
        }

        public ManageDeleveryView View
        {
            get
            {
                if (_manageDeleveryView == null)
                {
                    _manageDeleveryView = new ManageDeleveryView();
                    _manageDeleveryView.Presenter = this;
                }
                return _manageDeleveryView;
            }
        }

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

        /// <summary>
        /// The chosen address is looked up again by the view's CId only when the dialog closes with
        /// OK. Any other result returns null, so callers must check for null.
        /// </summary>
        public void Start(out Bill_deliveryAddress billDeliveryAddress)
        {
            _flag = true;
            var list = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(list, _flag);
            if (View.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var id = View.CId;
                billDeliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(id);
            }
            else
            {
                billDeliveryAddress = null;
            }
        }

        public void Start()
        {
            _flag = false;
            var list = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(list, _flag);
            View.ShowDialog();
        }

        public void Refresh()
        {
            var list = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(list, _flag);
        }

        #region  店铺发货地址
        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer.ShopData .GetShopById(shopId);
        }
        public IList<BeanWithImg> GetSysShop()
        {
            return _manageDeleveryService.GetSysShop();
        }
        /// <summary>
        /// The address list reloads only when the download dialog returns OK, and the download
        /// presenter is disposed in both cases. The cached reference stays set, so the next
        /// download reuses the same presenter object.
        /// </summary>
        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
            if (DownloadDeleveryByShopPresenter.Satrt(beanWithImgs) == System.Windows.Forms.DialogResult.OK)
            {
                Refresh();
            }
            DownloadDeleveryByShopPresenter.Dispose();
        }
        #endregion  店铺发货地址

        /// <summary>
        /// Clears the view's back-reference, disposes the view and drops the field, so the next
        /// View access builds a new form.
        /// </summary>
        public void Dispose()
        {
            _manageDeleveryView.Presenter = null;
            _manageDeleveryView.Dispose();
            _manageDeleveryView = null;
        }

        public void Delete(int id)
        {
            _manageDeleveryService.Delete(id);
        }

        public void SetDefult(int id)
        {
            _manageDeleveryService.SetDefult(id);
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryService.GetBillDeliveryAddress(id);
        }

        public void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            _manageDeleveryService.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }
    }
}
