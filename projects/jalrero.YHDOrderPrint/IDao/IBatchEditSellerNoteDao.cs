// IBatchEditSellerNoteDao: the interface of BatchEditSellerNoteDao (projects/jalrero.YHDOrderPrint/Dao/BatchEditSellerNoteDao.cs), written from that implementer; no part holds it.
using System;
using System.Data;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Linq;
using jalrero.YHDOrderPrint.DbEntity;

namespace jalrero.YHDOrderPrint.IDao
{
    public interface IBatchEditSellerNoteDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        void Update(Bill_order billOrder);
    }
}
