// IBatchEditSalerInfoDao: the interface of BatchEditSalerInfoDao (no part holds it), written from its implementer's public members.
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.Tool;

namespace jalrero.WeldeNo.IDao
{
    public interface IBatchEditSalerInfoDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        Bill_deliveryAddress GetBillDeliveryAddress(int addressId);
    }
}
