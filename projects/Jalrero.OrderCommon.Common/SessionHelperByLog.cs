/*
 * Opens the print log database for a system folder, choosing between a SQLite file and a SQL
 * Server CE file, and opens the main order database for a system id. The (sysId, pathStr)
 * constructor resolves the folder and builds both candidate log sessions. It then picks one engine
 * per folder and caches that choice in a static dictionary, so later instances for the same folder
 * reuse it. GetSessionBySysId chooses nsdata.sdf or nsdata.db from the system id, a row count and
 * a user setting, and records the chosen engine in _dbType.
 */
namespace Jalrero.OrderCommon.Common
{
    using Jalrero.OrderCommon.Common.Dao;
    using Jalrero.OrderCommon.Common.DbEntity.Enum;
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using static Renrafen.ToolBox.Tool.ToolServer;

    /// <summary>
    /// Derives from Session, but the log connection that callers use is held in _session; the base
    /// part is built by the parameterless Session constructor.
    /// </summary>
    public class SessionHelperByLog : Session
    {
        /// <summary>
        /// Set by the (sysId, pathStr) constructor to whichever of the two log sessions was chosen,
        /// or null when no engine could be chosen for the folder.
        /// </summary>
        public LogSession _session;
        /// <summary>
        /// Starts as Sqlite from this initializer, but the parameterless constructor and
        /// GetSessionBySysId set it to SQLCE first; the (sysId, pathStr) constructor changes it
        /// only when the folder has a cached choice.
        /// </summary>
        public DbTypeEnum _dbType = DbTypeEnum.Sqlite;
        /// <summary>
        /// Static, so the choice made for a folder lasts for the life of the process and is shared
        /// by all instances; a folder with no decision is not added, so it is checked again next
        /// time.
        /// </summary>
        private static Dictionary<string, DbTypeEnum> DicSessionType = new Dictionary<string, DbTypeEnum>();

        public SessionHelperByLog()
        {
            _dbType = DbTypeEnum.SQLCE;
        }

