// OrderDbSessionHelper: the session on a platform's order tool database for the tools that read the orders other tools downloaded (order query,
// SMS marketing, sale statistics). No part holds it; it finds the database as the shell does (StartPageDao.GetDbConnString): the connection
// string the tool registered when it started, else its DB/nsdata.sdf, else its DB/nsdata.db, in the platform's tool folder (PathGetter) beside
// the folder these modules were loaded from. A file without the orders table is passed over, as SessionHelper passes over an empty nsdata.sdf:
// the order modules keep their own DB/nsdata.sdf beside a tool whose orders are in nsdata.db.
using System.IO;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.Common
{
    public class OrderDbSessionHelper
    {
        /// <summary>
        /// 平台（sysId）的订单工具数据库会话；该工具还没有订单数据库时为 null
        /// </summary>
        public static Session GetSessionBySysId(int sysId)
        {
            string toolCode = PathGetter.GetPathBySysId(sysId);
            if (string.IsNullOrEmpty(toolCode))
            {
                return null;
            }
            string connString = ToolServer.GetDbConnString(toolCode);
            if (!string.IsNullOrEmpty(connString))
            {
                return new Session(DbTypeEnum.SqLite, connString);
            }
            string dbDir = Path.Combine(Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(OrderDbSessionHelper).Assembly.Location)), toolCode), "DB");
            foreach (string dbFile in new[] { "nsdata.sdf", "nsdata.db" })
            {
                if (File.Exists(Path.Combine(dbDir, dbFile)))
                {
                    Session session = new Session(DbTypeEnum.SqLite, "Data Source=" + Path.Combine(dbDir, dbFile));
                    if (session.ExecuteScalarToInt("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME='bill_order'") > 0)
                    {
                        return session;
                    }
                }
            }
            return null;
        }
    }
}
