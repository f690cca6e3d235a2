/*
 * Manages delivery addresses in two modes. Opened through the out overload of Start, it lets the
 * user pick an address, and an OK result returns that address reloaded by id. Opened through the
 * plain overload, it only manages the list. _flag records which mode the view was bound in, so
 * Refresh rebinds it the same way. Downloading addresses per shop is handed to a download
 * presenter resolved on first use, and a successful download reloads the list. Deletes, default
 * marking and inserts or updates go straight to the service.
 */
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;


namespace jalrero.AmazonOrderPrint.Presenter
{
    public class ManageDeleveryPresenter : IManageDeleveryPresenter
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        public ManageDeleveryPresenter(IManageDeleveryService manageDeleveryService)
        {
            _manageDeleveryService = manageDeleveryService;
        }

        private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;
        private ManageDeleveryView _manageDeleveryView;
        /// <summary>
        /// The view is created on first access with Presenter pointing back here. Dispose clears
        /// the field, so the next access builds a fresh dialog.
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

        /// <summary>
        /// The flag is true when Start was called through the picking overload and false otherwise,
        /// and it is passed to every BindView call.
        /// </summary>
        private bool _flag;
        /// <summary>
        /// The download presenter is resolved once through ObjectGetter and cached in the field.
        /// </summary>
        public IDownloadDeleveryByShopPresenter DownloadDeleveryByShopPresenter
        {
            get { 
                if(_downloadDeleveryByShopPresenter==null)
                {
                    _downloadDeleveryByShopPresenter = ObjectGetter.GetPresenter<IDownloadDeleveryByShopPresenter>();
                   
                }
                return _downloadDeleveryByShopPresenter;
                
            }
        }

        /// <summary>
        /// Any dialog result other than OK, such as Cancel or closing the window, sets the out
        /// parameter to null.
        /// </summary>
        public void Start(out Bill_deliveryAddress billDeliveryAddress)
        {
            _flag = true;
            IList<Bill_deliveryAddress> billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            this.View.BindView(billDeliveryAddresses, _flag);
            var dialogResult=this.View.ShowDialog();
            if(dialogResult==System.Windows.Forms.DialogResult.OK)
            {
                // CId holds the id of the address the user chose. The address is then fetched
                // again from the service rather than taken from the bound list.
                int id = this.View.CId;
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
            IList<Bill_deliveryAddress> billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            this.View.BindView(billDeliveryAddresses, _flag);
            this.View.ShowDialog();
        }
        /// <summary>
        /// Reloads all addresses and rebinds them in the mode set by the most recent Start.
        /// </summary>
        public void Refresh()
        {
            IList<Bill_deliveryAddress> billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            this.View.BindView(billDeliveryAddresses, _flag);
        }

        /// <summary>
        /// 获得商铺
        /// </summary>
        public Sys_shop GetSysShop(int shopId)
        {
           // This overload reads the shop from the shared ShopData lookup instead of going through
           // the service.
           return  ShopData.GetShopById(shopId);
        }
        /// <summary>
        ///  获得商铺
        /// </summary>
        public IList<BeanWithImg> GetSysShop()
        {
            return _manageDeleveryService.GetSysShop();
        }
        /// <summary>
        /// Opens the download dialog for the given shops. The address list is reloaded only when
        /// that dialog returns OK, and the download presenter is disposed whatever the result.
        /// </summary>
        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
            var dialogResult=DownloadDeleveryByShopPresenter.Satrt(beanWithImgs);
            if(dialogResult==System.Windows.Forms.DialogResult.OK)
            {
                Refresh();
            }
            DownloadDeleveryByShopPresenter.Dispose();
           
        }
        #region IManageDeleveryPresenter 成员

        #region IPresenterBase 成员

        /// <summary>
        /// Breaks the view's link back to this presenter, disposes the view and clears the field.
        /// </summary>
        public void Dispose()
        {
            _manageDeleveryView.Presenter = null;
            _manageDeleveryView.Dispose();
            _manageDeleveryView = null;
        }

        #endregion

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
