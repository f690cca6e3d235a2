// IChooseSalerPresenter: the interface of ChooseSalerPresenter (part 186), written from it after the Kuaishou tool's (no part holds it).
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Data;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;

namespace jalrero.DOUYINOrderPrint.IPresenter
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
