// IChooseSalerPresenter: the presenter interface of ChooseSalerPresenter, written from it and its callers (no part holds it).
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Data;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IChooseSalerPresenter
    {
        void Start(XtraUserControl chooseSalerView, IList<int> shopIdList);
        void ChooseDiffPeople(out Bill_deliveryAddress billDeliveryAddress);
        DataTable GetShopDefault(int shopId);
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        Dictionary<string, Dictionary<string, IList<Bill_order>>> SaveOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo);
        IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave);
        Dictionary<string, IList<Bill_order>> SaveOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        string Check();
        void Dispose();
        void OnChooseDeliver(out Bill_deliveryAddress bill);
        Bill_deliveryAddress GetDefaultAddress();
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }
}
