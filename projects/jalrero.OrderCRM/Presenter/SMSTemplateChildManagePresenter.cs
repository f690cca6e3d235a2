/*
 * Drives the child SMS template screen for one template type. Start drops any old view, then
 * InitAll loads the default template, its work flag and exclusion list, all shops, tag labels,
 * button text and signatures into a new view that callers read through DisplayView. Template saves
 * and test sends go to the child-manage service, and tag lookups and plain inserts go to the
 * template-create service. Signature and audit work goes to message-send, template-selection and
 * signature-manager presenters resolved from ObjectGetter on first use. The child-manage service's
 * update event, subscribed in the constructor, is re-raised as UpdateSmsUserMessageed.
 */
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Windows.Forms;
namespace jalrero.OrderCRM.Presenter
{
    public class SMSTemplateChildManagePresenter : ISMSTemplateChildManagePresenter, IPresenterBase
    {

        #region Private
        /// <summary>
        /// Set by Start and reused by OnStartSelectTemplateView and SetSignatureName, so both act
        /// on the type last started; it is 0 before Start.
        /// </summary>
        private int _templateType;
        private SMSTempalteChildManageView _view;
        //子模板管理
        private ISMSTemplateChildManageService _smstemplatechildmanageservice;
        //短信模板
        private ISMSTemplateSelectedPresenter _smstemplateselectedpresenter;
        //短信内容创建
        private ISMSMessageSendPresenter _smsmessagesendpresenter;
        //签名管理
        private ISMSSignatureManagerPresenter _smsSignatureManagerPresenter;
        //模板创建Service
        private ISMSTemplateCreatedService _smstemplatecreatedservice;
        #endregion
        public SMSTemplateChildManagePresenter(ISMSTemplateChildManageService smstemplatechildmanageservice,ISMSTemplateCreatedService smstemplatecreatedservice)
        {
            _smstemplatechildmanageservice = smstemplatechildmanageservice;
            _smstemplatecreatedservice = smstemplatecreatedservice;
            // Subscribed in the constructor, so the relay works for the presenter's whole life,
            // regardless of Start or of any view.
            _smstemplatechildmanageservice.UpdateUserMessageed += new UpdateUserMessage(_smstemplatechildmanageservice_UpdateUserMessageed);
        }
        #region ISMSTemplateChildManagerPresenter 成员

