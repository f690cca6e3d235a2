/*
 * Wraps Session for a log database and keeps the engine type passed to its connection-string
 * constructor; the parameterless constructor leaves _dbType at its default.
 */
namespace Jalrero.OrderCommon.Common
{
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;

    public class LogSession : Session
    {
        public DbTypeEnum _dbType { get; private set; }

        public LogSession()
        {
        }

        public LogSession(DbTypeEnum dbType, string connString) : base(dbType, connString)
        {
            this._dbType = dbType;
        }
    }
}
