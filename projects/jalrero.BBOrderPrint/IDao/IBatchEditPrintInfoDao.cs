// IBatchEditPrintInfoDao: the dao interface its KS callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no KS part holds it or its implementation.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;

namespace jalrero.BBOrderPrint.IDao
{
    public interface IBatchEditPrintInfoDao
    {

        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        IList<Bill_orderProduct> GetBillOrderProduct(string orderCode);
        IList<Bill_order> GetBillOrders(IList<int> orderCode);
        void UpdateBill(IList<Bill_order> billOrders);
    }
}
