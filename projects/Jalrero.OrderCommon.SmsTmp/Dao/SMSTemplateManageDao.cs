/*
 * Reads and writes SMS template rows, send-batch records and failed-send records. Template lookups
 * and updates go through the inherited Session wrapped by SmsTmpDb.Apply and use the template type
 * as the lookup key, so each type is handled as a single row. Batch and failure records go through
 * GetSession instead, which builds a new session from application configuration on every call and
 * can return null. When it does, nothing is written. Where-clauses are built as text, and string
 * values pass through EscapeSqlValue first.
 */
using Jalrero.OrderCommon.Common.Dao;
using Jalrero.OrderCommon.SmsTmp.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Jalrero.OrderCommon.SmsTmp.Dao
{
    /// <summary>
    /// 短信模版数据操作层
    /// </summary>
    public class SMSTemplateManageDao : CommonBaseDao, ISMSTemplateManageDao, IDaoBase
    {
        #region [通过模版类型查询短信营销模版]
        /// <summary>
        /// 通过模版类型查询短信营销模版
        /// </summary>
        /// <param name="templateType">模版类型</param>
        /// <returns>短信营销模版对象</returns>
        public Sys_SmsDefualtTemplate GetSmsTemplateByshopid(int templateType)
        {
            // templateType is an int, so the clause holds only digits; for example, type 2 gives
            // "templatetype=2".
            string where = "templatetype=" + templateType;

            // Yields the first row of that type; callers treat null as no template configured for
            // the type.
            return SmsTmpDb.Apply(Session).GetFristEntityByWhere<Sys_SmsDefualtTemplate>(where);
        }
        #endregion

        #region [新增短信营销模版]
        /// <summary>
        /// 新增短信营销模版
        /// </summary>
        /// <param name="smsTemplate">短信营销模版对象</param>
        public void InsertOrUpdateSmsTemplate(Sys_SmsDefualtTemplate smsTemplate)
        {
            if (smsTemplate != null)
            {
                // The existing row is found by TemplateType alone, so a second template with the
                // same type updates the first instead of adding a row.
                Sys_SmsDefualtTemplate tempsms = SmsTmpDb.Apply(Session).GetFristEntityByWhere<Sys_SmsDefualtTemplate>("templatetype=" + smsTemplate.TemplateType);

                if (tempsms != null)
                {
                    // IsWork is text here. When it converts to true, every editable field is
                    // copied over. When it does not, only the flag changes, so switching a
                    // template off keeps its stored message, shops and product data.
                    if (DataConvert.ToBoolean(smsTemplate.IsWork))
                    {
                        tempsms.ModifyTime = smsTemplate.ModifyTime;
                        tempsms.IsWork = smsTemplate.IsWork;
                        tempsms.TemplateId = smsTemplate.TemplateId;
                        tempsms.TemplateMessage = smsTemplate.TemplateMessage;
                        tempsms.ShopId = smsTemplate.ShopId;
                        tempsms.TemplateSkuId = smsTemplate.TemplateSkuId;
                        tempsms.TemplateSkuName = smsTemplate.TemplateSkuName;
                        tempsms.TemplateProductId = smsTemplate.TemplateProductId;
                    }
                    else
                    {
                        tempsms.IsWork = smsTemplate.IsWork;
                    }
                    // The update is keyed by the stored row that was looked up, not by the
                    // incoming object.
                    Session.UpdateByKey<Sys_SmsDefualtTemplate>(tempsms);
                }
                else
                {
                    Session.Insert<Sys_SmsDefualtTemplate>(smsTemplate);
                }
            }
        }
        #endregion
        #region [记录发送1批短信]
        public void InsertSendBatch(string BatchNo, int templateType)
        {
            Sys_SmsSendBatch batch = new Sys_SmsSendBatch();
            batch.SendBatchNo = BatchNo;
            batch.TemplateType = templateType;
            batch.ModifyTime = DateTime.Now;

            // This is a fresh session built from configuration, not the inherited Session.
            Session session = GetSession();

            if (session != null)
            {
                session.Insert<Sys_SmsSendBatch>(batch);
            }
            else
            {
                Log.WriteLog("发送短信时获取session为空");
            }
        }
        #endregion
        #region [写入短信发送失败表]
        /// <summary>
        /// 写入短信发送失败表
        /// </summary>
        /// <param name="sms">短信对象</param>
        public void InsertSendFailsLog(SMSSendLog sms)
        {
            Session session = GetSession();
            if (session != null)
            {
                // A failure is written only once per template-type text, mobile and batch number,
                // so a repeated failure within one batch adds no second row. When no session is
                // available, the record is dropped without a log entry.
                SMSSendLog sendlog = session.GetFristEntityByWhere<SMSSendLog>("pTemp='" + EscapeSqlValue(sms.TemplateType) + "' and mobile='" + EscapeSqlValue(sms.SendMobile) + "' and batchNo='" + EscapeSqlValue(sms.BatchNo) + "'");
                if (sendlog == null)
                {
                    session.Insert<SMSSendLog>(sms);
                }
            }
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="value">字符串值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal; for example,
            // O'Neil becomes O''Neil. Null becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
        #endregion

        #region [GetSession]
        /// <summary>
        /// 获取session会话对象
        /// </summary>
        /// <returns></returns>
        private static Session GetSession()
        {
            Session session = null;
            string connectionString = "";
            string filePath = CurrentDomainDirectory + @"CUSTOMER\DB\nsdata.sdf";

            // MySQL connections take the server and port from configuration and use a fixed
            // database name. Every other database type uses the SQL CE file below.
            if (AppConfig.DbType == DbTypeEnum.MySql)
            {
                connectionString = @"Server=" + AppConfig.GetConfig("AppConfig", "MySqlConn", "Server") + ";";
                connectionString += @"Port=" + AppConfig.GetConfig("AppConfig", "MySqlConn", "Port") + ";";
                connectionString += @"Database=ordercommonnsdata;";
                connectionString += @"UserId=root;";
                connectionString += @"Password=" + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";";
                session = new Session(AppConfig.DbType, connectionString);
            }
            else
            {
                // When the database file does not exist, the method returns null, which both
                // callers check.
                if (File.Exists(filePath))
                {
                    string password = Encoding.UTF8.GetString(Convert.FromBase64String(""));
                    connectionString = @"Temp File Max Size = 2048;
                                    Data source=" + filePath + ";Password = " + password + ";Max Database Size = 2048; Max Buffer Size = 2048";
                    session = SmsTmpDb.Apply(new Session(DbTypeEnum.SqlCe, connectionString));
                }
            }

            return session;
        }
        #endregion

        #region [CurrentDomainDirectory]
        /// <summary>
        /// 应用程序所在的目录，末尾带斜杠\
        /// </summary>
        private static string CurrentDomainDirectory
        {
            get
            {
                // Drops the last folder of the assembly's directory and keeps the trailing
                // separator. For example, C:\App\bin gives C:\App\, so the SQL CE file is looked
                // for at C:\App\CUSTOMER\DB\nsdata.sdf.
                string strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                string lastString = strPath.Split(Path.DirectorySeparatorChar)[strPath.Split(Path.DirectorySeparatorChar).Length - 1];
                strPath = strPath.Substring(0, strPath.Length - lastString.Length);

                return strPath;
            }
        }
        #endregion
    }
}