        #region 属性
        //界面
        private SMSTempalteChildManageView View
        {
            get
            {
                if (_view == null)
                {
                    // Built on first access and linked back to this presenter; Dispose clears it
                    // so the next access builds a new one.
                    _view = new SMSTempalteChildManageView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }
        //短信模板
        private ISMSTemplateSelectedPresenter SmsTemplateSelectedPresenter
        {
            get
            {
                if (_smstemplateselectedpresenter == null)
                {
                    _smstemplateselectedpresenter = ObjectGetter.GetPresenter<ISMSTemplateSelectedPresenter>();
                }
                return _smstemplateselectedpresenter;
            }
        }
        //发送短信
        private ISMSMessageSendPresenter SMSMessageSendPresenter
        {
            get
            {
                if (_smsmessagesendpresenter == null)
                {
                    _smsmessagesendpresenter = ObjectGetter.GetPresenter<ISMSMessageSendPresenter>();
                }
                return _smsmessagesendpresenter;
            }
        }
        //签名管理
        private ISMSSignatureManagerPresenter SMSSignatureManagerPresenter
        {
            get
            {
                if (_smsSignatureManagerPresenter == null)
                {
                    _smsSignatureManagerPresenter = ObjectGetter.GetPresenter<ISMSSignatureManagerPresenter>();
                }
                return _smsSignatureManagerPresenter;
            }
        }
        public bool IsChange { get; set; }
        #endregion
        #region 更新用户短信委托
        public event UpdateSmsUserMessage UpdateSmsUserMessageed;
        #endregion
        #region 方法
        public UserControl DisplayView
        {
            // Reading this before Start builds an empty view, which the next Start then disposes
            // and replaces.
            get { return View; }
        }
        public void Start(int templateType)
        {
            // Dispose runs first so that InitAll fills a freshly built view, not the one from a
            // previous Start.
            Dispose();
            _templateType = templateType;
            //模板内容初始化
            InitAll(templateType);
        }
       
        //显示选择模板界面
        public jalrero.OrderCRM.DbEntity.Sys_SmsTemplate OnStartSelectTemplateView()
        {
            // Returns null unless the selection dialog ends with OK, using the type stored by the
            // last Start.
            DialogResult dr= SmsTemplateSelectedPresenter.Start(_templateType);
            if (dr == DialogResult.OK)
            {
                return SmsTemplateSelectedPresenter.GetTemplateMessage();
            }
            return null;
        }
        //添加和修改模板
        public void InsertOrUpdateTemplate(jalrero.OrderCRM.DbEntity.Sys_SmsTemplate template, bool isWork, string shopIdStr)
        {
            _smstemplatechildmanageservice.InsertOrUpdateTemplate(template, isWork, shopIdStr);
        }
        //发送短信测试
        public bool SendMessageTest(jalrero.OrderCRM.DbEntity.Sys_SmsTemplate template, string mobile)
        {
            return _smstemplatechildmanageservice.SendMessageTest(template, mobile);
        }
        #endregion
        #region 函数
        //界面数据初始化
        private void InitAll(int templateType)
        {
            // These initial values are overwritten by the out parameters of GetSysDefaultTempalte;
            // discludeList is then passed with the full shop list to InitShopList.
            IList<int> discludeList = new List<int>();
            bool isWork = false;
            jalrero.OrderCRM.DbEntity.Sys_SmsTemplate template = _smstemplatechildmanageservice.GetSysDefaultTempalte(templateType, out isWork, out discludeList);
            IList<Sys_shop> shopList = _smstemplatechildmanageservice.GetAllshop();
            View.InitTemplate(template);
            View.InitShopList(shopList, discludeList);
            View.InitCheck(isWork);
            View.InittagLblPanal(GetTemplateTagsList(templateType));
            View.InitBtnText(templateType);
            // Signatures come through the message-send presenter, which is resolved here on first
            // use.
            View.InitcmbSignature(SMSMessageSendPresenter.GetSignature(templateType));
        }
        //判断签名是否存在
        public bool CheckSigbature(string signaName)
        {
            return SMSMessageSendPresenter.CheckSigbature(signaName);
        }
        //添加签名
        public void InsertSignature(Sys_SmsSignature signa)
        {
            SMSMessageSendPresenter.InsertSignature(signa);
        }
        //获取模板关键标签
        private IList<string> GetTemplateTagsList(int templatetype)
        {
            return _smstemplatecreatedservice.GetTemplateTagsList(templatetype);
        }
        //释放资源
        private void Dispose()
        {
            // The null check lets Start call this before any view exists; Presenter is cleared
            // before disposing so the old view no longer refers back here.
            if (_view != null)
            {
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }

        //显示短链生成界面
        public string AddShortLink()
        {
            // Returns the entered URL only on OK and an empty string otherwise.
            AddLinkView frm = new AddLinkView();
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                return frm.Url;
            }
            return "";
        }
        #endregion

        #endregion

        private void _smstemplatechildmanageservice_UpdateUserMessageed()
        {
            // Re-raises the service's update event to this class's subscribers, skipping the call
            // when none are attached.
            if (UpdateSmsUserMessageed != null)
            {
                UpdateSmsUserMessageed();
            }
        }

        //显示签名管理界面
        public void SetSignatureName()
        {
            // Reloads the signature combo after the signature manager's Start returns, using the
            // type from the last Start, so changes made there appear.
            SMSSignatureManagerPresenter.Start();
            View.InitcmbSignature(SMSMessageSendPresenter.GetSignature(_templateType));
        }

        //检查模板是否审核
        public bool CheckTemplateIsAuditing(Sys_SmsTemplate template, out string msg)
        {
            // Audit checks and template lookups go through the template-selection presenter,
            // created on the first such call.
            return SmsTemplateSelectedPresenter.CheckTemplateIsAuditing(template,out msg);
        }

        //审核模板
        public Sys_SmsTemplate AuditingTempalte(Sys_SmsTemplate template, out string msg, bool isAll)
        {
            return SmsTemplateSelectedPresenter.AuditingTempalte(template, out msg, isAll);
        }

        //检查签名是否已申请审核
        public Sys_SmsSignature CheckSignatureIsAuditing(string signName, out string msg)
        {
            return SmsTemplateSelectedPresenter.CheckSignatureIsAuditing(signName, out msg);
        }

        //保存签名内容到服务器
        public bool SaveSignature(string signatureName)
        {
            return SMSSignatureManagerPresenter.SaveSignature(signatureName);
        }
        //修改签名内容到服务器
        public bool UpdateSignaTure(Sys_SmsSignature sign)
        {
           return SMSSignatureManagerPresenter.UpdateSignaTure(sign);
        }

        //添加和修改模板
        public void InsertOrUpdate(Sys_SmsTemplate template, bool isEditor)
        {
            // This passes isEditor straight to the template-create service for both new and edited
            // templates, whereas InsertOrUpdateTemplate goes through the child-manage service with
            // a work flag and shop ids.
            _smstemplatecreatedservice.InsertTempalte(template, isEditor);
        }

        public Sys_SmsTemplate GetTemplateByMessageAndSignature(string templateMessage, string signaName, int templatetype)
        {
            return SmsTemplateSelectedPresenter.GetTemplateByMessageAndSignature(templateMessage, signaName,templatetype);
        }
    }
}
