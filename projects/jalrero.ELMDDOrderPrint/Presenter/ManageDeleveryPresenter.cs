// ManageDeleveryPresenter: the sender addresses (发货地址) of the order list, on this tool's ManageDeleveryService; no part of this tool holds
// it, written after the Kuaishou tool's presenter of the same name (part 222) with the members its written view (ManageDeleveryView) calls.
using System.Collections.Generic;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IPresenter;
using jalrero.ELMDDOrderPrint.IService;
using jalrero.ELMDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.ELMDDOrderPrint.Presenter
{
    public class ManageDeleveryPresenter : IManageDeleveryPresenter, IPresenterBase
    {
        private readonly IManageDeleveryService _manageDeleveryService;

        public ManageDeleveryPresenter(IManageDeleveryService manageDeleveryService)
        {
            _manageDeleveryService = manageDeleveryService;
        }

        public void Start()
        {
            using (ManageDeleveryView view = new ManageDeleveryView { Presenter = this })
            {
                view.BindView();
                view.ShowDialog();
            }
        }

        public IList<Bill_deliveryAddress> GetAddresses()
        {
            return _manageDeleveryService.GetBillDeliveryAddressesList();
        }

        public IList<BeanWithImg> GetSysShop()
        {
            return _manageDeleveryService.GetSysShop();
        }

        public void Save(Bill_deliveryAddress address)
        {
            _manageDeleveryService.UpdateOrInsertDeliveryAddresses(address);
        }

        public void Delete(int id)
        {
            _manageDeleveryService.Delete(id);
        }

        public void SetDefult(int id)
        {
            _manageDeleveryService.SetDefult(id);
        }
    }
}
