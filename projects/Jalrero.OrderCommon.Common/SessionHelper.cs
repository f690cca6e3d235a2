/*
 * Maps a sysId to a database Session, choosing between a SqlCE file and a SQLite file under the
 * parent of the assembly's folder. GetSessionBySysId takes the folder from the Basic config entry
 * for the id, or else from PathGetter, picks nsdata.sdf or nsdata.db, and returns null when that
 * file is absent. As a side effect it writes the static DbType, which is reset to SqlCE at the
 * start of each call, so DbType describes only the most recent call. GetdbConnString builds only
 * the SqlCE connection text and takes the folder from PathGetter alone.
 */
using System;
using System.Text;
using Renrafen.DataUtil;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using System.IO;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Jalrero.OrderCommon.Common
{
    public class SessionHelper
    {
        /// <summary>
        /// Shared by all callers; read it right after GetSessionBySysId, since each call overwrites
        /// it.
        /// </summary>
        public static DbTypeEnum DbType = DbTypeEnum.SqlCE;
        public SessionHelper()
        {

        }
        /// <summary>
        /// 根据地区ID获取数据库连接字符串
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public static Session GetSessionBySysId(int sysId)
        {
            Session session = null;
            DbType = DbTypeEnum.SqlCE;
            string tempPath = ConfigData.GetSysConfig("AppConfig", "Basic", sysId.ToString(), "");
            if (string.IsNullOrEmpty(tempPath))
            {
                tempPath = PathGetter.GetPathBySysId(sysId);
            }
            string dbFile = CurrentDomainDirectory + tempPath + "\\DB\\nsdata.sdf";

            // Id 0 ignores the configured folder and uses ZYORDER; the ids in the next test switch
            // the file name to nsdata.db.
            if (sysId == 0)
            {
                dbFile = CurrentDomainDirectory + "ZYORDER" + "\\DB\\nsdata.sdf";
            }

            if (sysId == 59 || sysId == 61 || sysId == 63 || sysId == 51 || sysId == 22 || sysId == 12)
            {
                dbFile = CurrentDomainDirectory + tempPath + "\\DB\\nsdata.db";
            }
            // The existence check uses platform separators, while the connection text keeps
            // backslashes. A missing file leaves session null and DbType at SqlCE.
            if (System.IO.File.Exists(dbFile.Replace('\\', Path.DirectorySeparatorChar)))
            {
                String sqlCONNECT = "Temp File Max Size = 3800;\r\n                                    Data source=" + dbFile + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("")) +
                                  ";Max Database Size = 3800; Max Buffer Size = 3800";

                // A SqlCE session is created first even when dbFile names nsdata.db; the block
                // below may replace it.
                session = new Session(DbTypeEnum.SqlCE, sqlCONNECT);
                if (sysId == 50 || sysId == 59 || sysId == 61 || sysId == 63 || sysId == 1066 || sysId == 51 || sysId == 22 || sysId == 12)
                {
                    //这里检查一下，如果订单表中存在数据，则检查是不是本身程序本来就是操作的新的SQLite数据库，如果确实是SqlCE的数据库，则重新使用SQLiteDATA操作数据库
                    int count = 0;
                    // Only id 50 counts rows in bill_order. For the other listed ids count stays
                    // 0, so they switch to SQLite whenever nsdata.db exists. Example: id 50 with
                    // orders keeps SqlCE, and id 59 with nsdata.db present becomes SQLiteDATA.
                    if (sysId == 50)
                    {
                        string selSql = "select count(id) from bill_order with(nolock)";
                        count = session.ExecuteScalarToInt(selSql);
                    }
                    if (count == 0 && File.Exists(CurrentDomainDirectory + tempPath + "\\DB\\nsdata.db"))
                    {
                        dbFile = CurrentDomainDirectory + tempPath + "\\DB\\nsdata.db";
                        sqlCONNECT = "Data Source=" + dbFile + ";Version=3;Password=" + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Pooling=true;FailIfMissing=false";
                        session = new Session(DbTypeEnum.SQLiteDATA, sqlCONNECT);
                        DbType = DbTypeEnum.SQLiteDATA;

                    }
                }
                else if (sysId == 26)
                {
                    // Id 26 switches to SQLite only when the UseNewDb user setting converts to
                    // true, and it does not check first that nsdata.db exists.
                    bool pddIsNew = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("PDDOrderPrint", "UseNewDb", "isNew", ""));
                    if (pddIsNew)
                    {
                        dbFile = CurrentDomainDirectory + tempPath + "\\DB\\nsdata.db";
                        sqlCONNECT = "Data Source=" + dbFile + ";Version=3;Password=" + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Pooling=true;FailIfMissing=false";
                        session = new Session(DbTypeEnum.SQLiteDATA, sqlCONNECT);
                        DbType = DbTypeEnum.SQLiteDATA;
                    }
                }
            }
            
            return session;
        }

        private static string CurrentDomainDirectory
        {
            get
            {
                // Returns the parent of the assembly's folder with a trailing separator, because
                // the last path segment is cut off: C:\App\bin gives C:\App\.
                string str = System.IO.Path.GetDirectoryName(
                    System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                string[] temp = str.Split(new char[] { '\\', '/' });
                str = str.Substring(0, str.Length - temp[temp.Length - 1].Length);
                return str;
            }
        }

        /// <summary>
        /// Returns the SqlCE connection text for the id's nsdata.sdf, or an empty string when that
        /// file is absent. Unlike GetSessionBySysId, it ignores the config entry, the id 0 case and
        /// SQLite.
        /// </summary>
        public static string GetdbConnString(int sysid)
        {
            string tempPath = PathGetter.GetPathBySysId(sysid);
            string dbFile = CurrentDomainDirectory + tempPath + "\\DB\\nsdata.sdf";
            if (File.Exists(dbFile))
            {
                return "Temp File Max Size = 3800;\r\n                                    Data source=" + dbFile + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("")) +
                                  ";Max Database Size = 3800; Max Buffer Size = 3800";
            }
            return string.Empty;
        }
    }
}
