// ISMSMarkKetingTemplateManagePresenter: the interface of the SMS marketing tool's SMSMarketIngTemplateManagePresenter (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.IView;
using jalrero.OrderCRM.View;
using jalrero;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ISMSMarkKetingTemplateManagePresenter
    {
        IList<string> OnStartImportView();
        UserControl Start(string userName);
        void OnStartSendView(IList<string> mobileList);
        event UpdateSmsUserMessage UpdateSmsUserMessageed;
        bool OnSendMessage(IList<string> mobileList, Sys_SmsTemplate template, out string erroMessage);
        void InsertOrUpdate(Sys_SmsTemplate template, bool isEditor);
        bool CheckSigbature(string signaName);
        void InsertSignature(Sys_SmsSignature signa);
        Sys_SmsTemplate OnStartTemplateSelectedView(int templateType);
        IList<Bean> GetTempalteskuTypeList(int templateType);
        string GetTurnUrl();
        int GetUserMessageCount();
        string AddShortLink();
        void SetSignatureName();
        bool CheckTemplateIsAuditing(Sys_SmsTemplate template, out string msg);
        Sys_SmsTemplate AuditingTempalte(Sys_SmsTemplate template, out string msg, bool isAll);
        Sys_SmsSignature CheckSignatureIsAuditing(string signName, out string msg);
        bool SaveSignature(string signatureName);
        bool UpdateSignaTure(Sys_SmsSignature sign);
        Sys_SmsTemplate GetTemplateByMessageAndSignature(string templateMessage, string signaName, int templatetype);
    }
}
