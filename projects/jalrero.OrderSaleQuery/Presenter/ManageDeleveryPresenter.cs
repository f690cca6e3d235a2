/*
 * Runs the delivery-address management dialog in one of two modes: a picking mode that returns the
 * address the user chose, and a plain management mode. Each Start loads the full address list from
 * the service and binds it, with _flag recording the mode. Refresh rebinds with the same flag, so
 * the view stays in its mode after edits. Deleting, setting the default, looking up and inserting
 * or updating go straight to the service. Downloading opens a shop dialog through a separate
 * presenter and reloads the list only when that dialog ends with OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class ManageDeleveryPresenter : IManageDeleveryPresenter
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;
        private ManageDeleveryView _manageDeleveryView;
        /// <summary>
        /// True when the dialog was opened to pick an address, false for plain management. Each
        /// Start sets it, and Refresh reuses it.
        /// </summary>
        private bool _flag;

        #region IManageDeleveryPresenter 成员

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
        /// Picking mode. After an OK close, the view's CId is used as the address id and the
        /// address is fetched fresh from the service. Any other result gives null.
        /// </summary>
        public void Start(out Bill_deliveryAddress billDeliveryAddress)
        {
            _flag = true;
            IList<Bill_deliveryAddress> billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(billDeliveryAddresses, _flag);
            DialogResult mOpenFlag = View.ShowDialog();
            if (mOpenFlag == DialogResult.OK)
            {
                int productId = View.CId;
                billDeliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(productId);
                return;
            }
            billDeliveryAddress = null;
        }

        /// <summary>
        /// Management mode. The dialog result is ignored because nothing is returned.
        /// </summary>
        public void Start()
        {
            _flag = false;
            IList<Bill_deliveryAddress> billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(billDeliveryAddresses, _flag);
            View.ShowDialog();
        }

        /// <summary>
        /// Reloads the whole list after a change made from the open dialog and keeps the current
        /// mode, so the view does not need to track the change itself.
        /// </summary>
        public void Refresh()
        {
            IList<Bill_deliveryAddress> billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(billDeliveryAddresses, _flag);
        }

        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public IList<BeanWithImg> GetSysShop()
        {
            return _manageDeleveryService.GetSysShop();
        }

        /// <summary>
        /// The shop dialog is disposed after every run, OK or not, so each download builds a new
        /// view. The address list is reloaded only on OK.
        /// </summary>
        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
            DialogResult r = DownloadDeleveryByShopPresenter.Satrt(beanWithImgs);
            if (r == DialogResult.OK)
            {
                Refresh();
            }
            DownloadDeleveryByShopPresenter.Dispose();
        }

        #endregion

        #region IPresenterBase 成员

        /// <summary>
        /// Detaches the view from this presenter before disposing it, and clears the field so that
        /// a later View access creates a new dialog.
        /// </summary>
        public void Dispose()
        {
            _manageDeleveryView.Presenter = null;
            _manageDeleveryView.Dispose();
            _manageDeleveryView = null;
        }

        #endregion

        #region IManageDeleveryPresenter 成员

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

        #endregion
    }
}
