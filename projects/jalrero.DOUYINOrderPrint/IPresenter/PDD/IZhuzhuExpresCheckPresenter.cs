// IZhuzhuExpresCheckPresenter: the presenter interface of ZhuzhuExpresCheckPresenter (this tool's part holds it under jalrero.PDDOrderPrint.Presenter), written from it, OrderListPresenter's and its dialogs' calls.
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IZhuzhuExpresCheckPresenter
    {
        void Start(IList<Bill_order> orderList, string appid);
        IList<Bill_order> Start(IList<Bill_order> orderList);
        bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs, string appid, ref string message);
        string GetLogisticsCompanyName(int companyId);
        IList<ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder);
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList, out IList<Bill_order> calcalOrderList);
    }
}
