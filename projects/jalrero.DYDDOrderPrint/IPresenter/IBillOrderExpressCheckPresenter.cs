// IBillOrderExpressCheckPresenter: the presenter interface of BillOrderExpressCheckPresenter, written from OrderListPresenter's and its view's calls (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IBillOrderExpressCheckPresenter
    {
        void Start(IList<Bill_order> orderList);
        string UpdateOrdersExpressMessage(IList<Bill_order> orderList, ref IList<int> stateList);
        void SendItem(IList<Bill_order> listOrder);
        string GetLogisticsCompanyName(int logisticsCompanyId);
        void StopSend();
    }
}
