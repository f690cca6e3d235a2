// ISMSTemplateSelectedDao: the interface of the SMS marketing tool's SMSTemplateSelectedDao (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface ISMSTemplateSelectedDao
    {
        IList<Sys_SmsTemplateSkuType> GetTemplateskuTypeList(int templatetype);
        IList<Sys_SmsTemplate> GetTemplateList(int templatetype, int templateskuid);
        void UpdateDefault(int templateId, int templateType);
        Sys_SmsTemplate GetTemplateById(int templateId);
        void DeleteTemplateById(int templateId);
        void UpdateTemplateState(Sys_SmsTemplate template);
        void UpdateTemplateIsDefault(Sys_SmsTemplate template);
        void InsertTemplate(Sys_SmsTemplate template);
        IList<Sys_TemplateTags> GetTmplTags(int templateType);
        Sys_SmsSignature GetSignatureByName(string signName);
        void UpdateSignature(Sys_SmsSignature sign);
        Sys_SmsTemplate GetTemplateByMessageAndSignature(string templateMessage, string signaName, int templatetype);
    }
}
