// IBatchUpdateLogisticsInfoDao: the dao interface of BatchUpdateLogisticsInfoDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;

namespace jalrero.OrderPrint.IDao
{
    public interface IBatchUpdateLogisticsInfoDao
    {
        void Update(Bill_order order);
    }
}
