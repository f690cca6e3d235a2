// ISMSSignatureManagerPresenter: the interface of the SMS marketing tool's SMSSignatureManagerPresenter (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ISMSSignatureManagerPresenter
    {
        void Start();
        IList<Bean> GetAllSignatureList();
        bool SaveSignature(string signatureName);
        bool UpdateSignaTure(Sys_SmsSignature sign);
        void UpdateSignature(Sys_SmsSignature sign);
        void DeleteSignatureById(int id);
        Sys_SmsSignature CheckIsHave(string signatureName);
        void Dispose();
    }
}
