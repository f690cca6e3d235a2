/*
 * Reads and stores SMS templates, template tags and signatures, mostly by passing the call
 * straight to the dao. UpdateTemplateAuditing is the one with real logic: it loads a stored
 * template and builds a tag-name-to-code map for its type. It turns the text into the provider
 * form through SendUserMessageHelper and prefixes the signature. It then submits the text under
 * the shared SMS account and, when the provider accepts it, saves state 0 and the returned id.
 */
namespace jalrero.OrderCRM.Service
{
    using jalrero.OrderCRM.DbEntity;
    using jalrero.OrderCRM.IDao;
    using jalrero.OrderCRM.IService;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using SmsSdk.Response.Templ;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using jalrero.OrderCRM.Common;
    public class SMSTemplateCreatedService : ISMSTemplateCreatedService, IServiceBase
    {
        private ISMSTemplateCreatedDao _dao;
        public SMSTemplateCreatedService(ISMSTemplateCreatedDao dao)
        {
            this._dao = dao;
        }
        /// <summary>
        /// 获取模板
        /// </summary>
        /// <param name="templatetype"></param>
        /// <returns></returns>
        public Sys_SmsTemplate GetTemplate(int templatetype, int templateskuid)
        {
            return this._dao.GetTemplate(templatetype, templateskuid);
        }
        /// <summary>
        /// 获取模板中的标签
        /// </summary>
        /// <param name="templatetype"></param>
        /// <returns></returns>
        public IList<string> GetTemplateTagsList(int templatetype)
        {
            // Returns an empty list, never null, when the dao yields no tags.
            IList<string> tags = new List<string>();
            IList<Sys_TemplateTags> tagsList = this._dao.GetTemplateTagsList(templatetype);
            if (tagsList != null && tagsList.Count > 0)
            {
                foreach (var item in tagsList)
                {
                    tags.Add(item.TagName);
                }
            }
            return tags;
        }
        /// <summary>
        /// 检查模板内容是否重复
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool CheckTemplateRepeat(int templateskuid, string message)
        {
            return this._dao.CheckTemplateRepeat(templateskuid, message);
        }

        /// <summary>
        /// 插入新模板
        /// </summary>
        /// <param name="template"></param>
        public void InsertTempalte(Sys_SmsTemplate template, bool isEditor)
        {
            this._dao.InsertTempalte(template, isEditor);
        }

        /// <summary>
        /// 根据编号查找模板
        /// </summary>
        /// <param name="templateid"></param>
        /// <returns></returns>
        public Sys_SmsTemplate GetTemplateById(int templateid)
        {
            return this._dao.GetTemplateById(templateid);
        }
        /// <summary>
        /// 获取所有签名
        /// </summary>
        /// <returns></returns>
        public IList<Sys_SmsSignature> GetALLSignature()
        {
            return this._dao.GetALLSignature();
        }
        /// <summary>
        /// 插入签名
        /// </summary>
        /// <param name="signa"></param>
        public void InsertSignature(Sys_SmsSignature signa)
        {
            this._dao.InsertSignature(signa);
        }
        /// <summary>
        /// 检查签名是否重复
        /// </summary>
        /// <param name="signa"></param>
        /// <returns></returns>
        public bool CheckSigbature(string signa)
        {
            return this._dao.CheckSigbature(signa);
        }
        /// <summary>
        /// 修改模板状态
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateTemplateAuditing(int id, out string msg)
        {
            bool success = false;
            msg = string.Empty;
            Sys_SmsTemplate template = this._dao.GetTemplateById(id);
            if (template == null)
            {
                msg = "模板不存在";
                return false;
            }
            // Reads template.TemplateType to load the tags for this template type.
            IList<Sys_TemplateTags> tags = this._dao.GetTmplTags(template.TemplateType);

            msg = string.Empty;
            IDictionary<string, string> tagsLib = new Dictionary<string, string>();
            if (tags != null && tags.Count > 0)
            {
                foreach (Sys_TemplateTags item in tags)
                {
                    // The first code is kept when two tags share a name, so later duplicates are
                    // ignored.
                    if (!tagsLib.ContainsKey(item.TagName))
                        tagsLib.Add(item.TagName, item.TagCode);
                }
            }
            if (template != null)
            {
                try
                {

                    string message = SendUserMessageHelper.ReturnTemplateMessage(template.TemplateMessage, tagsLib, template.TemplateProductId);
                    // The signature is wrapped in full-width brackets in front of the converted
                    // text before it is submitted.
                    message = "【" + template.TemplateSignature + "】" + message;
                    // Submitted under SendUserMessageHelper.SMSUserName rather than a per-user
                    // name, using the template's stored product id.
                    ZyTemplateUpdateResponse response = Sms.UpdateZyTemplate((SendUserMessageHelper.SMSUserName), template.TemplateProductId, "0", message);
                    if (response != null && response.status != null)
                    {
                        // Error code "0", or an error text containing the word for "exists",
                        // counts as success. A template the provider already holds is therefore
                        // saved as accepted.
                        if (response.status.ErrCode == "0" || response.status.ErrMsg.Contains("存在"))
                        {
                            success = true;
                            // State 0 and the id returned by the provider are written back to the
                            // template before UpdateTemplate saves it.
                            template.State = 0;
                            template.TemplateId = response.Id;
                            this._dao.UpdateTemplate(template);
                        }
                        else
                        {
                            msg = response.status.ErrMsg;
                        }
                    }
                    else
                    {
                        msg = response.status.ErrMsg;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and their message is returned through msg, with
                    // success left false.
                    Log.WriteLog(ex);
                    msg = ex.Message;
                }
            }
            return success;
        }
    }
}
