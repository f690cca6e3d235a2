// IBillOrderExpressSearchPresenter: no part of this tool holds it; written after the Kuaishou order tool's IBillOrderExpressSearchPresenter (projects/jalrero.KSOrderPrint/IPresenter/IBillOrderExpressSearchPresenter.cs), in this tool's namespace.
// IBillOrderExpressSearchPresenter: the presenter interface of BillOrderExpressSearchPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IBillOrderExpressSearchPresenter
    {
        void Start(IList<Bill_order> orderList);
        string GetLogisticsCompanyName(int logisticsCompanyId);
        IList<ExpressMessageData> SearchExpressMessage(IList<Bill_order> orderList, int noExpressTime, int noReceiveTime, int noChangeTime, ref string message);
        void Stop();
    }
}
