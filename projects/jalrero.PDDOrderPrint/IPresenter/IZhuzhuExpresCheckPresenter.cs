// IZhuzhuExpresCheckPresenter: the presenter interface of the Zhuzhu express check, written from its callers OrderListPresenter, ZhuzhuExpresQureyView and ZhuzhuExpresUpdateView (no part holds it).
using System.Collections.Generic;
using jalrero.PDDOrderPrint.DbEntity;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IZhuzhuExpresCheckPresenter
    {
        void Start(IList<Bill_order> orderList, string appid);
        IList<Bill_order> Start(IList<Bill_order> orderList);
        string GetLogisticsCompanyName(int companyId);
        IList<ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder);
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
        bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs, string appid, ref string message);
    }
}
