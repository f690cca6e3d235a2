// IBatchEditSellerNoteDao: no part of this tool holds it; written after the Taobao order tool's IBatchEditSellerNoteDao (projects/jalrero.OrderPrint/IDao/IBatchEditSellerNoteDao.cs), in this tool's namespace.
// IBatchEditSellerNoteDao: the dao interface of BatchEditSellerNoteDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IBatchEditSellerNoteDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        void Update(Bill_order billOrder);
    }
}
