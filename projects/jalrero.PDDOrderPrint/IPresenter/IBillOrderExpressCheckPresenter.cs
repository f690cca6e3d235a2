// IBillOrderExpressCheckPresenter: the presenter interface of the express check (物流对账), written from its callers OrderListPresenter and BillOrderExpressCheckView (no part holds it or an implementer).
using System.Collections.Generic;
using jalrero.PDDOrderPrint.DbEntity;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IBillOrderExpressCheckPresenter
    {
        void Start(IList<Bill_order> orderList);
        string UpdateOrdersExpressMessage(IList<Bill_order> orderList, ref IList<int> stateList);
        void SendItem(IList<Bill_order> listOrder);
        string GetLogisticsCompanyName(int logisticsCompanyId);
        void StopSend();
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
    }
}
