// ManageDeleveryPresenter (系统设置 → 发货人管理): no part of this tool holds it; this tool's copy of the Kuaishou tool's (projects/jalrero.KSOrderPrint/Presenter/ManageDeleveryPresenter.cs) without 从网店下载 (no part of this tool asks Youzan for the shop's addresses).
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;

namespace jalrero.YZOrderPrint.Presenter
{
    /// <summary>
    /// Presenter for the sender addresses: list, add, edit, delete and the default one.
    /// </summary>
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
        /// <summary>
        /// 管理模式
        /// </summary>
        public void Start()
        {
            Refresh();
            View.ShowDialog();
        }

        public void Refresh()
        {
            IList<Bill_deliveryAddress> billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(billDeliveryAddresses);
        }

        #region IBasePresenter 成员

        /// <summary>
        /// Assumes View was created.
        /// </summary>
        public void Dispose()
        {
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
