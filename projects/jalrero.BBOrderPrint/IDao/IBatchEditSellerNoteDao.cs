// IBatchEditSellerNoteDao.cs: this tool's copy of the Kuaishou tool's file of the same name (projects/jalrero.KSOrderPrint/IDao), for the Beibei tool (no part of this tool holds it).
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
