// IBillOrderExpressSearchPresenter: the presenter interface of the express search (物流查询), written from its callers OrderListPresenter and BillOrderExpressSearchView (no part holds it or an implementer).
using System.Collections.Generic;
using jalrero.VPHOrderPrint.DbEntity;

namespace jalrero.VPHOrderPrint.IPresenter
{
    public interface IBillOrderExpressSearchPresenter
    {
        void Start(IList<Bill_order> orderList);
        string GetLogisticsCompanyName(int logisticsCompanyId);
        IList<ExpressMessageData> SearchExpressMessage(IList<Bill_order> orderList, int noExpressTime, int noReceiveTime, int noChangeTime, ref string message);
        void Stop();
    }
}
