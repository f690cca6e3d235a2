// IBatchDeleteOrderListDao: no KS part holds it; this tool's copy of the AliC2M order tool's class of the same name (projects/jalrero.AliC2MOrderPrint), in this tool's namespace.
// IBatchDeleteOrderListDao: no part of this tool holds it; written after the Taobao order tool's IBatchDeleteOrderListDao (projects/jalrero.OrderPrint/IDao/IBatchDeleteOrderListDao.cs), in this tool's namespace.
// IBatchDeleteOrderListDao: the dao interface of BatchDeleteOrderListDao, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;

namespace jalrero.KSOrderPrint.IDao
{
    public interface IBatchDeleteOrderListDao
    {
        IList<Bill_order> GetOrderList(string time, int shopid);
        int GetOrderListCount(string time, int shopid);
        void DeleteOrder(Bill_order order);
    }
}
