// IChooseSalerPresenter: the presenter interface of ChooseSalerPresenter, written from it and its callers (the print presenters, ChooseSalerView; no part holds it).
using System.Collections.Generic;
using DevExpress.XtraEditors;
using jalrero.SnOrderPrint.DbEntity;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IChooseSalerPresenter
    {
        void Start(XtraUserControl chooseSalerView, IList<int> shopIdList);
        IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave);
        string Check();
        void OnChooseDeliver();
    }
}
