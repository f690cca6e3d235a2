// ISMSTemplateChildManagePresenter: the interface of the SMS marketing tool's SMSTemplateChildManagePresenter (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ISMSTemplateChildManagePresenter
    {
        bool IsChange { get; set; }
        event UpdateSmsUserMessage UpdateSmsUserMessageed;
        UserControl DisplayView { get; }
        void Start(int templateType);
        jalrero.OrderCRM.DbEntity.Sys_SmsTemplate OnStartSelectTemplateView();
        void InsertOrUpdateTemplate(jalrero.OrderCRM.DbEntity.Sys_SmsTemplate template, bool isWork, string shopIdStr);
        bool SendMessageTest(jalrero.OrderCRM.DbEntity.Sys_SmsTemplate template, string mobile);
        bool CheckSigbature(string signaName);
        void InsertSignature(Sys_SmsSignature signa);
        string AddShortLink();
        void SetSignatureName();
        bool CheckTemplateIsAuditing(Sys_SmsTemplate template, out string msg);
        Sys_SmsTemplate AuditingTempalte(Sys_SmsTemplate template, out string msg, bool isAll);
        Sys_SmsSignature CheckSignatureIsAuditing(string signName, out string msg);
        bool SaveSignature(string signatureName);
        bool UpdateSignaTure(Sys_SmsSignature sign);
        void InsertOrUpdate(Sys_SmsTemplate template, bool isEditor);
        Sys_SmsTemplate GetTemplateByMessageAndSignature(string templateMessage, string signaName, int templatetype);
    }
}
