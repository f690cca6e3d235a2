// IBatchEditSellerNoteDao: the dao interface of BatchEditSellerNoteDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IDao;

namespace jalrero.XPOrderPrint.IDao
{
    public interface IBatchEditSellerNoteDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        void Update(Bill_order billOrder);
    }
}
