/*
 * Manages SMS signatures. Listing, saving, updating and deleting go straight to an
 * ISMSSignatureManagerDao, while CheckIsHave and UpdateSignaTure talk to the remote SMS service
 * through ToolServer. CheckIsHave refreshes a stored signature's audit state from the service.
 * UpdateSignaTure submits a signature name and hands back the service id and a starting state for
 * the caller to keep.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using SmsSdk.Response.Templ;
using Renrafen.ToolBox.Tool;
using jalrero.OrderCRM.Common;

namespace jalrero.OrderCRM.Service
{
    public class SMSSignatureManagerService : ISMSSignatureManagerService, IServiceBase
    {
        private ISMSSignatureManagerDao _dao;
        public SMSSignatureManagerService(ISMSSignatureManagerDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取全部签名列表
        /// </summary>
        /// <returns></returns>
        public IList<Sys_SmsSignature> GetAllSignatureList()
        {
            return _dao.GetAllSignatureList();
        }


        /// <summary>
        /// Save and update share one DAO call and differ only in the flag: false here and true in
        /// UpdateSignature.
        /// </summary>
        public void SaveSignature(Sys_SmsSignature sign)
        {
            _dao.SaveSignature(sign, false);
        }

        public void UpdateSignature(Sys_SmsSignature sign)
        {
            _dao.SaveSignature(sign, true);
        }

        public void DeleteSignatureById(int id)
        {
            _dao.DeleteSignatureById(id);
        }

        public Sys_SmsSignature CheckIsHave(string signatureName)
        {
            Sys_SmsSignature signature = _dao.CheckIsHave(signatureName);
            // Only a stored signature with a service id and a state below 1 is queried; any other
            // result, null included, is returned as found. The refreshed State, Remark and SignId
            // are set on the returned object only and are not written back here.
            if (signature != null && !string.IsNullOrEmpty(signature.SignId) && signature.State < 1)
            {
                ZyTempAndSignQueryResponse response = ToolServer.SMS.Sms.GetZyTemplateOrSign(
                    SendUserMessageHelper.SMSUserName, signature.SignId, "1");
                if (response != null && response.status != null && response.status.ErrCode == "0")
                {
                    // Service status maps to State as follows: -1 gives -1, 1 gives 1, 2 or 3
                    // gives 0, and 4 or 5 gives 2 with the service description kept in Remark. Any
                    // other status leaves State unchanged.
                    if (response.Status == "-1")
                    {
                        signature.State = -1;
                    }
                    if (response.Status == "1")
                    {
                        signature.State = 1;
                    }
                    if (response.Status == "2" || response.Status == "3")
                    {
                        signature.State = 0;
                    }
                    if (response.Status == "4" || response.Status == "5")
                    {
                        signature.State = 2;
                        signature.Remark = response.Desc;
                    }
                }
                // The provider id is taken only from a successful response.
                if (response != null && response.status != null && response.status.ErrCode == "0")
                {
                    signature.SignId = response.Id;
                }
            }
            return signature;
        }

        public bool UpdateSignaTure(string acount, string signatureName, out string signaId, out int state)
        {
            signaId = "";
            state = -1;
            ZyTemplateUpdateResponse response = ToolServer.SMS.Sms.UpdateZyTemplate(acount, "1", "1",
                                                                                     signatureName);
            if (response != null && response.status != null)
            {
                // Error code 0 gives state 0 and 111028 gives state 1; both return true and pass
                // back response.Id. Any other code is logged and returns false with signaId empty
                // and state -1, as does a missing response or status.
                if (response.status.ErrCode != "0" && response.status.ErrCode != "111028")
                {
                    Log.WriteLog("提交短信签名失败，原因：" + response.status.ErrMsg);
                }
                else
                {
                    if (response.status.ErrCode == "111028")
                    {
                        state = 1;
                    }
                    else
                    {
                        state = 0;
                    }
                    signaId = response.Id;
                    return true;
                }
            }
            return false;
        }
    }
}
