/*
 * Applies versioned SQL upgrade scripts, held as XML, to the platform database and to per-tool
 * databases, and also checks, re-indexes, repairs and compacts those database files. Each script
 * has a root element with version children; a version's value attribute is a dotted version number
 * and its sql children are the statements. The platform script comes from UpdateDbSql.UPDATE_SQL,
 * while tool scripts are passed in as text. UpdateDb and UpdateToolDb keep only the version blocks
 * newer than the last applied version, as decided by NeedExcute, and hand the trimmed statements
 * and an allowFail map to the DAO. The Repaire methods ignore versions and replay every schema
 * statement through the DAO's allow-all-fail path. Compaction uses SqlCeEngine directly; all other
 * database work is delegated to the injected IUpdateDbDao.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Renrafen.CommonUtil;
using System.Data.SqlServerCe;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using System;

namespace Renrafen.ToolBox.Service
{
    class UpdateDbService : IService.IUpdateDbService, IServiceBase
    {
        /// <summary>
        /// Set once by the constructor. Every script run, integrity check and index rebuild in this
        /// class goes through it.
        /// </summary>
        private IDao.IUpdateDbDao _updateDbDao = null;

        public UpdateDbService(IDao.IUpdateDbDao updateDbDao)
        {
            this._updateDbDao = updateDbDao;
        }
        #region 工具箱数据库更新

        /// <summary>
        /// 如果之前更新数据库脚本时出现问题，并且不能升级成功时
        /// 从这个方法中修复
        /// </summary>
        /// <param name="toolConnString"></param>
        /// <param name="toolSqlXml"></param>
        public void RepaireToolDbSchema(string toolConnString, string toolSqlXml)
        {
            // Collects the sql nodes of every version block without looking at their version
            // numbers, so the whole schema history is replayed. Any exception, including malformed
            // XML, is logged and swallowed, so the caller gets no failure signal.
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(toolSqlXml);

                XmlNodeList verList = xDoc.SelectNodes("root/version");
                if (verList == null) return;

                //所有的sql脚本
                IList<string> listSqlScript = new List<string>();
                XmlNodeList nodeList = null;
                for (int i = 0, j = verList.Count; i < j; i++)
                {
                    nodeList = verList[i].ChildNodes;
                    foreach (XmlNode node in nodeList)
                    {
                        // Children whose name is not sql, in any letter case, are skipped.
                        if (node.Name.ToLower() != "sql") continue;
                        string sql = node.InnerText;
                        // Statements beginning with DELETE FROM, Insert or Update (compared
                        // case-insensitively) are left out, so a repair replays only structural
                        // statements and does not touch rows.
                        if (!string.IsNullOrEmpty(sql) &&
                            (sql.StartsWith("DELETE FROM", StringComparison.OrdinalIgnoreCase) ||
                            sql.StartsWith("Insert", StringComparison.OrdinalIgnoreCase) ||
                            sql.StartsWith("Update", StringComparison.OrdinalIgnoreCase)))
                            continue;

                        listSqlScript.Add(sql);
                    }
                }
                //执行没有回滚的sql脚本
                _updateDbDao.UpdateToolDbAllowAllSqlFail(toolConnString, listSqlScript);
            }
            catch (Exception ex)
            {
                Log.WriteLog("修复数据库结构时出现错误", ex);
            }
        }

        /// <summary>
        /// 升级工具箱数据库
        /// </summary>
        /// <param name="toolConnString"></param>
        /// <param name="toolSqlXml"></param>
        /// <param name="curVersion"></param>
        /// <param name="lastVersion"></param>
        /// <returns></returns>
        public bool UpdateToolDb(string toolConnString, string toolSqlXml, string curVersion, string lastVersion)
        {
            // A null or empty lastVersion becomes 0.00.00, which makes every block newer. For
            // example, block 4.10.00 is compared with 0.00.00, 4 > 0 decides at the first part,
            // and the block runs.
            string _lastVersion = "0.00.00";
            if (!string.IsNullOrEmpty(lastVersion))
            {
                _lastVersion = lastVersion;
            }
            
            // curVersion is not passed on; only the last applied version decides which blocks run.
            return UpdateToolDbInternal(toolConnString, toolSqlXml, _lastVersion);
        }


        #endregion


        #region //平台库
        /// <summary>
        /// 升级平台数据库
        /// </summary>
        /// <param name="curVersion"></param>
        /// <param name="lastVersion"></param>
        /// <returns></returns>
        public bool UpdateDb(string curVersion, string lastVersion)
        {
            // Same defaulting as UpdateToolDb. Here the script is the built-in
            // UpdateDbSql.UPDATE_SQL and the target is whatever database the DAO's UpdateDb writes
            // to.
            string _lastVersion = "0.00.00";
            if (!string.IsNullOrEmpty(lastVersion))
            {
                _lastVersion = lastVersion;
            }

            return UpdateDbInternal(_lastVersion);
        }

        public void UpdateData(string curVersion, string lastVersion)
        {

        }

        /// <summary>
        /// 如果之前更新数据库脚本时出现问题，并且不能升级成功时
        /// 从这个方法中修复
        /// </summary>
        public void RepaireDbSchema()
        {
            // Same replay as RepaireToolDbSchema, but over the built-in platform script. Each
            // statement is trimmed before the prefix test, so a newline or spaces before INSERT,
            // UPDATE or DELETE FROM inside the sql element still cause it to be filtered out.
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(UpdateDbSql.UPDATE_SQL);

                XmlNodeList verList = xDoc.SelectNodes("root/version");
                if (verList == null) return;

                //所有的sql脚本
                IList<string> listSqlScript = new List<string>();
                XmlNodeList nodeList = null;
                for (int i = 0, j = verList.Count; i < j; i++)
                {
                    nodeList = verList[i].ChildNodes;
                    foreach (XmlNode node in nodeList)
                    {
                        if (node.Name.ToLower() != "sql") continue;
                        string sql = node.InnerText;
                        if (!string.IsNullOrEmpty(sql) &&
                            (sql.Trim().StartsWith("DELETE FROM", StringComparison.OrdinalIgnoreCase) ||
                            sql.Trim().StartsWith("Insert", StringComparison.OrdinalIgnoreCase) ||
                            sql.Trim().StartsWith("Update", StringComparison.OrdinalIgnoreCase)))
                            continue;
                        // The statement is stored without trimming; only the prefix test used the
                        // trimmed text.
                        listSqlScript.Add(sql);
                    }
                }
                //执行没有回滚的sql脚本
                _updateDbDao.UpdateDbAllowAllSqlFail(listSqlScript);
            }
            catch (Exception ex)
            {
                Log.WriteLog("修复数据库结构时出现错误", ex);
            }
        }
        #endregion


        #region 数据库维护
        /// <summary>
        /// 监测数据库文件是否完好无损
        /// </summary>
        /// <param name="toolCode">工具箱：为空，普通工具：为具体的值</param>
        /// <param name="isMain"></param>
        /// <returns></returns>
        public bool CheckDbIsOk(string toolCode, bool isMain, out string filePath)
        {
            // Builds a connection string for the requested database and asks the DAO whether it is
            // intact. When no connection string results (isMain false and toolCode empty, or the
            // tool's nsdata.sdf is absent), the method returns true, so a missing database counts
            // as nothing to check, and filePath stays empty.
            filePath = "";
            string connString = string.Empty;

            if (isMain)
            {
                // The connection comes from AppConfig.SqlServerCe_Conn. filePath is only reported
                // back to the caller and is not used to build the connection.
                connString = AppConfig.SqlServerCe_Conn;
                filePath = AppConfig.CurrentDomainDirectory + "\\DB\\toolboxdata.sdf";
            }
            else
            {
                if (!string.IsNullOrEmpty(toolCode))
                {
                    // Tool databases live at Tool\<toolCode>\DB\nsdata.sdf under the application
                    // directory; for example, toolCode "X" gives ...\Tool\X\DB\nsdata.sdf.
                    string toolDbPath = AppConfig.CurrentDomainDirectory + "\\Tool\\" + toolCode + "\\DB\\nsdata.sdf";
                    if (System.IO.File.Exists(toolDbPath))
                    {
                        filePath = toolDbPath;
                        // SQL Server CE connection with Temp File Max Size and Max Database Size
                        // raised to 4000 (both in MB) and Max Buffer Size set to 4000 (in KB).
                        connString = @"Temp File Max Size = 4000;
                                    Data source=" + toolDbPath
                                                          + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String(""))                        
                                              + ";Max Database Size = 4000; Max Buffer Size = 4000";
                    }
                }
            }

            if (!string.IsNullOrEmpty(connString))
            {
                // Only a failing DAO check produces false.
                if (!_updateDbDao.CheckDbIsOk(connString)) return false;
            }

            return true;
        }

        /// <summary>
        /// 整理工具数据库订单表索引
        /// </summary>
        /// <param name="toolCode">工具箱：为空，普通工具：为具体的值</param>
        /// <returns></returns>
        public bool StickUpOrderDbIndex(string toolCode, int sysId)
        {
            // Rebuilds the indexes of the bill_order table in one tool's database. It returns
            // false without calling the DAO when toolCode is empty or the database file does not
            // exist; otherwise it returns the DAO's result.
            DbTypeEnum dbType = DbTypeEnum.SqlServerCE;
            string connString = string.Empty;
            if (!string.IsNullOrEmpty(toolCode))
            {
                // These five sysIds use a SQLite file, nsdata.db; every other id uses SQL Server
                // CE, nsdata.sdf. Both files sit under Tool\<toolCode>\DB. For example, sysId 61
                // is routed to SQLite and sysId 60 to SQL Server CE.
                if (sysId == 59 ||
                    sysId == 50 ||
                    sysId == 61 ||
                    sysId == 63 ||
                    sysId == 1066)
                {
                    dbType = DbTypeEnum.Sqlite;
                    string toolDbPath = AppConfig.CurrentDomainDirectory + "\\Tool\\" + toolCode + "\\DB\\nsdata.db";
                    if (System.IO.File.Exists(toolDbPath))
                    {
                        // In this connection string, Version=3 selects the SQLite 3 format and
                        // Pooling reuses connections. FailIfMissing=false would let a missing file
                        // be created, but the File.Exists check above already rules that case out.
                        connString = "Data Source=" + toolDbPath + ";Version=3;Password=" + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Pooling=true;FailIfMissing=false";
                    }
                }
                else
                {
                    dbType = DbTypeEnum.SqlServerCE;
                    string toolDbPath = AppConfig.CurrentDomainDirectory + "\\Tool\\" + toolCode + "\\DB\\nsdata.sdf";
                    if (System.IO.File.Exists(toolDbPath))
                    {
                        connString = @"Temp File Max Size = 4000;
                                    Data source=" + toolDbPath
                                                              + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String(""))
                                                  + ";Max Database Size = 4000; Max Buffer Size = 4000";
                    }
                }
            }

            // connString stays empty on any path where the file was not found, and then the DAO is
            // not called.
            if (!string.IsNullOrEmpty(connString))
            {
                return _updateDbDao.StickUpOrderDbIndex(connString, dbType, "bill_order");
            }
            return false;
        }

        #endregion



        #region 内部方法

        /// <summary>
        /// 升级平台数据库
        /// </summary>
        /// <param name="lastVer"></param>
        /// <returns></returns>
        private bool UpdateDbInternal(string lastVer)
        {
            // The result becomes false only when an exception reaches this method. Statement
            // failures that the DAO handles itself leave it true.
            bool retRes = true;
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(UpdateDbSql.UPDATE_SQL);

                XmlNodeList verList = xDoc.SelectNodes("root/version");
                if (verList == null) return true;

                IList<string> listSqlScript = new List<string>();
                // Maps trimmed statement text to true for statements marked allowFail; statements
                // without the attribute are absent from the map. Because the key is the text, two
                // identical statements share one entry.
                Dictionary<string, bool> sqlScriptAllowFail = new Dictionary<string, bool>();

                XmlNodeList nodeList = null;
                XmlNode curNode = null;
                string sql = "";

                for (int i = 0, j = verList.Count; i < j; i++)
                {
                    // Every version element needs a value attribute. A missing one throws
                    // NullReferenceException, which the catch turns into false before any
                    // statement is sent to the DAO.
                    string vers = verList[i].Attributes["value"].Value;
                    // Blocks are filtered, not sorted, so statements are queued in the order the
                    // version elements appear. Only blocks strictly newer than lastVer are kept;
                    // with lastVer 4.98.10, blocks 4.98.11 and 5.62.03 are kept, but 4.98.10
                    // itself is not.
                    if (!NeedExcute(vers, lastVer)) continue;

                    nodeList = verList[i].ChildNodes;
                    for (int k = 0, m = nodeList.Count; k < m; k++)
                    {
                        curNode = nodeList[k];
                        if (curNode.Name.ToLower() != "sql") continue;
                        sql = curNode.InnerText;
                        if (string.IsNullOrEmpty(sql)) continue;
                        //去掉空格、回车符等
                        sql = sql.Trim();
                        // Trimming before adding makes the list entry and the allowFail key the
                        // same text.
                        listSqlScript.Add(sql);

                        //允许执行脚本失败的属性
                        XmlAttribute attr = curNode.Attributes["allowFail"];
                        // The attribute value is matched case-insensitively, so True and TRUE
                        // count as well.
                        if (attr != null && attr.Value.ToLower() == "true")
                        {
                            sqlScriptAllowFail[sql] = true;
                        }
                    }
                }

                //执行脚本
                _updateDbDao.UpdateDb(listSqlScript, sqlScriptAllowFail);

            }
            catch (Exception ex)
            {
                Log.WriteLog("执行数据库升级脚本时出现意外错误", ex);
                retRes = false;
            }

            return retRes;
        }

        /// <summary>
        /// 升级工具箱数据库
        /// </summary>
        /// <param name="toolConnString"></param>
        /// <param name="updateSqlXml"></param>
        /// <param name="lastVer"></param>
        /// <returns></returns>
        private bool UpdateToolDbInternal(string toolConnString, string updateSqlXml, string lastVer)
        {
            // Mirrors UpdateDbInternal for a tool database. The XML comes from the caller and the
            // statements go to the DAO's UpdateToolDb with the given connection string; filtering,
            // trimming and allowFail handling are the same.
            bool retRes = true;
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(updateSqlXml);

                XmlNodeList verList = xDoc.SelectNodes("root/version");
                if (verList == null) return true;

                IList<string> listSqlScript = new List<string>();
                Dictionary<string, bool> sqlScriptAllowFail = new Dictionary<string, bool>();

                XmlNodeList nodeList = null;
                XmlNode curNode = null;
                string sql = "";

                for (int i = 0, j = verList.Count; i < j; i++)
                {
                    string vers = verList[i].Attributes["value"].Value;
                    if (!NeedExcute(vers, lastVer)) continue;
                    nodeList = verList[i].ChildNodes;
                    for (int k = 0, m = nodeList.Count; k < m; k++)
                    {
                        curNode = nodeList[k];
                        if (curNode.Name.ToLower() != "sql") continue;
                        sql = curNode.InnerText;
                        if (string.IsNullOrEmpty(sql)) continue;
                        //去掉空格、回车符等
                        sql = sql.Trim();
                        listSqlScript.Add(sql);

                        //允许执行脚本失败的属性
                        XmlAttribute attr = curNode.Attributes["allowFail"];
                        if (attr != null && attr.Value.ToLower() == "true")
                        {
                            sqlScriptAllowFail[sql] = true;
                        }
                    }
                }

                //执行脚本
                _updateDbDao.UpdateToolDb(toolConnString, listSqlScript, sqlScriptAllowFail);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行数据库升级脚本时出现意外错误", ex);
                retRes = false;
            }

            return retRes;

        }

        /// <summary>
        /// 当前版本和上一次升级的版本之间的版本是否需要执行
        /// </summary>
        /// <param name="curVer"></param>
        /// <param name="lastVer"></param>
        /// <returns></returns>
        private bool NeedExcute(string curVer, string lastVer)
        {
            // Returns true only when curVer is strictly greater than lastVer, compared part by
            // part. Null or blank inputs count as version 0.
            if (lastVer == null || lastVer.Trim().Length <= 0) lastVer = "0";
            if (curVer == null || curVer.Trim().Length <= 0) curVer = "0";

            string[] curNums = curVer.Split('.');
            string[] lastNums = lastVer.Split('.');
            int curLen = curNums.Length;
            int lastLen = lastNums.Length;
            //对齐版本，长度不足的部分补-1
            if (curLen > lastLen) lastNums = CopySize(lastNums, curLen);
            else if (curLen < lastLen) curNums = CopySize(curNums, lastLen);


            // Parts are read as integers by DataConvert.ToInt, and the first unequal part decides.
            // For example, 5.62.03 against 4.98.11 is decided at 5 > 4, giving true. For 4.10
            // against 4.10.00, padding gives 4,10,-1 against 4,10,00, and -1 < 0 gives false.
            for (int m = 0; m < curNums.Length; m++)
            {
                int _curNum = DataConvert.ToInt(curNums[m]);
                int _lastNum = DataConvert.ToInt(lastNums[m]);
                if (_curNum > _lastNum) return true;
                else if (_curNum < _lastNum) return false;
            }
            // All parts are equal, meaning the same version, which is not executed again.
            return false;
        }

        /// <summary>
        /// 复制数组
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        private string[] CopySize(string[] arr, int size)
        {
            // Missing trailing parts are filled with -1 instead of 0, so a shorter version ranks
            // below a longer one with the same prefix. For example, 4.10 is older than 4.10.0.
            string[] arrRet = new string[size];
            for (int i = 0; i < arrRet.Length; i++)
            {
                if (i < arr.Length) arrRet[i] = arr[i];
                else arrRet[i] = "-1";
            }

            return arrRet;

        }
        #endregion


        public string GetSysidToCompactDB(int Sysid)
        {
            // For sysIds 50, 59, 61, 63 and 1066, which are the same ids StickUpOrderDbIndex
            // treats as SQLite, nothing is compacted and an empty string is returned. Every other
            // id is mapped to a tool code, and that tool's SQL Server CE file is repaired and
            // compacted while a progress bar is shown.
            string toolCode;
            string error = string.Empty;
            switch (Sysid)
            {
                case 50:
                case 59:
                case 61:
                case 63:
                case 1066:
                    return string.Empty;
                default:
                    FunToolEnum toolEnum = FunToolGetter.GetSysToolCode(Sysid);
                    // The enum member's name doubles as the tool's folder name under Tool.
                    toolCode = toolEnum.ToString();
                    string toolName = FunToolGetter.GetFunToolName(toolEnum);
                    ExcuteUseProgessBar.Excute(
                        string.Format("收缩【{0}】平台数据库", toolName),
                        delegate(object[] obj)
                        {
                            #region 数据库收缩
                            string toolDbPath = AppConfig.CurrentDomainDirectory + "Tool\\" + toolCode + "\\DB\\nsdata.sdf";

                            if (System.IO.File.Exists(toolDbPath))
                            {
                                // Same size limits as the other SQL Server CE connections, plus
                                // Encryption Mode=Platform Default.
                                string connString = @"Temp File Max Size = 4000;
                                    Data source=" + toolDbPath
                                                              + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String(""))
                                                  + ";Max Database Size = 4000; Max Buffer Size = 4000; Encryption Mode=Platform Default;";
                                // The delegate sets error through the closure. It remains empty
                                // when the file is missing or compaction succeeds.
                                error = RepairAndCompactDB(connString);
                            }

                            // The delegate always reports true; a failure is visible only through
                            // error.
                            return true;
                            #endregion

                        }, null);
                    // Returns whatever error holds when Excute returns.
                    return error;
            }

        }
        private string RepairAndCompactDB(string connectionString)
        {
            try
            {
                // Repair with RecoverCorruptedRows runs first, and any error from it is ignored,
                // so compaction is still attempted on a database that could not be repaired.
                // Errors from creating the engine or from compacting are returned as their
                // message; an empty string means success.
                var sqlCEEngine = new SqlCeEngine(connectionString);
                try
                {
                    // 修复数据库
                    sqlCEEngine.Repair(connectionString, RepairOption.RecoverCorruptedRows);
                }
                catch
                {
                }

                // 压缩数据库
                sqlCEEngine.Compact("Data Source=; Password ="+Encoding.UTF8.GetString(Convert.FromBase64String(""))+";Encryption Mode=Platform Default;");

                return string.Empty;
            }
            catch (Exception x)
            {
                return x.Message;
            }
        }
    }
}
