/*
 * Lets the user pick among several senders for a shop's delivery address. Start remembers the shop
 * ids, binds the full sender list with them to a lazily created view and shows it modally; Refresh
 * repeats that binding with the remembered ids. Shop default reads and updates go to the
 * choose-people service, and shop and address lists go to the delivery management service.
 * Downloading delivery addresses opens a per-shop download presenter, and its OK result triggers a
 * refresh.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IService;
using Renrafen.CommonUtil;
using jalrero.OrderSaleQuery.View;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.IPresenter;
using System.Data;
using jalrero.OrderSaleQuery.DbEntity;

namespace jalrero.OrderSaleQuery.Presenter
{
    /// <summary>
    /// 同店铺下多发件人的选择控制器
    /// </summary>
    public class ChooseDiffPeoplePresenter : IChooseDiffPeoplePresenter
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IChooseDiffPeopleService _chooseDiffPeopleService;
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter;
        private jalrero.OrderSaleQuery.IPresenter.IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;
        /// <summary>
        /// Shop ids from the last Start, reused by Refresh so a rebind shows the same shops; empty
        /// until Start runs.
        /// </summary>
        IList<int> shopidlist = new List<int>();
        public IDownloadDeleveryByShopPresenter DownloadDeleveryByShopPresenter
        {
            get
            {
                if (_downloadDeleveryByShopPresenter == null)
                {
                    // Fetched from the object getter only when first needed, then kept.
                    _downloadDeleveryByShopPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IDownloadDeleveryByShopPresenter>();
                }
                return _downloadDeleveryByShopPresenter;
            }
        }
        /// <summary>
        /// 另一种建单方式 如拆分合并 默认发件人选择
        /// </summary>
        /// <param name="manageDeleveryService"></param>
        /// <param name="chooseDiffPeopleService"></param>
        /// <param name="manageDeleveryPresenter"></param>
        public ChooseDiffPeoplePresenter(IManageDeleveryService manageDeleveryService,
                                        IChooseDiffPeopleService chooseDiffPeopleService,
                                        IManageDeleveryPresenter manageDeleveryPresenter)
        {
            _manageDeleveryService = manageDeleveryService;
            _chooseDiffPeopleService = chooseDiffPeopleService;
            _manageDeleveryPresenter = manageDeleveryPresenter;
        }

        private ChooseDiffPeopleView _chooseDiffPeopleView;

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

        public void Start(out Bill_deliveryAddress billDeliveryAddress, IList<int> shopIdList)
        {
            shopidlist = shopIdList;
            //绑定发件人列表
            IList<Bill_deliveryAddress> billDeliveryAddressList = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(billDeliveryAddressList, shopidlist);
            // C# needs the out value assigned before return. It is set to null here and nothing
            // later in this method changes it, so the caller receives null.
            billDeliveryAddress = null;
            View.ShowDialog();
        }

        public void Refresh()
        {
            //绑定发件人列表
            IList<Bill_deliveryAddress> billDeliveryAddressList = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(billDeliveryAddressList, shopidlist);
        }

        public DataTable GetPeopleByShopId()
        {
            // Returns the shop-to-sender table from the choose-people service unchanged.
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

        /// <summary>
        /// 下载快递单
        /// </summary>
        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
            // The download dialog is modal, and the sender list is reloaded only when it closes
            // with OK.
            DialogResult dr = DownloadDeleveryByShopPresenter.Satrt(beanWithImgs);
            if (dr == DialogResult.OK)
            {
                Refresh();
            }
            // Disposed after every download attempt, whatever the dialog result.
            DownloadDeleveryByShopPresenter.Dispose();
        }

        public void ShowManageDelevery()
        {
            // Opens the sender management screen; this method does not call Refresh afterwards.
            _manageDeleveryPresenter.Start();
        }
    }
}
