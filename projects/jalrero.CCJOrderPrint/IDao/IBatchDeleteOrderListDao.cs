// IBatchDeleteOrderListDao: the interface of BatchDeleteOrderListDao, written from it and its callers (no part holds it).
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace jalrero.CCJOrderPrint.IDao
{
    public interface IBatchDeleteOrderListDao
    {
        IList<Bill_order> GetOrderList(string time, int shopid);
        void DeleteOrder(Bill_order order);
    }
}