        /// <summary>
        /// 初始化SessionHelperByLog
        /// 可以传sysid 或 path 二选一，path优先于sysid
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="pathStr"></param>
        public SessionHelperByLog(int sysId, string pathStr)
        {
            // Stays empty when no engine can be chosen, which keeps the folder out of the cache.
            string dbTypeStr = string.Empty;
            if (string.IsNullOrEmpty(pathStr))
            {
                // A passed path is used unchanged, so it has to be complete; only a looked-up path
                // (from the AppConfig setting, or else from PathGetter) has CurrentDomainDirectory
                // put in front of it.
                pathStr = ConfigData.GetSysConfig("AppConfig", "Basic", sysId.ToString());

                if (string.IsNullOrEmpty(pathStr))
                    pathStr = PathGetter.GetPathBySysId(sysId);

                pathStr = CurrentDomainDirectory + pathStr;
            }

            // Both candidate sessions are built before the choice is made, whatever the cache
            // already holds; either one is null if building it threw.
            LogSession session1 = GetDBLogSession(pathStr);
            LogSession session2 = GetSDFLogSession(pathStr);

            //记录当前的用户对应的DB类型
            if (!DicSessionType.ContainsKey(pathStr))
            {
                string textDB = pathStr + @"\DB\nsdataLog.db";
                string textSDF = pathStr + @"\DB\nsdataLog.sdf";

                //db和sdf都不存在无法检查
                if (!File.Exists(textDB))
                {
                    Log.WriteLog("没有nsdataLog.db");
                    if (!File.Exists(textSDF))
                        Log.WriteLog("没有nsdataLog.sdf");
                    else
                        dbTypeStr = "SqlServerCe";
                }
                else
                {
                    try
                    {
                        // Compares the newest printTime in each database; the file with the later
                        // entry wins, and a tie or a missing sdf file picks SQLite. For example,
                        // if the sdf file's newest print is later than the db file's, CompareTo
                        // returns a negative number and SQL CE is chosen.
                        DateTime printTimeDB = DataConvert.ToDateTime(session1.ExecuteScalar("select printTime from bill_printInfo order by printTime desc limit 1"));
                        if (!File.Exists(textSDF))
                            dbTypeStr = "Sqlite";
                        else
                        {
                            DateTime printTimeSDF = DataConvert.ToDateTime(session2.ExecuteScalar("select top (1) printTime from bill_printInfo order by printTime desc"));
                            if (printTimeDB.CompareTo(printTimeSDF) < 0)
                                dbTypeStr = "SqlServerCe";
                            else
                                dbTypeStr = "Sqlite";
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure whose message mentions SQLite.Interop.dll falls back to SQL CE
                        // if the sdf file exists; any other failure leaves the folder undecided.
                        if (ex.Message.Contains("SQLite.Interop.dll") && File.Exists(textSDF))
                            dbTypeStr = "SqlServerCe";
                    }
                }

                //追加
                if (dbTypeStr == "Sqlite")
                    DicSessionType.Add(pathStr, DbTypeEnum.Sqlite);
                else if (dbTypeStr == "SqlServerCe")
                    DicSessionType.Add(pathStr, DbTypeEnum.SQLCE);
            }

            try
            {
                //获取其实的Session
                if (DicSessionType.ContainsKey(pathStr))
                {
                    _dbType = DicSessionType[pathStr];
                    if (_dbType == DbTypeEnum.Sqlite)
                        _session = session1;
                    else if (_dbType == DbTypeEnum.SQLCE)
                        _session = session2;
                }
                else
                    _session = null;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("初始化打印日志DB 失败!" + ex.Message);
            }
        }

        /// <summary>
        /// Returns the parent of the folder that holds this assembly's first module, ending in a
        /// separator, because callers append a relative folder straight to it. For example,
        /// C:\App\bin has bin as its last segment; cutting those three characters leaves C:\App\.
        /// </summary>
        private static string CurrentDomainDirectory
        {
            get
            {
                string str = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                string[] strArray = str.Split(new char[] { '\\', '/' });
                str = str.Substring(0, str.Length - strArray[strArray.Length - 1].Length);
                return str;
            }
        }

        /// <summary>
        /// 返回指定config下的Session
        /// 如果路径都不存在的话，返回一个为null的Session
        /// </summary>
        /// <param name="pathStr"></param>
        /// <returns></returns>
        public LogSession GetDBLogSession(string pathStr)
        {
            LogSession session = null;
            try
            {
                string fileName = pathStr + @"\DB\nsdataLog.db";
                string sqlstr = "";
                // Builds a SQLite connection string for DB\nsdataLog.db under the folder, with the
                // password taken from a Base64 literal; FailIfMissing=false lets the connection
                // open even when the file does not exist yet.
                sqlstr = "Data Source=" + fileName + ";Version=3;Password=" + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Pooling=true;FailIfMissing=false";
                // The creation script is looked for next to the executing assembly's Location, not
                // under pathStr; the database is built from it only when both the target folder
                // and the script exist.
                string script = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "DB", "nsdataLog.sql");
                if (Directory.Exists(pathStr) && File.Exists(script)) CreateDbIfNotExists(DbTypeEnum.Sqlite, sqlstr, script);//打印日志库不存在时按脚本建立

                session = new LogSession(DbTypeEnum.Sqlite, sqlstr);
            }
            catch (Exception ex)
            {
                // Any failure is logged, and the method returns null instead of throwing.
                Log.WriteLog("连接nsdataLog.db报错：" + ex);
            }
            return session;
        }

        /// <summary>
        /// 返回指定config下的Session
        /// 如果路径都不存在的话，返回一个为null的Session
        /// </summary>
        /// <param name="pathStr"></param>
        /// <returns></returns>
        public LogSession GetSDFLogSession(string pathStr)
        {
            LogSession session = null;
            try
            {
                string fileName = pathStr + @"\DB\nsdataLog.sdf";

                // Builds a SQL Server CE connection string for DB\nsdataLog.sdf; unlike
                // GetDBLogSession, nothing here checks for the file or creates it.
                string sqlstr = "Temp File Max Size = 3800; Data source=" + fileName + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Max Database Size = 3800; Max Buffer Size = 3800";
                session = new LogSession(DbTypeEnum.SQLCE, sqlstr);
            }
            catch (Exception ex)
            {
                Log.WriteLog("连接nsdataLog.sdf报错：" + ex);
            }
            return session;
        }



