/*
 * Presenter for the delivery address dialog, which works in two modes. In selection mode the
 * chosen address is returned to the caller; in management mode the user edits the list. The mode
 * is kept in _flag and passed to the view on every bind, so Refresh rebuilds the list without
 * changing mode. Address reads, writes, deletes and setting the default go to
 * IManageDeleveryService, and downloading addresses from shops runs through a second presenter
 * obtained from ObjectGetter on first use.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.KSOrderPrint.Presenter
{
    public class ManageDeleveryPresenter:IManageDeleveryPresenter
    {
     
        private readonly IManageDeleveryService _manageDeleveryService;

        public ManageDeleveryPresenter(IManageDeleveryService manageDeleveryService)
        {
            _manageDeleveryService = manageDeleveryService;
      
        }
        private ManageDeleveryView _manageDeleveryView;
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
        private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;

        /// <summary>
        /// Resolved once and then cached. Its own view is recreated after each Dispose, so the same
        /// presenter can serve repeated downloads.
        /// </summary>
        public IDownloadDeleveryByShopPresenter DownloadDeleveryByShopPresenter
        {
            get
            {
                if (_downloadDeleveryByShopPresenter==null)
                {
                  _downloadDeleveryByShopPresenter  =Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IDownloadDeleveryByShopPresenter>();
                }
                return _downloadDeleveryByShopPresenter;
            }
        }
        /// <summary>
        /// True in selection mode and false in management mode. It is kept in a field so Refresh
        /// binds with the mode the dialog was opened in.
        /// </summary>
        private bool _flag;
        /// <summary>
        /// 选择模式
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void Start(out Bill_deliveryAddress billDeliveryAddress)
        {
            _flag = true;
            IList<Bill_deliveryAddress> billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(billDeliveryAddresses,_flag);
            // An OK result reads the selected id from the view and loads that address from the
            // service; any other result sets the out value to null.
            if (View.ShowDialog() == DialogResult.OK)
            {
                var id = View.CId;
                billDeliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(id);
            }
            else
                billDeliveryAddress = null;
        }
        /// <summary>
        /// 管理模式
        /// </summary>
        public void Start()
        {
            _flag = false;
            IList<Bill_deliveryAddress> billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(billDeliveryAddresses, _flag);
            View.ShowDialog();
        }

        public void Refresh()
        {
            IList<Bill_deliveryAddress> billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(billDeliveryAddresses,_flag);
        }


        public Sys_shop GetSysShop(int shopId)
        {
            // Shop lookup by id goes to the shared ToolServer shop data instead of this
            // presenter's service.
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public IList<BeanWithImg> GetSysShop()
        {
            return _manageDeleveryService.GetSysShop();
        }

        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
            // The address list is reloaded only when the download dialog ends with OK. The
            // download presenter is disposed afterwards in both cases, which clears its view.
            if (DownloadDeleveryByShopPresenter.Satrt(beanWithImgs) == DialogResult.OK)
            {
               //下载成功
                    Refresh();
            }
            DownloadDeleveryByShopPresenter.Dispose();
        }
        #region IBasePresenter 成员

        public void Dispose()
        {
            // The back-reference is cleared before disposing, and the field is nulled so the next
            // View access creates a new form.
            _manageDeleveryView.Presenter = null;
            _manageDeleveryView.Dispose();
            _manageDeleveryView = null;
        }

        #endregion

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
