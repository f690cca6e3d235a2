// ISearchExpressFeeDao: written from its implementer SearchExpressFeeDao.cs (no part holds it).
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface ISearchExpressFeeDao
    {
        IList<Bill_order> GetExpressStatisticsData(string startTime,string endTime);
        IList<Sys_shipTempLate> GetShipTemplateData();
    }
}
