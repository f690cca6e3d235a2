// IBillOrderExpressSearchPresenter: the presenter interface of BillOrderExpressSearchPresenter, written from OrderListPresenter's and its view's calls (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IBillOrderExpressSearchPresenter
    {
        void Start(IList<Bill_order> orderList);
        string GetLogisticsCompanyName(int logisticsCompanyId);
        IList<ExpressMessageData> SearchExpressMessage(IList<Bill_order> orderList, int noExpressTime, int noReceiveTime, int noChangeTime, ref string message);
        void Stop();
    }
}
