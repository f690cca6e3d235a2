// IBatchEditSellerNoteDao: the Dao of the seller-note service (BatchEditSellerNoteService, part 189), written from its calls (no part holds it).
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IDao;

namespace jalrero.DDOrderPrint.IDao
{
    public interface IBatchEditSellerNoteDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        void Update(Bill_order billOrder);
    }
}
