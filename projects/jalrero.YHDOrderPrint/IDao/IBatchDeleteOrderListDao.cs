// IBatchDeleteOrderListDao: the interface of BatchDeleteOrderListDao (projects/jalrero.YHDOrderPrint/Dao/BatchDeleteOrderListDao.cs), written from that implementer; no part holds it.
using System.Data;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.IO;
using System;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.IDao;

namespace jalrero.YHDOrderPrint.IDao
{
    public interface IBatchDeleteOrderListDao
    {
        IList<Bill_order> GetOrderList(string time, int shopid);
        void DeleteOrder(Bill_order order);
    }
}
