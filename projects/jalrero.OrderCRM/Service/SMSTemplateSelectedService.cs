/*
 * Handles SMS templates and signatures that must pass an audit by the remote SMS service. Lists
 * and lookups come from an ISMSTemplateSelectedDao. GetTemplateList and AuditingTempalte both rely
 * on CheckTemplateIsAuditing, which asks the service for a template's audit status, maps it onto
 * State and saves it. AuditingTempalte strips and rebuilds the message text, submits it for audit,
 * and then either inserts a new custom template or updates the existing one.
 * CheckSignatureIsAuditing does the same status refresh for a signature looked up by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.Common;
using SmsSdk.Response.Templ;
using Renrafen.CommonUtil;


namespace jalrero.OrderCRM.Service
{
    public class SMSTemplateSelectedService : ISMSTemplateSelectedService, IServiceBase
    {
        private ISMSTemplateSelectedDao _dao;

        public SMSTemplateSelectedService(ISMSTemplateSelectedDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取模板sku类别
        /// </summary>
        /// <param name="templatetype"></param>
        /// <returns></returns>
        public System.Collections.Generic.IList<Sys_SmsTemplateSkuType> GetTemplateskuTypeList(int templatetype)
        {
            return _dao.GetTemplateskuTypeList(templatetype);
        }


        /// <summary>
        /// 获取模板列表
        /// </summary>
        /// <param name="templatetype"></param>
        /// <param name="templateskuid"></param>
        /// <returns></returns>
        public IList<Sys_SmsTemplate> GetTemplateList(int templatetype, int templateskuid)
        {
            // Templates are updated in place, so the returned list carries refreshed states.
            // Custom templates, and system templates not yet at state 1, go through
            // CheckTemplateIsAuditing, which queries the service only when State is below 1 and a
            // TemplateId exists. Its message is discarded, and each query is one remote call per
            // template.
            IList<Sys_SmsTemplate> templates = _dao.GetTemplateList(templatetype, templateskuid);
            if (templates != null && templates.Count > 0)
            {
                string msg = "";
                foreach (Sys_SmsTemplate template in templates)
                {
                    if (template.IsSys != 1 || template.State < 1)
                    {
                        CheckTemplateIsAuditing(template, out msg);
                    }
                }
            }
            return templates;

        }

        public void UpdateDefault(int templateId, int templateType)
        {
            _dao.UpdateDefault(templateId, templateType);
        }


        /// <summary>
        /// 根据ID获取模板
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public Sys_SmsTemplate GetTemplateById(int templateId)
        {
            return _dao.GetTemplateById(templateId);
        }

        /// <summary>
        /// 删除自定义模板
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteTemplateById(int templateId)
        {
            _dao.DeleteTemplateById(templateId);
        }

        public void UpdateTemplate(Sys_SmsTemplate template)
        {
            _dao.UpdateTemplateState(template);
        }


        /// <summary>
        /// 查询模板是否审核完成
        /// </summary>
        /// <param name="template"></param>
        /// <returns></returns>
        public bool CheckTemplateIsAuditing(Sys_SmsTemplate template, out string msg)
        {
            msg = string.Empty;
            // Returns false only for a null template (msg 模板不存在！) or after a successful query
            // whose status is -1 or unknown. Every other path returns true, including a failed
            // query, which leaves the state untouched and puts the service error or a fixed text
            // in msg.
            if (template != null && template.State < 1 && !string.IsNullOrEmpty(template.TemplateId))
            {
                ZyTempAndSignQueryResponse response = ToolServer.SMS.Sms.GetZyTemplateOrSign(
                    SendUserMessageHelper.SMSUserName, template.TemplateId, "0");
                // States 1, 0 and 2 are saved and return true; the -1 outcome, or a status code
                // outside the known ones, reaches the save below.
                if (response != null && response.status != null && response.status.ErrCode == "0")
                {
                    if (response.Status == "-1")
                    {
                        template.State = -1;
                        // A rejected template is saved at state -1 with its service id cleared.
                        template.TemplateId = "";
                    }
                    if (response.Status == "1")
                    {
                        template.State = 1;
                        _dao.UpdateTemplateState(template);
                        return true;
                    }
                    if (response.Status == "2" || response.Status == "3")
                    {
                        template.State = 0;
                        _dao.UpdateTemplateState(template);
                        return true;
                    }
                    if (response.Status == "4" || response.Status == "5")
                    {
                        template.State = 2;
                        template.Remark = response.Desc;
                        _dao.UpdateTemplateState(template);
                        return true;
                    }
                    _dao.UpdateTemplateState(template);
                }
                else
                {
                    if (response != null && response.status != null)
                    {
                        msg = response.status.ErrMsg;
                    }
                    else
                    {
                        msg = "获取模板信息失败";
                    }
                    return true;
                }
            }
            else
            {
                if (template != null)
                {
                    // A template with no service id is marked -1 and saved, even if its State was
                    // 1 or higher. A template with an id and a State of 1 or more returns true
                    // without a query.
                    if (string.IsNullOrEmpty(template.TemplateId))
                    {
                        template.State = -1;
                        template.TemplateId = "";
                        _dao.UpdateTemplateState(template);
                    }
                    return true;
                }
                msg = "模板不存在！";
            }
            return false;
        }

        public Sys_SmsSignature CheckSignatureIsAuditing(string signName, out string msg)
        {
            msg = string.Empty;
            if (!string.IsNullOrEmpty(signName))
            {
                Sys_SmsSignature signature = _dao.GetSignatureByName(signName);
                // The service is queried only for a stored signature with a SignId and a State
                // below 1, and the refreshed state is saved with UpdateSignature using the same
                // status mapping as for templates. A failed query leaves the signature unsaved and
                // sets msg.
                if (signature != null && !string.IsNullOrEmpty(signature.SignId) && signature.State < 1)
                {
                    if (signature.State < 1)
                    {
                        ZyTempAndSignQueryResponse response = ToolServer.SMS.Sms.GetZyTemplateOrSign(
                            SendUserMessageHelper.SMSUserName, signature.SignId, "1");
                        if (response != null && response.status != null && response.status.ErrCode == "0")
                        {
                            if (response.Status == "-1")
                            {
                                signature.State = -1;
                            }
                            if (response.Status == "1")
                            {
                                signature.State = 1;
                            }
                            if (response.Status == "2" || response.Status == "3")
                            {
                                signature.State = 0;
                            }
                            if (response.Status == "4" || response.Status == "5")
                            {
                                signature.State = 2;
                                signature.Remark = response.Desc;
                            }
                            _dao.UpdateSignature(signature);
                        }
                        else
                        {
                            if (response != null && response.status != null)
                            {
                                msg = response.status.ErrMsg;
                            }
                            else
                            {
                                msg = "获取签名信息失败";
                            }
                        }
                    }
                    return signature;
                }
                // Any other signature, found or not, is returned with this message. One with State
                // below 1 and no SignId is marked -1 on the returned object only.
                msg = "无对应签名信息";
                if (signature != null && signature.State < 1 && string.IsNullOrEmpty(signature.SignId))
                {
                    signature.State = -1;
                }
                return signature;
            }
            
            msg = "签名为空";
            return null;
        }

        public Sys_SmsTemplate AuditingTempalte(Sys_SmsTemplate template, out string msg, bool isAll)
        {

            // template must not be null. The text is reduced to the bare message by removing the
            // 【signature】 prefix and the 退订回复T suffix, so 【A】hi退订回复T becomes hi before it is
            // compared with the stored template.
            string tempMessage = template.TemplateMessage.Trim();
            if (tempMessage.Contains("【" + template.TemplateSignature + "】"))
            {
                tempMessage = tempMessage.Replace("【" + template.TemplateSignature + "】", "");
            }
            if (tempMessage.Contains("退订回复T"))
            {
                tempMessage = tempMessage.Replace("退订回复T", "").Trim();
            }
            string message = tempMessage;
            Sys_SmsTemplate oldTemplate = _dao.GetTemplateById(template.Id);
            // Id is reset to 0, which selects the new-template branch below, when the stored
            // template is missing, is a system template, or has a different bare message. An
            // unchanged custom template keeps its Id.
            if (oldTemplate != null && oldTemplate.IsSys != 1)
            {
                string tempMessageOld = oldTemplate.TemplateMessage.Trim();
                if (tempMessageOld != message)
                {
                    template.Id = 0;//修改信息
                }
            }
            else
            {
                template.Id = 0;
            }



            tempMessage = "【" + template.TemplateSignature + "】" + tempMessage;
            // Tag names are mapped to tag codes for this template type, with the first occurrence
            // kept on duplicates. The mapping is passed with the product id to
            // ReturnTemplateMessage, and its result is the text submitted.
            IList<Sys_TemplateTags> tags = _dao.GetTmplTags(template.TemplateType);
            IDictionary<string, string> tagDic = new Dictionary<string, string>();
            if (tags != null && tags.Count > 0)
            {
                foreach (Sys_TemplateTags tag in tags)//创建模板标识
                {
                    if (!tagDic.ContainsKey(tag.TagName))
                    {
                        tagDic.Add(tag.TagName, tag.TagCode);
                    }
                }
            }
            msg = string.Empty;
            tempMessage = SendUserMessageHelper.ReturnTemplateMessage(tempMessage, tagDic, template.TemplateProductId);
            try
            {

                //更新模板
                if (template.Id <= 0)
                {
                    ZyTemplateUpdateResponse response = ToolServer.SMS.Sms.UpdateZyTemplate(
                        SendUserMessageHelper.SMSUserName, template.TemplateProductId, "0", tempMessage);
                    if (response != null)
                    {
                        if (response != null && response.status != null &&
                            (response.status.ErrCode == "0" || response.status.ErrMsg.Contains("存在")))//成功
                        {
                            template.State = 0;
                            template.TemplateId = response.Id;
                        }
                        else//失败
                        {
                            msg = response.status.ErrMsg;
                            template.State = -1;
                        }
                        tempMessage = template.TemplateMessage.Trim();
                        if (tempMessage.Contains("【" + template.TemplateSignature + "】"))
                        {
                            tempMessage = tempMessage.Replace("【" + template.TemplateSignature + "】", "");
                        }
                        if (tempMessage.Contains("退订回复T"))
                        {
                            tempMessage = tempMessage.Replace("退订回复T", "").Trim();
                        }
                        template.TemplateMessage = tempMessage.Trim();
                        // The insert runs even when the submission failed, so a rejected new
                        // template is still stored, with State -1.
                        _dao.UpdateTemplateIsDefault(template);//将旧模板置为非默认模板
                        template.IsDefault = 1;
                        template.IsSys = 0;
                        _dao.InsertTemplate(template);////添加新的自定义模板
                    }
                }
                else//非自定义模板
                {
                    // An existing template at State -1 is resubmitted directly. Any other state is
                    // first refreshed from the service and resubmitted only if that leaves it at
                    // -1; otherwise msg reports it as already submitted.
                    if (template.State == -1)
                    {
                        ZyTemplateUpdateResponse response = ToolServer.SMS.Sms.UpdateZyTemplate(
                            SendUserMessageHelper.SMSUserName, template.TemplateProductId, "0", tempMessage);
                        if (response != null)
                        {
                            if (response != null && response.status != null &&
                                (response.status.ErrCode == "0" || response.status.ErrMsg.Contains("存在")))//成功
                            {
                                template.State = 0;
                                template.TemplateId = response.Id;
                            }
                            else//失败
                            {
                                msg = response.status.ErrMsg;
                                template.State = -1;
                            }
                            tempMessage = template.TemplateMessage.Trim();
                            if (tempMessage.Contains("【" + template.TemplateSignature + "】"))
                            {
                                tempMessage = tempMessage.Replace("【" + template.TemplateSignature + "】", "");
                            }
                            if (tempMessage.Contains("退订回复T"))
                            {
                                tempMessage = tempMessage.Replace("退订回复T", "").Trim();
                            }
                            template.TemplateMessage = tempMessage.Trim();
                            _dao.UpdateTemplateState(template);
                        }
                    }
                    else
                    {
                        CheckTemplateIsAuditing(template, out msg);//查询状态
                        if (template.State == -1)
                        {
                            ZyTemplateUpdateResponse response = ToolServer.SMS.Sms.UpdateZyTemplate(
                                SendUserMessageHelper.SMSUserName, template.TemplateProductId, "0", tempMessage);
                            if (response != null)
                            {
                                if (response != null && response.status != null &&
                                    (response.status.ErrCode == "0" || response.status.ErrMsg.Contains("存在")))//成功
                                {
                                    template.State = 0;
                                    template.TemplateId = response.Id;
                                }
                                else//失败
                                {
                                    msg = response.status.ErrMsg;
                                    template.State = -1;
                                }
                                tempMessage = template.TemplateMessage.Trim();
                                if (tempMessage.Contains("【" + template.TemplateSignature + "】"))
                                {
                                    tempMessage = tempMessage.Replace("【" + template.TemplateSignature + "】", "");
                                }
                                if (tempMessage.Contains("退订回复T"))
                                {
                                    tempMessage = tempMessage.Replace("退订回复T", "").Trim();
                                }
                                template.TemplateMessage = tempMessage.Trim();
                                _dao.UpdateTemplateState(template);
                            }
                        }
                        else
                        {
                            msg = "该模板已提交，请勿重复提交!";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with a fixed text, and the template is still returned
                // with whatever State and msg were set before it.
                Log.WriteLog("提交模板出错！");
            }
            return template;
        }

        public Sys_SmsTemplate GetTemplateByMessageAndSignature(string templateMessage, string signaName, int templatetype)
        {
            return _dao.GetTemplateByMessageAndSignature(templateMessage, signaName, templatetype);
        }
    }
}
