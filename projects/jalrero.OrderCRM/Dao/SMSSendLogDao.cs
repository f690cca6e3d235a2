/*
 * Moves SMS send results between the SMS SDK and the local send log: SDK send records are mapped
 * to log entities, and log entries are deleted or queried by filters. It also reads recent send
 * batches for a template type, inserts a batch after turning a template type name into its number,
 * and fetches the active user. Queries are built as text, with string values passed through the
 * base quote-doubling helper.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.DbEntity;
using SmsSdk.Response.Send;

namespace jalrero.OrderCRM.Dao
{
    public class SMSSendLogDao : CommonBaseDao, ISMSSendLogDao, IDaoBase
    {


        /// <summary>
        /// 将发送记录转换为SMS发送日志
        /// </summary>
        /// <param name="sendRecordList"></param>
        public IList<SMSSendLog> GetSMSSendLog(IList<SmsSdk.Response.Send.ZTSendRecord> sendRecordList)
        {
            IList<jalrero.OrderCRM.DbEntity.SMSSendLog> smsSendLoglist = new List<SMSSendLog>();
            SMSSendLog sendLog = null;
            if (sendRecordList != null && sendRecordList.Count > 0)
            {
                foreach (SmsSdk.Response.Send.ZTSendRecord record in sendRecordList)
                {
                    sendLog = new SMSSendLog();
                    sendLog.SendMobile = record.mobile;//手机号码
                    sendLog.SendMessage = record.content;//信息内容
                    sendLog.SendTime = record.modifyTime;//最后修改信息
                    // The boolean state becomes the text "1" for success and "0" otherwise, the
                    // form that GetSendLog filters the state column by.
                    if (record.state)
                    {
                        sendLog.SendState = "1";
                    }
                    else
                    {
                        sendLog.SendState = "0";
                    }
                    sendLog.errorMsg = record.errorMsg;
                    sendLog.SendTemplateProudctId = record.productId;
                    sendLog.TemplateSkuName = record.cTemp;
                    sendLog.TemplateType = record.pTemp;
                    sendLog.BatchNo = record.batchNo;
                  smsSendLoglist.Add(sendLog);
                }
            }
            return smsSendLoglist;
        }
        public IList<Sys_SmsSendBatch> GetSmsSendBatchByTemplateType(int templateType)
        {
            // Sorted by sendbatchNo descending, so the highest batch numbers come first.
            return this.Session.GetEntityListByWhere<Sys_SmsSendBatch>("templatetype="+templateType+" order by sendbatchNo DESC", null, 1, 10); 
        }
        public void InsertSendBatch(string BatchNo, string templateTypeName)
        {

            // The name is turned into the numeric type before the batch row is built, and the row
            // is stamped with the current time.
            int templateType = TemplateTypeGetter.GetTemplateTypeByTemplateTypeName(templateTypeName);
            Sys_SmsSendBatch info = new Sys_SmsSendBatch();
            info.SendBatchNo = BatchNo;
            info.TemplateType = templateType;
            info.ModifyTime = DateTime.Now;
            this.Session.Insert<Sys_SmsSendBatch>(info);
        }
        public void DeleteSendLOg(SMSSendLog sms)
        {
            string sql = "ptemp='"+EscapeSql(sms.TemplateType)+"' and mobile='"+EscapeSql(sms.SendMobile)+"' and content='"+EscapeSql(sms.SendMessage)+"'";
            // Without a batch number the delete matches type, mobile and content alone, so it
            // removes that message from every batch.
            if (!string.IsNullOrEmpty(sms.BatchNo))
            {
                sql+=" and batchNo='"+EscapeSql(sms.BatchNo)+"'";
            }
            Session.DeleteByWhere<SMSSendLog>(sql);
        }
        /// <summary>
        /// 获取发送记录
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="sendMobile"></param>
        /// <param name="SendState"></param>
        /// <param name="sendTime"></param>
        /// <param name="templateType"></param>
        /// <param name="sendBatchNo"></param>
        /// <returns></returns>
        public IList<SMSSendLog> GetSendLog(string UserName, string sendMobile, string SendState, string sendTime, string templateType, string sendBatchNo)
        {
            // sendTime is taken as a date only and the filter appends midnight, so 2017-09-04
            // becomes modifyTime > '2017-09-04 00:00:00 ' and rows from that day on match. Type,
            // user name and state are always filtered, even when empty, while mobile and batch
            // number are added only when given.
            string where = "pTemp='" + EscapeSql(templateType) + "' and userName='" + EscapeSql(UserName) + "' and state='" + EscapeSql(SendState) + "' and modifyTime >'" + EscapeSql(sendTime) + " 00:00:00 '";
            if (!string.IsNullOrEmpty(sendMobile))
            {
                where += " and mobile='" + EscapeSql(sendMobile) + "'";
            }
            if (!string.IsNullOrEmpty(sendBatchNo))
            {
                where += " and batchNo='" + EscapeSql(sendBatchNo) + "'";
            }
            IList<SMSSendLog> list = this.Session.GetEntityListByWhere<SMSSendLog>(where);
            return list;
        }
        /// <summary>
        /// 获取user信息
        /// </summary>
        /// <returns></returns>
        public Sys_UserInfo GetUserInfo()
        {
            return this.Session.GetFristEntityByWhere<Sys_UserInfo>("isUse=1");
        }
    }
}
