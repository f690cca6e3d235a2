/*
 * Manages SMS templates, their tag lists and signatures. Saving a template first strips a leading
 * bracketed signature and the unsubscribe text from its message. It then looks for an existing
 * template of the same type with the same text. Depending on that result and on whether this is an
 * edit, it inserts or updates, and it may move the type's default flag onto this template. A
 * template whose existing match or edited source is a system template (IsSys 1) is saved as a new
 * user row with State -1 instead of being updated in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.Dao
{
    /// <summary>
    /// 短信模板Dao层
    /// </summary>
    public class SMSTemplateCreatedDao : CommonBaseDao, ISMSTemplateCreatedDao
    {
        
        #region ISMSTemplateCreatedDao 成员

        /// <summary>
        /// 获取默认模板
        /// </summary>
        /// <param name="templatetype"></param>
        /// <param name="templateskuid"></param>
        /// <returns></returns>
        public Sys_SmsTemplate GetTemplate(int templatetype, int templateskuid)
        {
            // Returns the template of this type that is flagged as the default.
            return Session.GetFristEntityByWhere<Sys_SmsTemplate>("templatetype=" + templatetype + " and isdefault=1");
        }


        /// <summary>
        /// 获取模板类型标签集合
        /// </summary>
        /// <param name="templatetype"></param>
        /// <returns></returns>
        public IList<Sys_TemplateTags> GetTemplateTagsList(int templatetype)
        {
            // Tags are matched to the template type through the templateCode column.
            return Session.GetEntityListByWhere<Sys_TemplateTags>("templateCode=" + templatetype);
        }

        /// <summary>
        /// 检查该类型模板是否已经使用过此内容
        /// </summary>
        /// <param name="templateskuid"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool CheckTemplateRepeat(int templateskuid, string message)
        {
            // Returns true when no template with this sku and text exists yet, meaning the content
            // is free to use.
            Sys_SmsTemplate template = Session.GetFristEntityByWhere<Sys_SmsTemplate>("templateskuid=" + templateskuid + " and templatemessage='" + SqlText.Escape(message) + "'", null);
            if (template == null)
                return true;
            return false;
        }

        /// <summary>
        /// 生成/更新模板
        /// </summary>
        /// <param name="template"></param>
        public void InsertTempalte(Sys_SmsTemplate template, bool isEditor)
        {
            if (template != null)
            {
                string messagetemp = template.TemplateMessage;
                // Drops everything up to and including the first closing bracket; for example,
                // "【Shop】Hello" becomes "Hello". TemplateMessage must not be null here.
                if (messagetemp.Contains("【") && messagetemp.Contains("】"))
                {
                    messagetemp = messagetemp.Substring(messagetemp.IndexOf("】") + 1, messagetemp.Length - messagetemp.IndexOf("】") - 1);
                }
                // Removes every occurrence of the unsubscribe text.
                if (messagetemp.Contains("退订回复T"))
                    messagetemp = messagetemp.Replace("退订回复T", "");
                template.TemplateMessage = messagetemp;

                // Looks for a template of the same type with the cleaned text. The branches below
                // depend on whether one is found.
                Sys_SmsTemplate info = Session.GetFristEntityByWhere<Sys_SmsTemplate>("templatemessage ='" + SqlText.Escape(template.TemplateMessage) + "' and templatetype=" + template.TemplateType + "", null);
                if (info == null)
                {
                    if (isEditor)//是否是编辑
                    {
                        // A type-4 template with an empty product id is given the
                        // service-notification product id.
                        if (template.TemplateProductId == "" && template.TemplateType == 4)
                        {
                            template.TemplateProductId = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.fuwutongzhi);
                            //防止模板内容添加了退订回复，需要去除
                            if (template.TemplateMessage.Contains("退订回复T"))
                                template.TemplateMessage = template.TemplateMessage.Replace("退订回复T", "");
                        }
                        // An edited system template is saved as a new user template rather than
                        // changing the system row.
                        if (template.IsSys == 1)//系统
                        {
                            template.IsSys = 0;
                            template.State = -1;
                            Session.Insert<Sys_SmsTemplate>(template);
                        }
                        else
                            Session.UpdateByKey<Sys_SmsTemplate>(template);
                    }
                    else
                    {
                        if (template.TemplateProductId == "" && template.TemplateType == 4)
                        {
                            template.TemplateProductId = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.fuwutongzhi);
                            //防止模板内容添加了退订回复，需要去除
                            if (template.TemplateMessage.Contains("退订回复T"))
                                template.TemplateMessage = template.TemplateMessage.Replace("退订回复T", "");
                        }
                        //将此类型的默认短信修改为false
                        string updateStr = "update sys_smsTemplate set isdefault=0 where templatetype=" + template.TemplateType + " and isdefault=1";
                        // Clearing the type's old default before inserting keeps this path from
                        // leaving two defaults for one type.
                        Session.ExecuteNonQuery(updateStr);
                        template.IsDefault = 1;
                        template.IsSys = 0;
                        template.State = -1;
                        Session.Insert<Sys_SmsTemplate>(template);
                    }
                }
                else
                {
                    //将此类型的默认短信修改为false
                    string updateStr = "update sys_smsTemplate set isdefault=0 where templatetype=" + template.TemplateType + " and isdefault=1";
                    Session.ExecuteNonQuery(updateStr);
                    template.IsDefault = 1;
                    template.IsSys = 0;

                    // The match's Id is copied so that the update by key targets the existing row.
                    template.Id = info.Id;
                    //系统模板则插入
                    if (info.IsSys == 1)
                    {
                        // When the match is a system template, a new row is inserted instead, with
                        // State -1.
                        template.State = -1;
                        Session.Insert<Sys_SmsTemplate>(template);
                    }
                    else
                        Session.UpdateByKey<Sys_SmsTemplate>(template);
                }
            }
        }


        /// <summary>
        /// 获取ID对应的模板
        /// </summary>
        /// <param name="templateid"></param>
        /// <returns></returns>
        public Sys_SmsTemplate GetTemplateById(int templateid)
        {
            return Session.GetEntityByKey<Sys_SmsTemplate>(templateid);
        }




        /// <summary>
        /// 查询所有有效签名
        /// </summary>
        /// <returns></returns>
        public IList<Sys_SmsSignature> GetALLSignature()
        {
            return Session.GetAllEntity<Sys_SmsSignature>();
        }


        /// <summary>
        /// 插入签名
        /// </summary>
        /// <param name="signa"></param>
        public void InsertSignature(Sys_SmsSignature signa)
        {
            Session.Insert<Sys_SmsSignature>(signa);
        }


        /// <summary>
        /// 查询该签名是否已经存在
        /// </summary>
        /// <param name="signa"></param>
        /// <returns></returns>
        public bool CheckSigbature(string signa)
        {
            // Returns true when the name is free, and false when a signature with this name
            // already exists.
            Sys_SmsSignature sms = Session.GetFristEntityByWhere<Sys_SmsSignature>("signaturename='" + SqlText.Escape(signa) + "'", null);
            if (sms != null)
                return false;
            return true;
        }


        /// <summary>
        /// 更新模板状态
        /// </summary>
        /// <param name="template"></param>
        public void UpdateTemplate(Sys_SmsTemplate template)
        {
            if (template != null)
            {
                // Only the state, remark and templateId columns are written, and the other columns
                // are left as they are. A null template writes nothing.
                string sql = "update sys_smstemplate set state =" + template.State + ",remark='" + SqlText.Escape(template.Remark) + "',templateId='" + SqlText.Escape(template.TemplateId) + "' where id=" + template.Id + "";
                Session.ExecuteNonQuery(sql);
            }
        }


        /// <summary>
        /// 获取模板所对应的标签
        /// </summary>
        /// <param name="templateType"></param>
        /// <returns></returns>
        public IList<Sys_TemplateTags> GetTmplTags(int templateType)
        {
            // Only the tag name and tag code columns are requested.
            IList<Sys_TemplateTags> ts=Session.GetEntityListByWhere<Sys_TemplateTags>("templateCode="+templateType, null, new string[] { "tagname", "tagCode" });
            return ts;
            
        }
        #endregion
    }
}
