// IBatchSendItemDao.cs: this tool's copy of the Kuaishou tool's file of the same name (projects/jalrero.KSOrderPrint/IDao), for the Beibei tool (no part of this tool holds it).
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
