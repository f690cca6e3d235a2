// IBatchDeleteOrderListDao: no part of this tool holds it; written after the Taobao order tool's IBatchDeleteOrderListDao (projects/jalrero.OrderPrint/IDao/IBatchDeleteOrderListDao.cs), in this tool's namespace.
// IBatchDeleteOrderListDao: the dao interface of BatchDeleteOrderListDao, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IBatchDeleteOrderListDao
    {
        IList<Bill_order> GetOrderList(string time, int shopid, int page);
        int GetOrderListCount(string time, int shopid);
        void DeleteOrder(Bill_order order);
    }
}
