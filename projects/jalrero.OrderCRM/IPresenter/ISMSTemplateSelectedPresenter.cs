// ISMSTemplateSelectedPresenter: the interface of the SMS marketing tool's SMSTemplateSelectedPresenter (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ISMSTemplateSelectedPresenter
    {
        DialogResult Start(int templatetype);
        void Dispose();
        IList<Sys_SmsTemplateSkuType> GetTemplateskuTypeList(int templatetype);
        IList<Sys_SmsTemplate> GetTemplateList(int templatetype, int templateskuid);
        void OnStartTemplateCreateView(bool isEditor, int templateId);
        Sys_SmsTemplate GetTemplateMessage();
        void UpdateDefault(int templateId,int templateType);
        Sys_SmsTemplate GetTemplateById(int templateId);
        void DeleteTemplateById(int templateId);
        bool CheckTemplateIsAuditing(Sys_SmsTemplate template, out string msg);
        Sys_SmsTemplate AuditingTempalte(Sys_SmsTemplate template, out string msg,bool isAll);
        Sys_SmsSignature CheckSignatureIsAuditing(string signName, out string msg);
        void UpdateTempl(Sys_SmsTemplate template);
        Sys_SmsTemplate GetTemplateByMessageAndSignature(string templateMessage, string signaName,int templatetype);
    }
}
