// ISMSTemplateSelectedService: the interface of the SMS marketing tool's SMSTemplateSelectedService (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using SmsSdk.Response.Templ;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;

namespace jalrero.OrderCRM.IService
{
    public interface ISMSTemplateSelectedService
    {
        System.Collections.Generic.IList<Sys_SmsTemplateSkuType> GetTemplateskuTypeList(int templatetype);
        IList<Sys_SmsTemplate> GetTemplateList(int templatetype, int templateskuid);
        void UpdateDefault(int templateId, int templateType);
        Sys_SmsTemplate GetTemplateById(int templateId);
        void DeleteTemplateById(int templateId);
        void UpdateTemplate(Sys_SmsTemplate template);
        bool CheckTemplateIsAuditing(Sys_SmsTemplate template, out string msg);
        Sys_SmsSignature CheckSignatureIsAuditing(string signName, out string msg);
        Sys_SmsTemplate AuditingTempalte(Sys_SmsTemplate template, out string msg, bool isAll);
        Sys_SmsTemplate GetTemplateByMessageAndSignature(string templateMessage, string signaName, int templatetype);
    }
}
