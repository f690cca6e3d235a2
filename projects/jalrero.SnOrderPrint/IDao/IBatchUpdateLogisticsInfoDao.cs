// IBatchUpdateLogisticsInfoDao: the interface of BatchUpdateLogisticsInfoDao (projects/jalrero.SnOrderPrint/Dao/BatchUpdateLogisticsInfoDao.cs), written from that implementer; no part holds it.
using Renrafen.CommonUtil;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IBatchUpdateLogisticsInfoDao
    {
        void Update(Bill_order order);
    }
}
