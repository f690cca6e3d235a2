// IBatchSendItemDao: the dao interface its callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no part of this tool holds it (the Amazon tool's implementations, which this tool's follow, are in part 003).
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.DbEntity;
using jalrero.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.IDao
{
    public interface IBatchSendItemDao
    {
        IList<Bill_order> GetBillOrder(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void UpdateOrder(Bill_order order);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
    }
}
