// ISMSTemplateCreatedService: the interface of the SMS marketing tool's SMSTemplateCreatedService (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using jalrero.OrderCRM.DbEntity;

namespace jalrero.OrderCRM.IService
{
    public interface ISMSTemplateCreatedService
    {
        Sys_SmsTemplate GetTemplate(int templatetype, int templateskuid);
        IList<string> GetTemplateTagsList(int templatetype);
        bool CheckTemplateRepeat(int templateskuid, string message);
        void InsertTempalte(Sys_SmsTemplate template, bool isEditor);
        Sys_SmsTemplate GetTemplateById(int templateid);
        IList<Sys_SmsSignature> GetALLSignature();
        void InsertSignature(Sys_SmsSignature signa);
        bool CheckSigbature(string signa);
        bool UpdateTemplateAuditing(int id, out string msg);
    }
}
