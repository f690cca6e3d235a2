// IZhuzhuExpresCheckPresenter: no part of this tool holds it; written after the Kuaishou order tool's IZhuzhuExpresCheckPresenter (projects/jalrero.KSOrderPrint/IPresenter/IZhuzhuExpresCheckPresenter.cs), in this tool's namespace.
// IZhuzhuExpresCheckPresenter: the presenter interface of ZhuzhuExpresCheckPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IZhuzhuExpresCheckPresenter
    {
        void Start(IList<Bill_order> orderList, string appid);
        IList<Bill_order> Start(IList<Bill_order> orderList);
        bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs, string appid, ref string message);
        string GetLogisticsCompanyName(int companyId);
        IList<ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder);
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
        jalrero.AliC2MOrderPrint.IPresenter.IOrderListPresenter OrderListPresenter { get; }
    }
}
