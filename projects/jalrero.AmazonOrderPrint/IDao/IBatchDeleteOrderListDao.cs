// IBatchDeleteOrderListDao: the dao interface of BatchDeleteOrderListDao, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Winform;
using Renrafen.CommonUtil;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;

namespace jalrero.AmazonOrderPrint.IDao
{
    public interface IBatchDeleteOrderListDao
    {
        IList<Bill_order> GetOrderList(string time, int shopid);
        void DeleteOrder(Bill_order order);
    }
}
