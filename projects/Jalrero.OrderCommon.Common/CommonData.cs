/*
 * Prepares the order module's local database when the program starts. It registers a connection
 * string for a database file under the assembly's DB folder, applies bundled table scripts and
 * schema upgrades, and starts background clean-up threads. It then runs a long, fixed sequence of
 * seed, update and purge statements through one shared session. Many one-time migrations sit
 * behind boolean user-config entries under AppConfig/OrderCommon, which are read with a default of
 * "false" and written as "true" after their statements run. The tool code saved by Initial is the
 * only shared state, and CommonConnString looks up the registered string by that code, so Initial
 * must run first. The version properties read updateConfig.xml from the configured update folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Resources;
using Jalrero.OrderCommon.Common.Dao;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.DataUtil;
using System.Threading;
using Jalrero.Master.Tool;
using System.Reflection;
using Renrafen.ToolBox.DbEntity;

namespace Jalrero.OrderCommon.Common
{
    /// <summary>
    /// Static container: the setup entry point, the connection and version lookups, and the
    /// background deletion helpers share only _commonToolCode.
    /// </summary>
    public static class CommonData
    {
        /// <summary>
        /// Key under which the connection string is registered. It stays empty until Initial
        /// assigns it, so CommonConnString and CommonToolCode read before Initial use an empty
        /// code.
        /// </summary>
        static string _commonToolCode = string.Empty;

        /// <summary>
        /// Runs every setup step in the written order on the caller's thread, apart from the two
        /// background threads it starts. Later steps rely on that order: the session needs the
        /// registered string, and the statements expect the upgraded schema. An exception from any
        /// statement outside the index block leaves Initial at once, so the remaining steps do not
        /// run. Flags are written only after their statements, so a flagged block that fails stays
        /// "false" and is tried again on the next call.
        /// </summary>
        public static void Initial(string commonToolCode)
        {
            #region 加载OrderCommon数据库

            // Stored first because CommonConnString, read a few steps later to build the shared
            // session, looks up the connection string by this code.
            _commonToolCode = commonToolCode;

            #region 设置订单系统用sqlite数据库
            // CurDirectory always ends with a backslash, so the result is the assembly folder plus
            // DB\nsdata.sdf; a folder of C:\app\ gives C:\app\DB\nsdata.sdf.
            string dbFileName = CurDirectory + "DB\\nsdata.sdf";
            // The same string goes to registration, the three module scripts and the upgrader
            // below, so all of them open the same database file with the same size settings.
            string connString = "Temp File Max Size = 3800;\r\n" +
               "                                    Data source=" + dbFileName + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";" +
               "Max Database Size = 3800; Max Buffer Size = 3800";
            // Registering under commonToolCode is what lets CommonConnString return this string
            // later through ToolServer.GetDbConnString.
            ToolServer.SetDdConnString(commonToolCode, connString);
            // The three scripts are applied one after another, each through a new Session on the
            // same string, and are looked up in this class's own assembly rather than the
            // caller's.
            foreach (string script in new[] { "logisticstmp.sql", "dzmdinfo.sql", "deliverytmp.sql" })
            {
                ModuleTables.Apply(new Session(Renrafen.CommonUtil.DbTypeEnum.SqLite, connString), typeof(CommonData).Assembly, script);//模块表：随模块发布的 DB/*.sql
            }
            #endregion

            // Runs before the shared session is created and before any seed statement, so every
            // step below works against the upgraded table layout.
            ToolServer.UpgradeToolDb.UpgardeToolDb(commonToolCode, connString, UpdateDbSql.GetUpdateSql());//订单数据库表结构升级

            // This one session carries every later statement in Initial; it reads the string back
            // through CommonConnString instead of using connString directly.
            Session session = new Session(Renrafen.CommonUtil.DbTypeEnum.SqLite, CommonConnString);
            // A second structure pass, this time through the shared session, follows the upgrader.
            UpdateDbSql.UpdataDBStructure(session);//更新数据库中的表结构

            #region 加载Log

            // The log database is placed by the location of the assembly that called Initial,
            // which can differ from the one CurDirectory uses. Cutting at the last slash or
            // backslash drops the file name, so C:\app\Order.dll becomes C:\app, with no trailing
            // separator.
            Assembly calling = Assembly.GetCallingAssembly();
            SessionHelperByLog logHelper = new SessionHelperByLog(0,calling.Location.Substring(0, calling.Location.LastIndexOfAny(new[] { '\\', '/' })));//--参数不能少
            SessionHelperByLog.InitialSqliteDB(logHelper._session,  logHelper._dbType);//初始化Log
            // The print-log clean-up starts only when the helper produced a session and its type
            // is SqLite; otherwise no thread is started.
            if (logHelper._session != null && logHelper._dbType == Renrafen.CommonUtil.DbTypeEnum.SqLite)
            {
                // Marked as background so it does not keep the process alive at exit. The session
                // is passed as the thread argument, which is why DeletePrintLog takes an object.
                Thread print = new Thread(new ParameterizedThreadStart(DeletePrintLog)) { IsBackground = true };
                print.Start(logHelper._session);

            }
            #endregion

            // Starts its own background thread and returns at once, so encrypted-data deletion
            // runs alongside the statements below rather than before them.
            DeleteEncryptedData();
            #endregion

            // From here, each CommonDao method supplies a list of statements, and a null list
            // skips the step. The statements run in list order on the shared session, and these
            // unflagged steps run on every call of Initial.
            IList<string> cmdtext = CommonDao.InsertZYKD();
            if (cmdtext != null)
            {
                foreach (string cmd in cmdtext)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            IList<string> cmdText = CommonDao.UpdateSTOName();
            if (cmdText != null)
            {
                foreach (string cmd in cmdText)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            IList<string> cmdtextDBKD = CommonDao.InsertDBKD();
            if (cmdtextDBKD != null)
            {
                foreach (string cmdStr in cmdtextDBKD)
                {
                    session.ExecuteNonQuery(cmdStr);
                }
            }
            IList<string> sqls = CommonDao.DeleteLBKD();
            if (sqls != null)
            {
                foreach (string deleteSql in sqls)
                {
                    session.ExecuteNonQuery(deleteSql);
                }
            }
           IList<string> cmdtextJTSD = CommonDao.InsertJTSD();
            if (cmdtextJTSD != null)
            {
                foreach (string cmd in cmdtextJTSD)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }
            IList<string> cmdofpdd = CommonDao.InsertPddOffSet();
            if (cmdofpdd != null)
            {
                foreach (string cmd in cmdofpdd)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            IList<string> cmdUpdateYunda = CommonDao.UpdateYunDa();
            if (cmdUpdateYunda != null)
            {
                foreach (string cmd in cmdUpdateYunda)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }


            IList<string> cmdYMDD = CommonDao.InsertYMDD();
            if (cmdYMDD != null)
            {
                foreach (string cmd in cmdYMDD)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }


            IList<string> cmdJiuYe = CommonDao.InsertJIUYE();
            if (cmdJiuYe != null)
            {
                foreach (string cmd in cmdJiuYe)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }
            IList<string> cmdHOAU = CommonDao.InsertHOAU();
            if (cmdHOAU != null)
            {
                foreach (string cmd in cmdHOAU)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            IList<string> cmdSFKY = CommonDao.InsertSFKY();
            if (cmdSFKY != null)
            {
                foreach (string cmd in cmdSFKY)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }
            IList<string> cmdDBKY = CommonDao.InsertDBKY();
            if (cmdDBKY != null)
            {
                foreach (string cmd in cmdDBKY)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            IList<string> cmdYDGJ = CommonDao.InsertYDGJ();
            if (cmdYDGJ != null)
            {
                foreach (string cmd in cmdYDGJ)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            IList<string> cmdFXWL = CommonDao.InsertFXWL();
            if (cmdFXWL != null)
            {
                foreach (string cmd in cmdFXWL)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }
            IList<string> cmdFWSY = CommonDao.InsertFWSY();
            if (cmdFWSY != null)
            {
                foreach (string cmd in cmdFWSY)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            IList<string> cmdZHTIEKY = CommonDao.InsertZTIEKY();
            if (cmdZHTIEKY != null)
            {
                foreach (string cmd in cmdZHTIEKY)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            // Called without the shared session and placed between the unflagged insert steps, so
            // the inserts above run before it and those below run after it.
            CommonDao.UpdateTableStructure();//修改表结构

            // ExecuteSQL does the same as the loops above, but also skips an empty list.
            ExecuteSQL(session, CommonDao.InsertTaoTeWuliu());

            ExecuteSQL(session, CommonDao.InsertDeBangWuliu());

            ExecuteSQL(session, CommonDao.InsertYDTC());

            ExecuteSQL(session, CommonDao.InsertCNTCTK());

            ExecuteSQL(session, CommonDao.InsertPADTF());

            ExecuteSQL(session, CommonDao.InsertSuTeng());

            ExecuteSQL(session, CommonDao.InsertDanNiao());

            // The block runs whenever DataConvert.ToBoolean reads the entry as false, including
            // the default "false" used when the entry is missing.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "UpdateYDShipId", "false")))
            {
                var cmd = CommonDao.UpdateShipCompanyId();
                if (cmd != null)
                {
                    foreach (var c in cmd)
                    {
                        session.ExecuteNonQuery(c);
                    }
                }
                // Written only after every statement has succeeded; if one throws, the flag stays
                // false and the update runs again on the next call of Initial.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "UpdateYDShipId", "true");
            }



            IList<string> cmdJG = CommonDao.InsertJG();
            if (cmdJG != null)
            {
                foreach (string cmd in cmdJG)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            IList<string> cmdSURE = CommonDao.InsertSURE();
            if (cmdSURE != null)
            {
                foreach (string cmd in cmdSURE)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            // Unlike most steps, this also checks Count, so the index below is added only when the
            // list had statements to run.
            IList<string> splitstr = CommonDao.CreateSplitEncryptedData();
            //SplitEncryptedData处理
            if (splitstr != null && splitstr.Count > 0)
            {
                foreach (string cmd in splitstr)
                {
                    session.ExecuteNonQuery(cmd);
                }
                // Adds the index only after the statements above have executed.
                CommonDao.InsertIndex(session, "bill_splitEncryptedData", "bill_logisticsNo", "logisticsNo");
            }
            //AX
            IList<string> cmdSql = CommonDao.InsertAX();
            if (cmdSql != null)
            {
                foreach (string cmd in cmdSql)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            IList<string> cmdAir = CommonDao.InsertAIR();
            if (cmdAir != null)
            {
                foreach (string cmd in cmdAir)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            IList<string> cmdAnky = CommonDao.InsertANKY();
            if (cmdAnky != null)
            {
                foreach (string cmd in cmdAnky)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }
            IList<string> cmdDS = CommonDao.InsertDS();
            if (cmdDS != null)
            {
                foreach (string cmd in cmdDS)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            IList<string> cmdYTOCND = CommonDao.InsertYTOCND();
            if (cmdYTOCND != null)
            {
                foreach (string cmd in cmdYTOCND)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "UpdateYD", "false")))
            {
                IList<string> cmdUpdateYDTemplate = CommonDao.UpdateTemplate();
                if (cmdUpdateYDTemplate != null)
                {
                    foreach (string cmd in cmdUpdateYDTemplate)
                    {
                        session.ExecuteNonQuery(cmd);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "UpdateYD", "true");
            }

            // Here and in the next three steps, ReloadDbSchema follows every single statement.
            // Each table or column a statement adds is re-read into the session before the next
            // statement runs.
            IList<string> AddTemplateCmd=CommonDao.AddTemplate();
            if (AddTemplateCmd != null)
            {
                foreach (string cmd in AddTemplateCmd)
                {
                    session.ExecuteNonQuery(cmd);
                    session.ReloadDbSchema();
                }
            }

            IList<string> cmdNewTable=CommonDao.InsertExpressTable();
            if (cmdNewTable != null)
            {
                foreach (string cmd in cmdNewTable)
                {
                    session.ExecuteNonQuery(cmd);
                    session.ReloadDbSchema();
                }
            }

            IList<string> cmdExpressFiled=  CommonDao.InsertExpressFiled2();
            if (cmdExpressFiled != null)
            {
                foreach (string cmd in cmdExpressFiled)
                {
                    session.ExecuteNonQuery(cmd);
                    session.ReloadDbSchema();
                }
            }

            IList<string> cmdExpressFiledBoxid=  CommonDao.InsertExpressFiled();
            if (cmdExpressFiledBoxid != null)
            {
                foreach (string cmd in cmdExpressFiledBoxid)
                {
                    session.ExecuteNonQuery(cmd);
                    session.ReloadDbSchema();
                }
            }

            IList<string> cmdYTG = CommonDao.InsertYTG();
            if (cmdYTG != null)
            {
                foreach (string cmd in cmdYTG)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            IList<string> cmdYC = CommonDao.InsertYC();
            if (cmdYC != null)
            {
                foreach (string cmd in cmdYC)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            #region 删除已经超过15天的未确认订单
            // The cut-off is exactly 15 days before the current local time, passed as text in
            // yyyy-MM-dd HH:mm:ss form with a 24-hour clock; a run at 09:30:00 yields 15 days
            // earlier at 09:30:00.
            DateTime dtq = DateTime.Now;
            dtq = dtq.AddDays(-15);
            IList<string> deleter = CommonDao.DeleteRecord(dtq.ToString("yyyy-MM-dd HH:mm:ss"));
            if (deleter != null)
            {
                foreach (string cmd in deleter)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }
            #endregion

            // Like the deletion above, this runs on every call rather than behind a flag.
            IList<string> delte = CommonDao.Delete100031();
            if (delte != null)
            {
                foreach (string cmd in delte)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            //bill_splitRecord
            IList<string> splitRecord = CommonDao.CreateSplitRecordTable();
            if (splitRecord != null)
            {
                foreach (string cmd in splitRecord)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            // These three update lists still run on every call; from the update100002 block
            // onward, most steps are guarded by flags.
            IList<string> updateof100032 = CommonDao.GetUpdateSqlof100032();
            if (updateof100032 != null)
            {
                foreach (string cmd in updateof100032)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            IList<string> updateof100030 = CommonDao.GetUpdateSqlof100030();
            if (updateof100030 != null)
            {
                foreach (string cmd in updateof100030)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }

            IList<string> updateof100033 = CommonDao.GetUpdateSqlof100033();
            if (updateof100033 != null)
            {
                foreach (string cmd in updateof100033)
                {
                    session.ExecuteNonQuery(cmd);
                }
            }
            // Counts rows in INFORMATION_SCHEMA.TABLES with that table name. The create runs only
            // when the count is zero or less, so repeated calls do not recreate the table.
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_shipSorting'";
            if (session.ExecuteScalarToInt(sql) <= 0)
            {
                string ssql = "create table bill_shipSorting(id int identity(1,1) primary key,province nvarchar(100),city nvarchar(100),area nvarchar(100),shipCompany nvarchar(100)," +
                    "districtid  int,level int,shipCompanyId int,sysId int)";
                session.ExecuteNonQuery(ssql);
            }

            // One-time removal: the label rows of each matching ship template go first, then the
            // templates themselves, then one invoice template by name, so no label row is left
            // pointing at a deleted template.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100002", "false")))
            {

                string cmd2 = null;
                IList<Sys_shipTemplate> jd = session.GetEntityListByWhere<Sys_shipTemplate>("shipCompanyName  ={0}", new object[] { "京东快递" });
                if (jd.Count > 0)
                {
                    foreach (Sys_shipTemplate s in jd)
                    {
                        // The template id is written into the statement as a quoted literal, with
                        // one delete per template.
                        cmd2 = "delete from sys_shipTemplateLable where sys_shipTemplate_id='" + s.Id.ToString() + "'";
                        session.ExecuteNonQuery(cmd2);
                    }
                }
                session.ExecuteNonQuery("delete from sys_shipTemplate  where shipCompanyName='京东快递'");
                session.ExecuteNonQuery("delete from sys_invoiceTmp where tmpName='京东发货单'");
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100002", "true");
            }
            // A flag-guarded list step; the same pattern repeats through the rest of Initial with
            // different flag names and CommonDao lists.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100004", "false")))
            {
                IList<string> updateofTO04 = CommonDao.GetUpdateSqlOf10004();
                if (updateofTO04 != null)
                {
                    foreach (string cmd in updateofTO04)
                    {
                        session.ExecuteNonQuery(cmd);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100004", "true");
            }

            // The only block whose statement failure is swallowed. A unique index fails if it
            // already exists or the column holds duplicate values, and the empty catch lets the
            // flag be set to true anyway, so the create is not tried again.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "isUpdateIndex", "false")))
            {
                try
                {
                    string scmd1 = "CREATE UNIQUE INDEX logiscticsNo ON bill_waybillCount(logiscticsNo)";
                    session.ExecuteNonQuery(scmd1);
                }
                catch (Exception)
                {

                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "isUpdateIndex", "true");
            }

            // Delete-then-insert keyed on tmpName leaves one row with that name and fixed field
            // values, however many rows existed before.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100005", "false")))
            {
                string cmd = "delete from sys_invoiceTmp where tmpName='包裹码发货单'";
                session.ExecuteNonQuery(cmd);
                string cmdinsert = @"insert into sys_invoiceTmp(tmpName,tmpCode,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime)
                           values('包裹码发货单',null,1,1,9,'简洁发货单',0,getdate())";
                session.ExecuteNonQuery(cmdinsert);
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100005", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100006", "false")))
            {
                string cmd = "delete from sys_invoiceTmp where tmpName='提货单'";
                session.ExecuteNonQuery(cmd);
                string cmdinsert = @"insert into sys_invoiceTmp(tmpName,tmpCode,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime)
                           values('提货单',null,1,1,0,null,0,getdate())";
                session.ExecuteNonQuery(cmdinsert);
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100006", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100007", "false")))
            {
                string cmd = "delete from sys_invoiceTmp where tmpName='阿里巴巴发货单'";
                session.ExecuteNonQuery(cmd);
                string cmdinsert = @"insert into sys_invoiceTmp(tmpName,tmpCode,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime)
                           values('阿里巴巴发货单',null,1,1,0,null,0,getdate())";
                session.ExecuteNonQuery(cmdinsert);
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100007", "true");
            }
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100008", "false")))
            {
                IList<string> updateof10008 = CommonDao.GetUpdateSqlOf10008();
                if (updateof10008 != null)
                {
                    foreach (string cmd in updateof10008)
                    {
                        session.ExecuteNonQuery(cmd);
                    }
                }

                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100008", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100009", "false")))
            {
                IList<string> updateof10009 = CommonDao.GetUpdateSqlOf10009();
                if (updateof10009 != null)
                {
                    foreach (string cmd in updateof10009)
                    {
                        session.ExecuteNonQuery(cmd);
                    }
                }

                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100009", "true");
            }

            // Repeats three of the delete-then-insert refreshes under a new flag, so installs that
            // already passed the earlier flags get those rows reset once more.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100010", "false")))
            {
                string cmd = "delete from sys_invoiceTmp where tmpName='包裹码发货单'";
                session.ExecuteNonQuery(cmd);
                string cmdinsert = @"insert into sys_invoiceTmp(tmpName,tmpCode,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime)
                           values('包裹码发货单',null,1,1,9,'简洁发货单',0,getdate())";
                session.ExecuteNonQuery(cmdinsert);

                string cmd2 = "delete from sys_invoiceTmp where tmpName='提货单'";
                session.ExecuteNonQuery(cmd2);
                string cmdinsert2 = @"insert into sys_invoiceTmp(tmpName,tmpCode,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime)
                           values('提货单',null,1,1,0,null,0,getdate())";
                session.ExecuteNonQuery(cmdinsert2);

                string cmd4 = "delete from sys_invoiceTmp where tmpName='京东发货单'";
                session.ExecuteNonQuery(cmd4);
                string cmdinsert4 = @"insert into sys_invoiceTmp(tmpName,tmpCode,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime)
                           values('京东发货单',null,1,1,9,'简洁发货单',0,getdate())";
                session.ExecuteNonQuery(cmdinsert4);

                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100010", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100011", "false")))
            {
                IList<string> updateof10011 = CommonDao.GetUpdateSqlOf100011();
                if (updateof10011 != null)
                {
                    foreach (string cmd in updateof10011)
                    {
                        session.ExecuteNonQuery(cmd);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100011", "true");
            }
            // Covers templates whose isDzmd is null or not 1. A template is changed only when it
            // has a label row with the given name.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100012", "false")))
            {
                IList<Sys_shipTemplate> ship12 = session.GetEntityListByWhere<Sys_shipTemplate>("isDzmd is null or isDzmd != 1");

                foreach (Sys_shipTemplate t in ship12)
                {
                    if (session.GetFristEntityByWhere<Sys_shipTemplateLable>("sys_shiptemplate_id = {0} and name = {1}", new object[] { t.Id, "商品简称" }) != null)
                    {
                        // Adds the Nums entry with a comma only when PrdInfo already has content:
                        // null or empty becomes "Nums", and "A,B" becomes "A,B,Nums".
                        if (string.IsNullOrEmpty(t.PrdInfo))
                        {
                            t.PrdInfo += "Nums";
                        }
                        else
                        {
                            t.PrdInfo += ",Nums";
                        }
                        // Each matching template is saved by its key right away, with one update
                        // per template.
                        session.UpdateByKey<Sys_shipTemplate>(t);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100012", "true");
            }
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100013", "false")))
            {
                string cmdstr = "delete from sys_invoiceTmp where tmpName='阿里巴巴发货单'";
                session.ExecuteNonQuery(cmdstr);
                string cmdstrinsert = @"insert into sys_invoiceTmp(tmpName,tmpCode,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime)
                           values('阿里巴巴发货单',null,1,1,0,null,0,getdate())";
                session.ExecuteNonQuery(cmdstrinsert);
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100013", "true");

            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100014", "false")))
            {
                IList<string> tmpZt = CommonDao.GetUpdateSqlOf100013();
                if (tmpZt != null)
                {
                    foreach (string strsql in tmpZt)
                    {
                        session.ExecuteNonQuery(strsql);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100014", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100015", "false")))
            {
                IList<string> upsql15 = CommonDao.GetUpdateSqlOf100012();
                if (upsql15 != null)
                {
                    foreach (string cmd in upsql15)
                    {
                        session.ExecuteNonQuery(cmd);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100015", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100016", "false")))
            {
                IList<string> tmpUsql = CommonDao.GetUpdateSqlOf100016();
                if (tmpUsql != null)
                {
                    foreach (string strsql in tmpUsql)
                    {
                        session.ExecuteNonQuery(strsql);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100016", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100017", "false")))
            {
                IList<string> tmpUsql = CommonDao.GetUpdateSqlOf100017();
                if (tmpUsql != null)
                {
                    foreach (string strsql in tmpUsql)
                    {
                        session.ExecuteNonQuery(strsql);
                    }
                }

                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100017", "true");

            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "update100018", "false")))
            {
                IList<string> tmpUsql = CommonDao.GetUpdateSqlOf100018();
                if (tmpUsql != null)
                {
                    foreach (string strsql in tmpUsql)
                    {
                        session.ExecuteNonQuery(strsql);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100018", "true");

            }

            // Scans every ship company, and when several share the name, the last one wins. An id
            // of 0 or an empty name after the loop means there was no match.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "Update100019", "false")))
            {
                IList<Sys_shipCompany> shiplist = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyList();
                int companyId = 0;//系统快递公司编码
                string companyName = "";//系统快递公司名称
                foreach (Sys_shipCompany company in shiplist)
                {
                    if (company.Name == "京东快递")
                    {
                        companyId = company.Id;
                        companyName = "系统-" + company.Name;
                    }
                }
                // The flag write sits inside this check, so without a matching company nothing is
                // written and the block is entered again next time.
                if (companyId != 0 && companyName != "")
                {
                    StringBuilder jdSB = new StringBuilder();
                    // LIKE with wildcards on both sides updates every template whose name contains
                    // the literal anywhere. It sets the id and the prefixed name found above.
                    jdSB.AppendFormat("update sys_shipTemplate set shipCompanyId ={0},shipCompanyName='{1}'  WHERE shipTemplateName LIKE '%京东快递%'", companyId, companyName);

                    session.ExecuteNonQuery(jdSB.ToString());


                    ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100019", "true");
                }
            }
            // The kdInfo entry is written only when an account value is configured, but the flag
            // is set either way, so an account added later does not trigger this block.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "isUpdate100020", "false")))
            {
                if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount", "")))
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ydInfo01", "Shorttitle,Outercode,Productsellproperty,ProNum,OrderNum");
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "isUpdate100020", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "Update100021", "false")))
            {
                string cmd = "delete from sys_invoiceTmp where tmpName='拼多多发货单'";
                session.ExecuteNonQuery(cmd);
                string cmdinsert = @"insert into sys_invoiceTmp(tmpName,tmpCode,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime)
                           values('拼多多发货单',null,1,1,0,null,0,getdate())";
                session.ExecuteNonQuery(cmdinsert);
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100021", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "Update100022", "false")))
            {
                IList<string> tmpsql = CommonDao.GetUpdateSqlof100019();
                if (tmpsql != null)
                {
                    foreach (string strsql in tmpsql)
                    {
                        session.ExecuteNonQuery(strsql);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "update100022", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "Update100023", "false")))
            {
                // An empty where clause loads all ship templates.
                IList<Sys_shipTemplate> shipTemplate = session.GetEntityListByWhere<Sys_shipTemplate>("");
                if (shipTemplate != null && shipTemplate.Count > 0)
                {
                    foreach (Sys_shipTemplate template in shipTemplate)
                    {
                        // Appends the print-page entry and then trims commas at both ends. A null
                        // or empty CNPrintPrdInfo gives "PrintPage_打印页" with no leading comma, and
                        // "A" gives "A,PrintPage_打印页".
                        string cnPrint = template.CNPrintPrdInfo + ",PrintPage_打印页";
                        if (!string.IsNullOrEmpty(cnPrint))
                        {
                            cnPrint = cnPrint.Trim(',');
                        }
                        // Single quotes in the value are doubled so they stay inside the SQL
                        // string literal; the id goes in unquoted.
                        string tmpsql = "update sys_shipTemplate set cnprintprdinfo='" + cnPrint.Replace("'", "''") + "' where id=" + template.Id.ToString();
                        session.ExecuteNonQuery(tmpsql);
                    }
                }

                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "Update100023", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "Update100027", "false")))
            {
                IList<string> tmpsql = CommonDao.GetUpdateSqlOf100020();
                if (tmpsql != null)
                {
                    foreach (string strsql in tmpsql)
                    {
                        session.ExecuteNonQuery(strsql);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "Update100027", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "Update100028", "false")))
            {
                IList<string> tmpsql = CommonDao.GetUpdateSqlOf100021();
                if (tmpsql != null)
                {
                    foreach (string strsql in tmpsql)
                    {
                        session.ExecuteNonQuery(strsql);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "Update100028", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "addRMTemplate", "false")))
            {
                IList<string> tmpsql = CommonDao.GetUpdateSqlOf100022();
                if (tmpsql != null)
                {
                    foreach (string strsql in tmpsql)
                    {
                        session.ExecuteNonQuery(strsql);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "addRMTemplate", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "UpdateAddBK", "false")))
            {
                IList<string> tmpsql = CommonDao.GetUpdateSqlOf100023();
                if (tmpsql != null)
                {
                    foreach (string strsql in tmpsql)
                    {
                        session.ExecuteNonQuery(strsql);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "UpdateAddBK", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "UpdateAddBS", "false")))
            {
                IList<string> tmpsql = CommonDao.GetUpdateSqlOf100024();
                if (tmpsql != null)
                {
                    foreach (string strsql in tmpsql)
                    {
                        session.ExecuteNonQuery(strsql);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "UpdateAddBS", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "UpdateAddBSGYL", "false")))
            {
                IList<string> tmpsql = CommonDao.GetUpdateSqlOf100025();
                if (tmpsql != null)
                {
                    foreach (string strsql in tmpsql)
                    {
                        session.ExecuteNonQuery(strsql);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "UpdateAddBSGYL", "true");
            }


            string cancelUseYunCaiNiaoNum = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "cancelUseYunCaiNiaoNum", "");

            #region 删除waybillCount表中的两个月以前的订单
            // Two calendar months before now. AddMonths keeps the day of the month unless the
            // target month is shorter, in which case it uses that month's last day.
            DateTime dt = DateTime.Now;
            dt = dt.AddMonths(-2);
            string monthBefore2 = dt.ToString("yyyy-MM-dd HH:mm:ss");
            string falgsql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_waybillCount'";
            // The purge runs only when bill_waybillCount exists; rows whose createTime is earlier
            // than the cut-off are removed.
            if (session.ExecuteScalarToInt(falgsql) > 0)
            {
                // The cut-off is compared as formatted text inside the where clause.
                session.DeleteByWhere<Bill_waybillCount>("createTime < '" + monthBefore2 + "'");
            }
            #endregion

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "anTemplate", "false")))
            {
                IList<string> tmpsql = CommonDao.GetUpdateSqlOf100026();
                if (tmpsql != null)
                {
                    foreach (string strsql in tmpsql)
                    {
                        session.ExecuteNonQuery(strsql);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "anTemplate", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "stoTemplate", "false")))
            {
                IList<string> tmpsql = CommonDao.GetUpdateSqlOf100027();
                if (tmpsql != null)
                {
                    foreach (string strsql in tmpsql)
                    {
                        session.ExecuteNonQuery(strsql);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "stoTemplate", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "kyTemplate", "false")))
            {
                IList<string> tmpsql = CommonDao.GetUpdateSqlOf100028();
                if (tmpsql != null)
                {
                    foreach (string strsql in tmpsql)
                    {
                        session.ExecuteNonQuery(strsql);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "kyTemplate", "true");
            }

            // Last flagged step; any migration added after it runs after every earlier step on the
            // same session.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "hiddenTemplate", "false")))
            {
                IList<string> tmpsql = CommonDao.GetUpdateSqlOf100029();
                if (tmpsql != null)
                {
                    foreach (string strsql in tmpsql)
                    {
                        session.ExecuteNonQuery(strsql);
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "hiddenTemplate", "true");
            }
        }

        /// <summary>
        /// 获取上一版本号
        /// </summary>
        /// <returns></returns>
        public static string LastVersion
        {
            // Returns "0.0" when updateConfig.xml is absent or has no lastVer node, and the node's
            // text otherwise. If anything throws, it logs and returns null, so callers must handle
            // three kinds of result.
            get
            {
                string newVersion = "0.0";

                try
                {
                    string updatePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!updatePath.EndsWith("\\"))
                    {
                        updatePath += "\\";
                    }
                    string updateFile = updatePath + "updateConfig.xml";
                    if (!File.Exists(updateFile))
                    {
                        return newVersion;
                    }

                    XmlConfigUtil newXml = new XmlConfigUtil(updateFile);

                    System.Xml.XmlNode node = newXml.GetSeletedNode("lastVer");
                    if (node != null)
                    {
                        newVersion = node.InnerText;
                    }
                    return newVersion;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取上一版本号失败," + ex);
                    return null;
                }

            }
        }

        /// <summary>
        /// 获取当前版本号
        /// </summary>
        /// <returns></returns>
        public static string CurVersion
        {
            // Same lookup as LastVersion but reads the curVer node: "0.0" when the file or node is
            // missing, and null after logging on any exception.
            get
            {
                string curVersion = "0.0";

                try
                {
                    string updatePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!updatePath.EndsWith("\\"))
                    {
                        updatePath += "\\";
                    }
                    string updateFile = updatePath + "updateConfig.xml";
                    if (!File.Exists(updateFile))
                    {
                        return curVersion;
                    }
                    XmlConfigUtil newXml = new XmlConfigUtil(updateFile);

                    System.Xml.XmlNode node = newXml.GetSeletedNode("curVer");
                    if (node != null)
                    {
                        curVersion = node.InnerText;
                    }
                    return curVersion;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取当前版本号失败," + ex);
                    return null;
                }
            }
        }

        private static string CurDirectory
        {
            get
            {
                // The first module of the executing assembly, which is the assembly containing
                // this class, not the caller's as used for the log path.
                string directory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

                // The backslash is added so Initial can append DB\nsdata.sdf directly.
                if (!directory.EndsWith("\\"))
                {
                    directory += "\\";
                }
                return directory;
            }
        }

        public static string CommonConnString
        {
            get
            {
                // Looked up through ToolServer on every read, so it returns whatever string is
                // registered for the current tool code at that moment.
                return ToolServer.GetDbConnString(_commonToolCode);
            }
        }

        public static string CommonToolCode
        {
            get
            {
                // The code saved by Initial, or an empty string before Initial has run.
                return _commonToolCode;
            }
        }

        /// <summary>
        /// Fire-and-forget: the caller gets no result, and errors are handled inside Delete, so
        /// none reach the caller.
        /// </summary>
        public static void DeleteEncryptedData()
        {
            Thread t = new Thread(Delete) { IsBackground = true };
            t.Start();
        }

        /// <summary>
        /// Uses the count returned by CommonDao.DeleteEncryptedData to decide how many passes to
        /// make, at 2000 records per pass rounded up. Each pass fetches a batch with
        /// GetEncryptedData(1) and deletes every record in it by Id.
        /// </summary>
        private static void Delete()
        {
            try
            {
                int count = CommonDao.DeleteEncryptedData();
                // Nothing to delete when the count is zero or negative, so no batch is fetched.
                if (count <= 0)
                {
                    return;
                }
                // Integer division plus one extra pass for a remainder: a count of 4500 gives 2
                // full passes plus 1 for the remaining 500, so 3.
                int pageCount = count / 2000;
                if (count % 2000 > 0)
                {
                    pageCount++;
                }
                for (int i = 1; i <= pageCount; i++)
                {
                    IList<Bill_SplitEncryptedDatas> encryptedData = CommonDao.GetEncryptedData(1);
                    foreach (Bill_SplitEncryptedDatas data in encryptedData)
                    {
                        CommonDao.DeleteEncrypted(data.Id);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception ends the remaining passes and is logged without its details.
                Renrafen.CommonUtil.Log.WriteLog("删除EncryptedData报错！");
            }
        }


        /// <summary>
        /// Runs a statement list in order on the given session; a null or empty list does nothing.
        /// An exception from any statement propagates to Initial and stops the statements after it.
        /// </summary>
        private static void ExecuteSQL(Session session, IList<string> sqls)
        {
            if (sqls != null && sqls.Count > 0)
            {
                foreach (string sql in sqls)
                {
                    session.ExecuteNonQuery(sql);
                }
            }
        }

        public static void DeletePrintLog(object obj)
        {
            // Takes object so it fits ParameterizedThreadStart; Initial passes the log session
            // here, and it is handed on to CommonDao unchanged.
            CommonDao.DeletePrintLog(obj);
        }
    }
}
