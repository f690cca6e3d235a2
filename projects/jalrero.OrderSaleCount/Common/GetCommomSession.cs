// GetCommomSession of the sales statistics tool: the order modules' common database (where the couriers' ship templates are kept), read by UpdateSysDataDao;
// no part holds it, so it opens the session the order modules' own Daos open (Jalrero.OrderCommon.Common.Dao.CommonBaseDao).
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace jalrero.OrderSaleCount.Common
{
    public static class GetCommomSession
    {
        public static Session GetSession()
        {
            return new Session(DbTypeEnum.SqlServer, Jalrero.OrderCommon.Common.CommonData.CommonConnString);
        }
    }
}
