// IChooseSalerPresenter: the interface of ChooseSalerPresenter (no part holds it), written from its callers (the print presenter, part 193, and the print dialogs).
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Data;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IChooseSalerPresenter
    {
        void Start(XtraUserControl chooseSalerView,IList<int> shopIdList);
        IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave);
        string Check();
        Bill_deliveryAddress GetDefaultAddress();
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }
}
