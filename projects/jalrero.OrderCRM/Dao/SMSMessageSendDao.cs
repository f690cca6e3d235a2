/*
 * Supports sending SMS messages: it finds the default template for a template type and that type's
 * tags, stamps a member's last send time, records a send batch, fetches the active user and logs
 * failed sends. Each method opens its own session through the base property, so the calls share no
 * connection or transaction. A failure log entry is written only after a lookup finds no identical
 * entry.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.DbEntity;

namespace jalrero.OrderCRM.Dao
{
    public class SMSMessageSendDao : CommonBaseDao, ISMSMessageSendDao, IDaoBase
    {

       

        /// <summary>
        /// 获取默认模板
        /// </summary>
        /// <param name="templateType"></param>
        /// <returns></returns>
        public Sys_SmsTemplate GetDefaultTempalte(int templateType)
        {
            Session session = this.Session;
            // Only the first row with isdefault=1 for the type is used.
            Sys_SmsTemplate info = session.GetFristEntityByWhere<Sys_SmsTemplate>("templatetype=" + templateType + " and isdefault=1");
            return info;

        }
        /// <summary>
        /// 根据模板类型获取模板的标签
        /// </summary>
        /// <param name="templatety"></param>
        /// <returns></returns>
        public IList<Sys_TemplateTags> GetTemplatetagByTemplatety(int templatety)
        {
           // Tags are keyed by templateCode, which here holds the template type number.
           return this.Session.GetEntityListByWhere<Sys_TemplateTags>("templateCode=" + templatety);
        }
      
      
        /// <summary>
        /// 修改某个人的最后短信发送时间
        /// </summary>
        /// <param name="info"></param>
        public void UpdateMemberInfo(Sys_MemberInfo info)
        {
            if (info != null)
            {
                // The time is stored as text in yyyy-MM-dd HH:mm:ss form, for example 2017-09-04
                // 16:00:00; a null member is ignored.
                info.MarkSendTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                this.Session.UpdateByKey<Sys_MemberInfo>(info);
            }
        }
        public void InsertSendBatch(string BatchNo, int templateType)
        {
            Sys_SmsSendBatch info = new Sys_SmsSendBatch();
            info.SendBatchNo = BatchNo;
            info.TemplateType = templateType;
            info.ModifyTime = DateTime.Now;
            this.Session.Insert<Sys_SmsSendBatch>(info);
        }
        /// <summary>
        /// 获取user信息
        /// </summary>
        /// <returns></returns>
        public Sys_UserInfo GetUserInfo()
        {
            return this.Session.GetFristEntityByWhere<Sys_UserInfo>("isUse=1");
        }
        /// <summary>
        /// 不存在相同记录时提交短信发送失败日志
        /// </summary>
        /// <param name="sms"></param>
        public void InsertSendFailsLog(SMSSendLog sms)
        {
          // An entry counts as a duplicate when template type, mobile, batch number and content
          // all match, and only then is the insert skipped, so a retried send of the same message
          // in the same batch is logged once.
          SMSSendLog issms= this.Session.GetFristEntityByWhere<SMSSendLog>("ptemp='"+EscapeSql(sms.TemplateType)+"' and mobile='"+EscapeSql(sms.SendMobile)+"' and batchNo='"+EscapeSql(sms.BatchNo)+"' and content='"+EscapeSql(sms.SendMessage)+"'");
          if (issms == null)
          {
              Session.Insert<SMSSendLog>(sms);
          }
        }
    }
}
