// ISMSSignatureManagerDao: the interface of the SMS marketing tool's SMSSignatureManagerDao (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface ISMSSignatureManagerDao
    {
        IList<Sys_SmsSignature> GetAllSignatureList();
        void SaveSignature(Sys_SmsSignature sign, bool isUp);
        void DeleteSignatureById(int id);
        Sys_SmsSignature CheckIsHave(string signatureName);
    }
}
