// ISMSTemplateCreatedPresenter: the interface of the SMS marketing tool's SMSTemplateCreatedPresenter (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ISMSTemplateCreatedPresenter
    {
        DialogResult Start(int templatetype, bool isEditor, int templateId);
        bool CheckTemplateRepeat(int templateskuid,string message);
        void InsertTempalte(Sys_SmsTemplate template,bool isEditor);
        void Dispose();
        void InsertSignature(Sys_SmsSignature signa);
        bool CheckSigbature(string signa);
        string OnAddLink();
        void SetSignatureName();
        bool UpdateTemplateAuditing(int id, out string msg);
    }
}
