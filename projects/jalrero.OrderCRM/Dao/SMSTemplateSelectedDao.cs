/*
 * Manages SMS templates, their SKU groupings, tags and signatures. Listing works by template type
 * and an optional SKU id, with system templates first. Choosing a default clears the previous
 * default of that type before setting the new one, so each type ends with one default. Template
 * and signature status changes are written as direct UPDATE statements with escaped text, while
 * inserts, deletes and key lookups go through the session's entity methods.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.DbEntity;

namespace jalrero.OrderCRM.Dao
{
    public class SMSTemplateSelectedDao : CommonBaseDao, ISMSTemplateSelectedDao, IDaoBase
    {
        /// <summary>
        /// Returns one row per distinct templateskuid for the type: the grouped query yields the
        /// SKU ids, then each id is read again to get a full row. For example, rows with SKU ids 1,
        /// 1, 2 give two results, the first row for 1 and the first row for 2.
        /// </summary>
        public IList<Sys_SmsTemplateSkuType> GetTemplateskuTypeList(int templatetype)
        {
            Session session = this.Session;
            //分组后取第一条
            IList<Sys_SmsTemplateSkuType> list0 =  session.GetEntityListByWhere<Sys_SmsTemplateSkuType>("templatetype=" + templatetype + " group by templateskuid having count(templateskuid) >0", null, new string[] { "templateskuid" });
            IList<Sys_SmsTemplateSkuType> list = new List<Sys_SmsTemplateSkuType>();
            if (list0 != null && list0.Count > 0)
            {
                Sys_SmsTemplateSkuType templatskutype;
                foreach (Sys_SmsTemplateSkuType info in list0)
                {
                    templatskutype =  session.GetFristEntityByWhere<Sys_SmsTemplateSkuType>("templatetype=" + templatetype + " and templateskuid=" + info.TemplateSkuId);
                    if (templatskutype != null)
                    {
                        list.Add(templatskutype);
                    }
                }
            }
            return list;
        }
        public IList<Sys_SmsTemplate> GetTemplateList(int templatetype, int templateskuid)
        {
            string where = "templatetype=" + templatetype;
            // A templateskuid of 0 means every SKU of the type.
            if (templateskuid != 0)
            {
                where += " and templateskuid=" + templateskuid;
            }
            // issys desc puts system templates ahead of user templates, and within each group
            // lower state values come first.
            return this.Session.GetEntityListByWhere<Sys_SmsTemplate>(where + " order by issys desc,state asc");
        }
        public void UpdateDefault(int templateId, int templateType)
        {
            //先查找默认的模板，并设置默认为0
            Sys_SmsTemplate info = this.Session.GetFristEntityByWhere<Sys_SmsTemplate>("templatetype=" + templateType + " and isdefault=1");
            // If the current default is already the chosen template, it is left alone and set
            // again below. Example: the default is id 5 and the call is for 8, so 5 gets 0 and 8
            // gets 1.
            if (info != null && info.Id != templateId)
            {
                info.IsDefault = 0;
                this.Session.UpdateByKey<Sys_SmsTemplate>(info);
            }
            info = this.Session.GetEntityByKey<Sys_SmsTemplate>(templateId);
            if (info != null)
            {
                info.IsDefault = 1;
                this.Session.UpdateByKey<Sys_SmsTemplate>(info);
            }
        }
        /// <summary>
        /// 根据模板Id查找模板
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public Sys_SmsTemplate GetTemplateById(int templateId)
        {
           return this.Session.GetEntityByKey<Sys_SmsTemplate>(templateId);
        }
        public void DeleteTemplateById(int templateId)
        {
            this.Session.DeleteByKey<Sys_SmsTemplate>(templateId); 
        }

        public void UpdateTemplateState(Sys_SmsTemplate template)
        {
            if (template != null)
            { 
                // Only state, remark, templateId and templateMessage change; state and id are
                // numbers written bare, and the text fields have their quotes doubled.
                string sql = "update sys_smstemplate set state ="+template.State+",remark='"+EscapeSql(template.Remark)+"',templateId='"+EscapeSql(template.TemplateId)+"',templateMessage='"+EscapeSql(template.TemplateMessage)+"' where id="+template.Id;
                this.Session.ExecuteNonQuery(sql);
            }
        }
        public void UpdateTemplateIsDefault(Sys_SmsTemplate template)
        {
            if (template != null)
            {
                // Only TemplateType is read from the argument; every default of that type is
                // cleared and none is set here.
                string sql = "update sys_smsTemplate set isdefault=0 where templatetype="+template.TemplateType+" and isdefault=1";
                this.Session.ExecuteNonQuery(sql);
            }
        }
        public void InsertTemplate(Sys_SmsTemplate template)
        {
             this.Session.Insert<Sys_SmsTemplate>(template);
        }
        public IList<Sys_TemplateTags> GetTmplTags(int templateType)
        {
            // Only tagname and tagCode are requested for the tags of the type.
            return this.Session.GetEntityListByWhere<Sys_TemplateTags>("templateCode="+templateType,null,new string[]{"tagname","tagCode"});
        }
        /// <summary>
        /// 根据签名名字查找签名
        /// </summary>
        /// <param name="signName"></param>
        /// <returns></returns>
        public Sys_SmsSignature GetSignatureByName(string signName)
        {
          return this.Session.GetFristEntityByWhere<Sys_SmsSignature>("signaturename='" + EscapeSql(signName) + "'");
        }
        public void UpdateSignature(Sys_SmsSignature sign)
        {
            if (sign != null)
            {
                string sql = "update sys_smssignature set state =" + sign.State + ",remark='" + EscapeSql(sign.Remark) + "' where id=" + sign.Id;
                this.Session.ExecuteNonQuery(sql);
            }
        }
        /// <summary>
        /// 根据短信内容和签名和类型查找一个模板
        /// </summary>
        /// <param name="templateMessage"></param>
        /// <param name="signaName"></param>
        /// <param name="templatetype"></param>
        /// <returns></returns>
        public Sys_SmsTemplate GetTemplateByMessageAndSignature(string templateMessage, string signaName, int templatetype)
        {
            // Matches on the exact message text, signature name and type, and returns the first
            // match.
            return this.Session.GetFristEntityByWhere<Sys_SmsTemplate>("templateMessage='"+EscapeSql(templateMessage)+"' and templatesignature='"+EscapeSql(signaName)+"' and templatetype="+templatetype);
        }
    }
}
