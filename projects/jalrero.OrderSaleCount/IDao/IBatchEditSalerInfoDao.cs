// IBatchEditSalerInfoDao: the interface of this tool's BatchEditSalerInfoDao (no part holds it), written from its implementer's public members (part 064-066).
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.Tool;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IBatchEditSalerInfoDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        Bill_deliveryAddress GetBillDeliveryAddress(int addressId);
    }
}
