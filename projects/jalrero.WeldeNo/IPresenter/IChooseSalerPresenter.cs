// IChooseSalerPresenter: the interface of ChooseSalerPresenter (no part holds it), written from its callers (the print presenter, part 215, and the print dialogs).
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Data;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.IPresenter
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
