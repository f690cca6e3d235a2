/*
 * Runs a modal dialog for managing delivery addresses and routes the user's actions to the
 * injected service. The view is created on first use and holds a back-reference to this presenter.
 * Both Start overloads load the address list, bind it with a mode flag and show the dialog, and
 * Refresh later reuses that flag. A shop-download sub-presenter is resolved on first use and
 * disposed after each download; Dispose detaches and releases the view.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using OBLALIA;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using ILog = RenrafenCommonUtil.CommonLogger.ILog;
using LogManager = RenrafenCommonUtil.CommonLogger.LogManager;

namespace jalrero.PDDOrderPrint.Presenter
{
    public class ManageDeleveryPresenter : IManageDeleveryPresenter
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;
        private ManageDeleveryView _manageDeleveryView;
        /// <summary>
        /// Set to true by the selecting Start overload and to false by the plain one; Refresh
        /// passes the last value on, so rebinding keeps the dialog's mode.
        /// </summary>
        private bool _flag;

        public ManageDeleveryPresenter(IManageDeleveryService manageDeleveryService)
        {
            _manageDeleveryService = manageDeleveryService;
        }

        /// <summary>
        /// Created once and cached; setting Presenter lets the view call back into this presenter,
        /// for example into Refresh or Delete.
        /// </summary>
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
        /// On DialogResult.OK the chosen view's CId is looked up again through the service; any
        /// other result sets the out parameter to null, so callers must handle null.
        /// </summary>
        public void Start(out Bill_deliveryAddress billDeliveryAddress)
        {
            _flag = true;
            var billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(billDeliveryAddresses,_flag);
            if (View.ShowDialog() == DialogResult.OK)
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
            var billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(billDeliveryAddresses, _flag);
            View.ShowDialog();

        }

        /// <summary>
        /// Re-queries the whole list rather than patching the bound one, so changes saved by the
        /// service show up in full.
        /// </summary>
        public void Refresh()
        {
            var billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(billDeliveryAddresses, _flag);
        }

        /// <summary>
        /// Unlike the other lookups, this reads the shop from ToolServer.ShopData and bypasses the
        /// injected service.
        /// </summary>
        public Renrafen.ToolBox.DbEntity.Sys_shop GetSysShop(int shopId)
        {
            return Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
        }

        public IList<BeanWithImg> GetSysShop()
        {
            return _manageDeleveryService.GetSysShop();
        }

        /// <summary>
        /// Refreshes the list only when the download dialog returns OK. The sub-presenter is
        /// disposed on every path, but the cached reference is kept and reused on the next call.
        /// </summary>
        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
            if (DownloadDeleveryByShopPresenter.Satrt(beanWithImgs) == DialogResult.OK)
            {
                Refresh();
            }
            DownloadDeleveryByShopPresenter.Dispose();
        }


        /// <summary>
        /// Clears the view's back-reference before disposing it and nulls the field, so the View
        /// getter builds a new view on its next access.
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

        public Bill_deliveryAddress GetDeliveryInfoByShopId(int id)
        {
            return _manageDeleveryService.GetDeliveryInfoByShopId(id);
        }
    }
}
