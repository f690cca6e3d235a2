// IBatchEditPrintInfoDao: the dao of BatchEditPrintInfoService (part 252), written from its calls (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.DDOrderPrint.DbEntity;

namespace jalrero.DDOrderPrint.IDao
{
    public interface IBatchEditPrintInfoDao
    {
        IList<Bill_orderProduct> GetOrderProductList(int orderId);
        IList<Bill_order> GetBillOrders(IList<int> orderIds);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetSysShipTemplatesList();
        void UpdateBill(IList<Bill_order> billOrders);
    }
}
