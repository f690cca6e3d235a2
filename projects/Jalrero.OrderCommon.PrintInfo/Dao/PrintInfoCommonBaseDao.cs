/*
 * Gives each derived DAO the log database session for a system id.
 */
using Jalrero.OrderCommon.Common;

namespace Jalrero.OrderCommon.PrintInfo.Dao
{
    public class PrintInfoCommonBaseDao
    {
        public LogSession GetSession(int sysId)
        {
            return new SessionHelperByLog(sysId, "")._session;
        }
    }
}
