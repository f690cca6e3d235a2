// ISMSTemplateCreatedDao: the interface of the SMS marketing tool's SMSTemplateCreatedDao (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface ISMSTemplateCreatedDao
    {
        Sys_SmsTemplate GetTemplate(int templatetype, int templateskuid);
        IList<Sys_TemplateTags> GetTemplateTagsList(int templatetype);
        bool CheckTemplateRepeat(int templateskuid, string message);
        void InsertTempalte(Sys_SmsTemplate template, bool isEditor);
        Sys_SmsTemplate GetTemplateById(int templateid);
        IList<Sys_SmsSignature> GetALLSignature();
        void InsertSignature(Sys_SmsSignature signa);
        bool CheckSigbature(string signa);
        void UpdateTemplate(Sys_SmsTemplate template);
        IList<Sys_TemplateTags> GetTmplTags(int templateType);
    }
}
