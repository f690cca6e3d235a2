// IAmazonSendItemDao: the dao interface of AmazonSendItemDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.DbEntity;

namespace jalrero.AmazonOrderPrint.IDao
{
    public interface IAmazonSendItemDao
    {
        IList<Bill_orderProduct> GetBillOrderProductList(int orderId);
    }
}