        /// <summary>
        /// 返回指定sysId对应的Session
        /// 如果路径都不存在的话，返回一个为null的Session
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Session GetSessionBySysId(int sysId)
        {
            Session session = null;
            // Reset to SQLCE on every call and switched to Sqlite only where a SQLite session is
            // built below, so it matches whatever session is returned.
            _dbType = DbTypeEnum.SQLCE;

            // Resolves the system folder the same way as the constructor, but here the result is
            // always prefixed with CurrentDomainDirectory.
            string pathStr = ConfigData.GetSysConfig("AppConfig", "Basic", sysId.ToString());
            if (string.IsNullOrEmpty(pathStr))
                pathStr = PathGetter.GetPathBySysId(sysId);

            string fileName = CurrentDomainDirectory + pathStr + @"\DB\nsdata.sdf";
            // ZYDD uses a fixed ZYORDER folder instead of the resolved one.
            if (sysId == (int)SysInfo.ZYDD)
                fileName = CurrentDomainDirectory + @"ZYORDER\DB\nsdata.sdf";

            // These four systems look for nsdata.db instead of nsdata.sdf.
            if (sysId == (int)SysInfo.Wx || sysId == (int)SysInfo.TmallOrderPrint || sysId == (int)SysInfo.JdOrderPrint || sysId == (int)SysInfo.DangDangOrderPrint)
                fileName = CurrentDomainDirectory + pathStr + @"\DB\nsdata.db";

            // If the chosen file is missing, no session is built and null is returned.
            if (File.Exists(fileName))
            {
                string sqlstr = "Temp File Max Size = 3800;\r\n                                    Data source=" + fileName + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Max Database Size = 3800; Max Buffer Size = 3800";
                // Starts with a SQL CE session; the branches below may replace it with a SQLite
                // one.
                session = new Session(DbTypeEnum.SQLCE, sqlstr);

                //修复合并订单无法切换到sqlite的问题,如果sqlce没数据，但是sqlite有数据，则用sqlite
                if (sysId == (int)SysInfo.CombineOrderPrint || sysId == (int)SysInfo.Wx || sysId == (int)SysInfo.TmallOrderPrint || sysId == (int)SysInfo.JdOrderPrint || sysId == (int)SysInfo.DangDangOrderPrint)
                {
                    // Stays 0 for every id except CombineOrderPrint, so for the other four systems
                    // the switch below depends only on whether nsdata.db exists.
                    int iCount = 0;
                    if (sysId == (int)SysInfo.CombineOrderPrint)
                    {
                        string strCount = "select count(id) from bill_order with(nolock)";
                        iCount = session.ExecuteScalarToInt(strCount);
                    }

                    // For the four systems whose fileName is already nsdata.db, this test passes
                    // because that file was just found, so they always end with a SQLite session;
                    // CombineOrderPrint switches only when bill_order in the SQL CE file has no
                    // rows.
                    if ((iCount == 0 || sysId == (int)SysInfo.Wx || sysId == (int)SysInfo.TmallOrderPrint || sysId == (int)SysInfo.JdOrderPrint || sysId == (int)SysInfo.DangDangOrderPrint) && File.Exists(CurrentDomainDirectory + pathStr + @"\DB\nsdata.db"))
                    {
                        fileName = CurrentDomainDirectory + pathStr + @"\DB\nsdata.db";
                        sqlstr = "Data Source=" + fileName + ";Version=3;Password=" + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Pooling=true;FailIfMissing=false";
                        session = new Session(DbTypeEnum.Sqlite, sqlstr);
                        _dbType = DbTypeEnum.Sqlite;
                    }
                }
                else
                {
                    //为淘宝商城并且使用新数据库的时候 用sqlite打开
                    if (sysId == (int)SysInfo.STMallOrdersPrint)
                    {
                        // The UseNewDb flag is read from the PDDOrderPrint user config; when it is
                        // true, nsdata.db is opened without first checking that the file exists.
                        bool IsNew= DataConvert.ToBoolean(ConfigData.GetUserConfig("PDDOrderPrint", "UseNewDb", "isNew")) ;
                        if (IsNew)
                        {
                            fileName = CurrentDomainDirectory + pathStr + @"\DB\nsdata.db";
                            sqlstr = "Data Source=" + fileName + ";Version=3;Password=" + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Pooling=true;FailIfMissing=false";
                            session = new Session(DbTypeEnum.Sqlite, sqlstr);
                            _dbType = DbTypeEnum.Sqlite;
                        }
                    }
                }
            }
            return session;
        }

        /// <summary>
        /// 初始化数据库
        /// </summary>
        /// <param name="session"></param>
        /// <param name="dbType"></param>
        public static void InitialSqliteDB(Session session, DbTypeEnum dbType)
        {
            // A null session is ignored; otherwise column setup is handed to
            // CommonDao.InsertTableColumn together with the given engine type.
            if (session != null)
            {
                CommonDao.InsertTableColumn(session, dbType);
            }
        }
    }
}
