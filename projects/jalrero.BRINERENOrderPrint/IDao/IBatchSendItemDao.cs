// IBatchSendItemDao: the ship Dao that BRINERENApiService reads a parcel's sub-orders and waybill numbers from, written from that caller
// (no part of this tool holds it or an implementer).
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;

namespace jalrero.BRINERENOrderPrint.IDao
{
    public interface IBatchSendItemDao
    {
        IList<Bill_orderProduct> GetChlidOrderCode(string orderCode);
        string GetLogisticNo(string orderCode, string logisticsNo);
    }
}
