/*
 * Drives the delivery-address dialog, either as a plain manager or as a picker that hands the
 * chosen address back to the caller. Both Start overloads load the address list from the delivery
 * service and bind it with a mode flag kept in a field. Because of that field, Refresh, which runs
 * after a shop download or a new address, rebinds in the same mode. Edits, deletes and the default
 * choice go straight to the service, and people come from a second service. The order-list and
 * download presenters are fetched from ObjectGetter on first use.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderCommon.Utils.View;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.Presenter
{
    public class ManageDeleveryPresenter : IManageDeleveryPresenter
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        private IOrderListPresenter _orderListPresenter;
        private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;

        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (_orderListPresenter == null)
                {
                    _orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresenter;
            }
        }

        /// <summary>
		/// 外部构造注入
		/// </summary>
		/// <param name="manageDeleveryService"> </param>
		public ManageDeleveryPresenter(IManageDeleveryService manageDeleveryService, IChooseDiffPeopleService chooseDiffPeopleService)
		{
			_manageDeleveryService = manageDeleveryService;
            _chooseDiffPeopleService = chooseDiffPeopleService;
		}

		private ManageDeleveryView _manageDeleveryView;
        private IChooseDiffPeopleService _chooseDiffPeopleService;
        /// <summary>
        /// True while the dialog runs as a picker (Start with an out parameter) and false for the
        /// plain manager. Refresh reads it back, so rebinding keeps the mode set by the last Start.
        /// </summary>
        private bool _flag;

		/// <summary>
		/// 构建View
		/// </summary>
		public ManageDeleveryView View
		{
			get
			{
				// Created lazily and cached; Dispose clears the field so the next access builds a
				// new view.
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

        #region IManageDeleveryPresenter 成员

        public void Start(out Bill_deliveryAddress billDeliveryAddress)
        {
            _flag = true;
            IList<Bill_deliveryAddress> addresses=_manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(addresses,_flag);
            // Only an OK result turns the view's CId into a fresh service lookup. Any other result
            // leaves the out value null, so callers must check it.
            if (View.ShowDialog() == DialogResult.OK)
            {
                int id=View.CId;
                billDeliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(id);
                return;
            }
            billDeliveryAddress = null;
        }

        public void Start()
        {
            _flag = false;
            IList<Bill_deliveryAddress> addresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(addresses,_flag);
            View.ShowDialog();
        }
        #endregion

        public void Refresh()
        {
            IList<Bill_deliveryAddress> addresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            // Reuses the stored flag, so a refresh never switches between picker and manager mode.
            View.BindView(addresses, _flag);

        }
        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);

        }

        /// <summary>
        /// 绑定店铺信息
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetSysShop()
        {            
             return _manageDeleveryService.GetSysShop();
        }

        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
            // Refresh runs only when the download dialog returns OK, but the download presenter is
            // disposed whatever the result. It stays cached in its field, so the next call reuses
            // that same instance.
            var re = DownloadDeleveryByShopPresenter.Satrt(beanWithImgs);
            if (re == DialogResult.OK)
            {
                Refresh();
            }
            DownloadDeleveryByShopPresenter.Dispose();
        }

        public void Dispose()
        {
            // Detaches the presenter before disposing, then nulls the field so View creates a new
            // dialog next time. It expects View to have been built, since the field is used
            // directly here.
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

        /// <summary>
        /// 更新或者插入
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
           _manageDeleveryService.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }

        public DataTable GetPeopleByShopId()
        {
           return _chooseDiffPeopleService.GetPeopleByShopId();
        }

        public void AddAddress(int deliveryId)
        {
            AddAddressView addAddressView=new AddAddressView(deliveryId);
            addAddressView.Presenter = this;
            addAddressView.OrderListPresenter = OrderListPresenter;
            // The order-list presenter gets SetSysId(true) before the add dialog opens. The list
            // is rebound only on OK, and the add view is disposed through the main view whatever
            // the result.
            OrderListPresenter.SetSysId(true);
            if (addAddressView.ShowDialog() == DialogResult.OK)
            {
                Refresh();
            }
            View.DisposeAddAddressView(addAddressView);
        }
    }
}
