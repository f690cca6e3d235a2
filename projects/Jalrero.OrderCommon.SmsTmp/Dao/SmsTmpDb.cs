// Jalrero.OrderCommon.SmsTmp.Dao.SmsTmpDb: this module's tables (DB/smstmp.sql) on the order database that the SMS template dao opens.
using Jalrero.OrderCommon.Common;
using Renrafen.DataUtil;

namespace Jalrero.OrderCommon.SmsTmp.Dao
{
    internal static class SmsTmpDb
    {
        public static Session Apply(Session session)
        {
            return ModuleTables.Apply(session, typeof(SmsTmpDb).Assembly, "smstmp.sql");
        }
    }
}
