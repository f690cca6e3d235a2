/*
 * Presenter for SMS signature management. It turns stored signature records into Bean name/value
 * pairs for the view. Signatures are submitted through the service's UpdateSignaTure, which
 * returns a sign ID and state through out parameters, and only a successful submission is stored
 * locally. Saving a new signature takes the SMS account from user configuration, while updating
 * takes it from SendUserMessageHelper.SMSUserName.
 */
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace jalrero.OrderCRM.Presenter
{
    public class SMSSignatureManagerPresenter : ISMSSignatureManagerPresenter
    {

        private ISMSSignatureManagerService _service;
        public SMSSignatureManagerPresenter(ISMSSignatureManagerService service)
        {
            _service = service;
        }

        private SMSSignatureManagerView _view;
        public SMSSignatureManagerView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new SMSSignatureManagerView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }

        public void Start()
        {
            // The list is built before the view is initialized so the dialog opens with entries.
            IList<Bean> list = GetAllSignatureList();
            View.InitView(list);
            View.ShowDialog();
        }

        /// <summary>
        /// Maps each Sys_SmsSignature to a Bean with Name = SignatureName and Value = Id as text.
        /// For example, a record with Id 7 named "Shop" becomes Name "Shop", Value "7". When the
        /// service returns null or an empty list, two fixed sample entries with values "1" and "2"
        /// are returned instead, so the result is never empty.
        /// </summary>
        public IList<Bean> GetAllSignatureList()
        {
            IList<Bean> list = new List<Bean>();
            IList<Sys_SmsSignature> signs = _service.GetAllSignatureList();
            if (signs != null && signs.Count > 0)
            {
                foreach (Sys_SmsSignature temp in signs)
                {
                    Bean entity = new Bean();
                    entity.Name = temp.SignatureName;
                    entity.Value = temp.Id.ToString();
                    list.Add(entity);
                }
            }
            else {
                list.Add(new Bean() { Name = "示例商城",Value="1" });
                list.Add(new Bean() { Name = "示例店铺", Value = "2" });
            }
            return list;
        }

        /// <summary>
        /// Reads the account from config section APPConfig/SMSC/SMSCUSER, defaulting to empty. With
        /// an empty account it only logs and returns false, without contacting the service.
        /// Otherwise it creates a new local record from the returned signId and state, but only if
        /// submission succeeds.
        /// </summary>
        public bool SaveSignature(string signatureName)
        {
            var user= ToolServer.ConfigData.GetUserConfig("APPConfig", "SMSC", "SMSCUSER", "");
            string signId = "";//签名ID
            int state = -1;  //签名状态
            if (!string.IsNullOrEmpty(user))
            {
                if (_service.UpdateSignaTure(user, signatureName, out signId, out state))
                {
                    Sys_SmsSignature entity = new Sys_SmsSignature();
                    entity.SignatureName = signatureName;
                    entity.SignId = signId;
                    entity.State = state;
                    _service.SaveSignature(entity);
                    return true;
                }
            }
            else {
                Log.WriteLog("提交短信签名失败，原因：账号为空！");
            }
          
            return false;
        }

        /// <summary>
        /// Resubmits an existing signature, then writes the returned SignId and State into the
        /// passed object and persists it. On failure, sign is left untouched, nothing is saved, and
        /// false is returned. Unlike SaveSignature, there is no empty-account check here.
        /// </summary>
        public bool UpdateSignaTure(Sys_SmsSignature sign)
        {
            string user = SendUserMessageHelper.SMSUserName;
            string signId = "";//签名ID
            int state = -1;  //签名状态
            if (_service.UpdateSignaTure(user, sign.SignatureName, out signId, out state))
            {
                sign.SignId = signId;
                sign.State = state;
                _service.UpdateSignature(sign);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Performs the same steps as UpdateSignaTure but gives the caller no success result.
        /// </summary>
        public void UpdateSignature(Sys_SmsSignature sign)
        {
            string user = SendUserMessageHelper.SMSUserName;
            string signId = "";//签名ID
            int state = -1;  //签名状态
            if (_service.UpdateSignaTure(user, sign.SignatureName, out signId, out state))
            {
                sign.SignId = signId;
                sign.State = state;
                _service.UpdateSignature(sign);
            }
        }


        public void DeleteSignatureById(int id)
        {
            _service.DeleteSignatureById(id);
        }

        /// <summary>
        /// Returns whatever record the service finds for this name.
        /// </summary>
        public Sys_SmsSignature CheckIsHave(string signatureName)
        {
          return _service.CheckIsHave(signatureName);
        }


        /// <summary>
        /// The null check lets Dispose run even when the view was never created or was already
        /// released.
        /// </summary>
        public void Dispose()
        {
            if (_view != null)
            {
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }
    }
}
