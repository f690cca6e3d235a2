// IBatchSendItemDao: the dao interface its KS callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no KS part holds it or its implementation.
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;
using jalrero.Tool;

namespace jalrero.BBOrderPrint.IDao
{
    public interface IBatchSendItemDao
    {
        IList<Bill_order> GetBillOrder(IList<int> listOrderId);
        
        void UpdateOrder(Bill_order order);
        Bill_order GetBill_order(string orderCode);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
    }
}
