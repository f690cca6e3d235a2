// IZhuzhuExpresCheckPresenter: the presenter interface that OrderListPresenter opens its dialog through, written from its calls and those of the
// dialogs of ZhuzhuExpresCheckPresenter (no part of this tool holds it; its members as the Kuaishou tool's interface of the same name).
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IZhuzhuExpresCheckPresenter
    {
        void Start(IList<Bill_order> orderList, string appId);
        IList<Bill_order> Start(IList<Bill_order> orderList);
        bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs, string appid, ref string message);
        string GetLogisticsCompanyName(int companyId);
        IList<ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder);
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
    }
}
