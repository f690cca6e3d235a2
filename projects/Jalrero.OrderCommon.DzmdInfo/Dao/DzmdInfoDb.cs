// Jalrero.OrderCommon.DzmdInfo.Dao.DzmdInfoDb: the order database of a platform (SessionHelper) with this module's table (DB/dzmdinfo.sql) made.
using Jalrero.OrderCommon.Common;
using Renrafen.DataUtil;

namespace Jalrero.OrderCommon.DzmdInfo.Dao
{
    internal static class DzmdInfoDb
    {
        public static Session GetSessionBySysId(int sysId)
        {
            return ModuleTables.Apply(SessionHelper.GetSessionBySysId(sysId), typeof(DzmdInfoDb).Assembly, "dzmdinfo.sql");
        }
    }
}
