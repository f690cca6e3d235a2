// ISearchExpressCountDao: written from its implementer SearchExpressCountDao.cs (no part holds it).
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface ISearchExpressCountDao
    {
        IList<Bill_order> GetExpressCount(string startTime, string endTime,bool isExpressStatics);
        IList<Sys_shipTempLate> GetShipTemplateData();
    }
}
