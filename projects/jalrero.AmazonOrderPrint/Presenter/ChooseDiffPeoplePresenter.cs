/*
 * Runs a dialog that lists saved delivery addresses and per-shop defaults. From it, the view can
 * set a shop's default, download addresses or open address management. Start keeps the shop id
 * list, binds it with the address list and shows the dialog. Refresh rebinds with the same shop
 * ids after a successful download. Default lookups and updates go straight to the choose-people
 * service, while the address list and shops come from the delivery service.
 */
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.AmazonOrderPrint.View;
using jalrero.AmazonOrderPrint.DbEntity;
using System.Data;
using jalrero.AmazonOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using System.Windows.Forms;
namespace jalrero.AmazonOrderPrint.Presenter
{
    public class ChooseDiffPeoplePresenter:IChooseDiffPeoplePresenter
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IChooseDiffPeopleService _chooseDiffPeopleService;
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter;
        private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;
        private ChooseDiffPeopleView _chooseDiffPeopleView;

        /// <summary>
        /// Set by Start and reused by Refresh, so a rebind keeps the same shops; the caller's list
        /// is stored as given.
        /// </summary>
        IList<int> shopidlist = new List<int>();

        public ChooseDiffPeoplePresenter(IManageDeleveryService manageDeleveryService, IChooseDiffPeopleService chooseDiffPeopleService, IManageDeleveryPresenter manageDeleveryPresenter)
        {
            _manageDeleveryService = manageDeleveryService;
            _chooseDiffPeopleService = chooseDiffPeopleService;
            _manageDeleveryPresenter = manageDeleveryPresenter;
        }

        /// <summary>
        /// Resolved on first use; OnDownloadDelevery disposes it after each run, but the cached
        /// reference is kept and reused next time.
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
                _chooseDiffPeopleView = value;
            }
        }
        public void Start(out Bill_deliveryAddress billDeliveryAddress,IList<int> shopIdList)
        {
            shopidlist = shopIdList;

            IList<Bill_deliveryAddress> billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(billDeliveryAddresses, shopidlist);

            // The out address is set to null before the dialog opens, so callers receive null from
            // this method.
            billDeliveryAddress = null;
            View.ShowDialog();

        }

        public void Refresh()
        {
            IList<Bill_deliveryAddress> billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(billDeliveryAddresses, shopidlist);
        }

        /// <summary>
        /// No shop id is passed; which shops are covered is up to the service.
        /// </summary>
        public DataTable GetPeopleByShopId()
        {
          return  _chooseDiffPeopleService.GetPeopleByShopId();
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
            // Only an OK result from the download dialog triggers a rebind, so newly downloaded
            // addresses appear; any other result leaves the list unchanged.
            DialogResult result=DownloadDeleveryByShopPresenter.Satrt(beanWithImgs);
            if (result==DialogResult.OK)
            {
                Refresh();
            }
            // Disposed whether or not the download succeeded.
            DownloadDeleveryByShopPresenter.Dispose();
        }


        public void ShowManageDelevery()
        {
            // Management runs through the injected presenter, and the address list here is not
            // refreshed afterwards.
            _manageDeleveryPresenter.Start();
        }
    }
}
