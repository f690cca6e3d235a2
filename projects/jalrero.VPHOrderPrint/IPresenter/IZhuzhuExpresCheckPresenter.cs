// IZhuzhuExpresCheckPresenter: the presenter interface of the Zhuzhu express check, written from its callers OrderListPresenter and ZhuzhuExpresQureyView (no part holds it or an implementer).
using System.Collections.Generic;
using jalrero.VPHOrderPrint.DbEntity;

namespace jalrero.VPHOrderPrint.IPresenter
{
    public interface IZhuzhuExpresCheckPresenter
    {
        void Start(IList<Bill_order> orderList, string appid);
        IList<Bill_order> Start(IList<Bill_order> orderList);
        string GetLogisticsCompanyName(int companyId);
        IList<ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder);
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
    }
}
