// ISMSSignatureManagerService: the interface of the SMS marketing tool's SMSSignatureManagerService (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using SmsSdk.Response.Templ;
using System.Collections.Generic;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;

namespace jalrero.OrderCRM.IService
{
    public interface ISMSSignatureManagerService
    {
        IList<Sys_SmsSignature> GetAllSignatureList();
        void SaveSignature(Sys_SmsSignature sign);
        void UpdateSignature(Sys_SmsSignature sign);
        void DeleteSignatureById(int id);
        Sys_SmsSignature CheckIsHave(string signatureName);
        bool UpdateSignaTure(string acount, string signatureName, out string signaId, out int state);
    }
}
