// IBatchDeleteOrderListDao: the dao interface of BatchDeleteOrderListDao, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;

namespace jalrero.OrderPrint.IDao
{
    public interface IBatchDeleteOrderListDao
    {
        IList<Bill_order> GetOrderList(string time, int shopid, int page);
        int GetOrderListCount(string time, int shopid);
        void DeleteOrder(Bill_order order);
    }
}
