// IBatchEditSellerNoteDao: the dao interface that this tool's services call (no part holds it, nor its implementer); the members of the Mengtui order tool's IBatchEditSellerNoteDao that they call.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;

namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IBatchEditSellerNoteDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        void Update(Bill_order billOrder);
    }
}
