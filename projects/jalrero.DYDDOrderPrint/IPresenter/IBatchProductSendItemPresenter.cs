// IBatchProductSendItemPresenter: the presenter interface of BatchProductSendItemPresenter, written from it and its callers (OrderListPresenter, BatchSendSubItemView) (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IBatchProductSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_orderProduct> orderList);
        void SendItem(IList<Bill_orderProduct> listOrder);
        System.Data.DataTable GetShowShipCompnay();
        IList<Bill_order> GetOrderList(string orderCode);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string GetSpilitLogisticsNo(string OrderCode);
        IList<Bill_orderProduct> GetOrderProduct(string OrderCode);
    }
}
