// IZhuzhuExpresCheckPresenter: the presenter interface of ZhuzhuExpresCheckPresenter (this tool's part holds it under jalrero.PDDOrderPrint.Presenter), written from it and OrderListPresenter's calls.
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IZhuzhuExpresCheckPresenter
    {
        void Start(IList<Bill_order> orderList, string appid);
        IList<Bill_order> Start(IList<Bill_order> orderList);
    }
}
