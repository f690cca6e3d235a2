// IChooseSalerPresenter: the presenter interface of ChooseSalerPresenter, written from it and its callers (no part holds it).
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Data;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IChooseSalerPresenter
    {
        void ChooseDiffPeople(ref Bill_deliveryAddress billDeliveryAddress);
        DataTable GetShopDefault(int shopId);
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        void OnChooseDeliver(ref Bill_deliveryAddress bill);
        Bill_deliveryAddress GetDefaultAddress();
        string Check();
        Dictionary<string, Dictionary<string, IList<Bill_order>>> SaveOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo);
        IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave);
        Dictionary<string, IList<Bill_order>> SaveOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void Start(XtraUserControl chooseSalerView, IList<int> shopIdList);
    }
}
