// IBatchEditPrintInfoDao: the dao interface that BatchSendItemService takes (and calls nothing of) and BatchEditPrintInfoService reads and
// saves the orders of 批量修改 → 打印信息 through; no part of this tool holds it.
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IDao
{
    public interface IBatchEditPrintInfoDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        void UpdateBill(IList<Bill_order> billOrders);
    }
}
