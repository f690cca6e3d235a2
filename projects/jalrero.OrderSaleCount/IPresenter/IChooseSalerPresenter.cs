// IChooseSalerPresenter: the interface of the order query tool's ChooseSalerPresenter (no part holds it), written from its implementer's public members.
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Data;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IChooseSalerPresenter
    {
        void Start(XtraUserControl chooseSalerView,IList<int> shopIdList);
        void ChooseDiffPeople(out Bill_deliveryAddress billDeliveryAddress);
        DataTable GetShopDefault(int shopId);
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        Dictionary<string, Dictionary<string, IList<Bill_order>>> SaveOrder( Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo);
        IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave = true);
        Dictionary<string, IList<Bill_order>> SaveOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        string Check();
        void Dispose();
        void OnChooseDeliver(out Bill_deliveryAddress bill);
        Bill_deliveryAddress GetDefaultAddress();
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }
}
