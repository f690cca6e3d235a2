// IBatchEditSellerNoteDao: the dao interface its KS callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no KS part holds it or its implementation.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;

namespace jalrero.BBOrderPrint.IDao
{
    public interface IBatchEditSellerNoteDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        void Update(Bill_order billOrder);
    }
}
