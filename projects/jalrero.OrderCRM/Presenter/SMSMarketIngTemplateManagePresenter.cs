/*
 * Acts as the presenter for the SMS marketing template screen. It builds a
 * SMSMarketingTemplateManageView and fills it with signatures, template sku types and a default
 * template, and it passes most user actions on to four other presenters obtained through
 * ObjectGetter. The message-send presenter handles sending, signatures, short links, the default
 * template and the remaining message count. The template-selected presenter handles template
 * lookups, edits and auditing checks, and the signature manager presenter saves and edits
 * signatures. Each helper presenter is created on first use, cached in its field and re-raised
 * events from the send presenter surface through this class's own UpdateSmsUserMessageed event.
 */
using System.Collections.Generic;
using jalrero.OrderCRM.View;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.IView;
using Renrafen.ToolBox.Common;
using jalrero.OrderCRM.IPresenter;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.OrderCRM.DbEntity;
using jalrero;

namespace jalrero.OrderCRM.Presenter
{
     public class SMSMarketIngTemplateManagePresenter :ISMSMarkKetingTemplateManagePresenter
    {
         #region 2011-11-16增加表列
          /// <summary>
          /// These four fields stay null until their property is first read, so members must go
          /// through the properties rather than the fields to get a created instance.
          /// </summary>
          private IImportMemberInfoPresenter _importmemberinfopresenter;
          private ISMSMessageSendPresenter _smsmessagesendpresenter;
          private ISMSTemplateSelectedPresenter _smsTemplateSelectedPresenter;
          private ISMSSignatureManagerPresenter _smsSignatureManagerPresenter;
          #endregion 2011-11-16增加表列
         private ISMSMessageSendService _smsMessageSendService;
         public SMSMarketIngTemplateManagePresenter(ISMSMessageSendService smsMessageSendService)
         {
             this._smsMessageSendService = smsMessageSendService;
         }

         #region 2011-11-16增加表列
         private IImportMemberInfoPresenter ImportMemberInfoPresenter
         {
             get
             {
                 if (_importmemberinfopresenter == null)
                 {
                     _importmemberinfopresenter = ObjectGetter.GetPresenter<IImportMemberInfoPresenter>();
                 }
                 return _importmemberinfopresenter;
             }
         }
         private ISMSMessageSendPresenter SMSMessageSendPresenter
         {
             get
             {
                 if (_smsmessagesendpresenter == null)
                 {
                     _smsmessagesendpresenter = ObjectGetter.GetPresenter<ISMSMessageSendPresenter>();
                     // The handler is attached only here, when the instance is first created, so
                     // it is subscribed once however often the property is read.
                     _smsmessagesendpresenter.UpdateSmsUserMessageed+=new UpdateSmsUserMessage(_smsmessagesendpresenter_UpdateSmsUserMessageed);
                 }
                 return _smsmessagesendpresenter;
             }
         }

         private ISMSTemplateSelectedPresenter SmsTemplateSelectedPresenter
         {
             get
             {
                 if (_smsTemplateSelectedPresenter == null)
                 {
                     _smsTemplateSelectedPresenter = ObjectGetter.GetPresenter<ISMSTemplateSelectedPresenter>();
                 }
                 return _smsTemplateSelectedPresenter;
             }
         }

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
         #endregion

         private SMSMarketingTemplateManageView _view;

         /// <summary>
         /// Builds the view on first read and gives it a back reference to this presenter; Dispose
         /// clears both, so the next read builds a new view.
         /// </summary>
         private SMSMarketingTemplateManageView View
         {
             get
             {
                 if (_view == null)
                 {
                     _view = new SMSMarketingTemplateManageView();
                     _view.Presenter = this;                   
                 }
                 return _view;
             }
         }
         /// <summary>
         /// Opens the member import dialog with argument 0. On OK the import presenter's MobileList
         /// is returned and the presenter is not disposed; on any other result it is disposed and
         /// null is returned, so callers must handle null.
         /// </summary>
         public IList<string> OnStartImportView()
         {
             DialogResult result = this.ImportMemberInfoPresenter.Start(0);
             if (result == DialogResult.OK)
             {
                 return this.ImportMemberInfoPresenter.MobileList;
             }
             else
             {
                 this.ImportMemberInfoPresenter.Dispose();
                 return null;
             }
         }

         #region IPresenterBase 成员

         public UserControl Start(string userName)
         {
             // Dispose has just cleared _view, so the check below always passes and every call to
             // Start returns a newly built and filled view.
             Dispose();
             if (_view == null)
             {
                 this.View.InitView();
                // The same template type, 6, feeds the signature list, the sku type list and the
                // default template.
                this.View.InitcmbSignature(this.SMSMessageSendPresenter.GetSignature(6));//初始化签名列表
                this.View.InitcmbTempalteskuType(GetTempalteskuTypeList(6));//初始化莫类型列表
                this.View.InitTemplate(GetDefaultTemplate(6));
             }
             return View;
         }

         #endregion
         

         /// <summary>
         /// Shows the send screen for the given numbers, then disposes the send presenter once
         /// Start returns. The cached field is not cleared, so later members still reach that same
         /// instance and its event subscription.
         /// </summary>
         public void OnStartSendView(IList<string> mobileList)
         {
             this.SMSMessageSendPresenter.Start(null,mobileList,null,1);
             this.SMSMessageSendPresenter.Dispose();
         }

         
         public event UpdateSmsUserMessage UpdateSmsUserMessageed;
         /// <summary>
         /// 发送信息
         /// </summary>
         /// <param name="mobileList"></param>
         /// <param name="template"></param>
         /// <param name="erroMessage"></param>
         /// <returns></returns>
         public bool OnSendMessage(IList<string> mobileList, Sys_SmsTemplate template, out string erroMessage)
         {
             // Direct pass-through: both the result and erroMessage come unchanged from the send
             // presenter.
             return this.SMSMessageSendPresenter.OnSendMessage(mobileList, template, out erroMessage);
         }
         /// <summary>
         /// 插入或更新模板
         /// </summary>
         /// <param name="template"></param>
         /// <param name="isEditor"></param>
         public void InsertOrUpdate(Sys_SmsTemplate template, bool isEditor)
         {
             // New templates (isEditor false) are saved through the send presenter, so its
             // InsertOrUpdate only ever receives false from here; edits go to the
             // template-selected presenter's UpdateTempl instead.
             if (!isEditor)
             {
                 SMSMessageSendPresenter.InsertOrUpdate(template, isEditor);
             }
             else
             {
                 SmsTemplateSelectedPresenter.UpdateTempl(template);
             }
         }
         /// <summary>
         /// 检查签名是否存在
         /// </summary>
         /// <param name="signaName"></param>
         /// <returns></returns>
         public bool CheckSigbature(string signaName)
         {

             return this.SMSMessageSendPresenter.CheckSigbature(signaName);
         }
         /// <summary>
         /// 添加签名
         /// </summary>
         /// <param name="signa"></param>
         public void InsertSignature(Sys_SmsSignature signa)
         {
             this.SMSMessageSendPresenter.InsertSignature(signa);
         }

         /// <summary>
         /// Opens the template picker for the given type and returns the chosen template on OK, or
         /// null for any other dialog result.
         /// </summary>
         public Sys_SmsTemplate OnStartTemplateSelectedView(int templateType)
         {
             Sys_SmsTemplate retTemplate = null;
             DialogResult result = SmsTemplateSelectedPresenter.Start(templateType);
             if (result == DialogResult.OK)
             {
                 retTemplate = SmsTemplateSelectedPresenter.GetTemplateMessage();
             }
             return retTemplate;
         }
         /// <summary>
         /// 获取模板类型列表
         /// </summary>
         /// <param name="templateType"></param>
         /// <returns></returns>
         public IList<Bean> GetTempalteskuTypeList(int templateType)
         {
             IList<Bean> retList = new List<Bean>();
             IList<Sys_SmsTemplateSkuType> skuTypeList = SmsTemplateSelectedPresenter.GetTemplateskuTypeList(templateType);
             // A null or empty list yields one fallback entry named 常用 with value "5", so the
             // result is never empty. Otherwise each sku type becomes one name/id entry; for
             // example, ids 3 and 7 give values "3" and "7".
             if (skuTypeList != null && skuTypeList.Count > 0)
             {
                 foreach (Sys_SmsTemplateSkuType skuType in skuTypeList)
                 {
                     Bean bean = new Bean();
                     bean.Name = skuType.TemplateSkuName;
                     bean.Value = skuType.TemplateSkuId.ToString();
                     retList.Add(bean);
                 }
             }
             else
             {
                 Bean bean = new Bean();
                 bean.Name = "常用";
                 bean.Value = "5";
                 retList.Add(bean);
             }

             return retList;
         }
         /// <summary>
         /// 获取短链接
         /// </summary>
         /// <returns></returns>
         public string GetTurnUrl()
         {
             return SMSMessageSendPresenter.GetTurnUrl();
         }
         /// <summary>
         /// 获取剩余短信条数
         /// </summary>
         /// <returns></returns>
         public int GetUserMessageCount()
         {
             // When GetUserInfo returns null, string.Empty rather than null is passed as the user
             // name.
             string loginUserName = string.Empty;
            Sys_UserInfo user= this.SMSMessageSendPresenter.GetUserInfo();
            if (user != null)
            {
                loginUserName = user.UserName;
            }
             return this.SMSMessageSendPresenter.GetUserMessageCount(loginUserName);
         }
         /// <summary>
         ///  获取默认template,
         /// </summary>
         /// <param name="template"></param>
         /// <returns></returns>
         private Sys_SmsTemplate GetDefaultTemplate(int template)
         {
             return this.SMSMessageSendPresenter.GetDefaultTempalte(template);
         }
         /// <summary>
         /// 生成短链接
         /// </summary>
         /// <returns></returns>
         public string AddShortLink()
         {
            return this.SMSMessageSendPresenter.AddShortLink();
         }

         /// <summary>
         /// Re-raises this presenter's event whenever the send presenter raises its own; the null
         /// check skips the call when nobody has subscribed.
         /// </summary>
         void _smsmessagesendpresenter_UpdateSmsUserMessageed()
         {
             if (UpdateSmsUserMessageed != null)
             {
                 UpdateSmsUserMessageed();
             }
         }

         /// <summary>
         /// Opens the signature manager, then reloads the signature combo with type 6 so changes
         /// made there appear. Reading View here builds a new view if none exists.
         /// </summary>
         public void SetSignatureName()
         {
             this.SMSSignatureManagerPresenter.Start();
             this.View.InitcmbSignature(this.SMSMessageSendPresenter.GetSignature(6));
         }

         /// <summary>
         /// Detaches the view from this presenter before disposing it and nulls the field so View
         /// builds a fresh one later; with no view it does nothing.
         /// </summary>
         private void Dispose()
         {
             if (_view != null)
             {
                 _view.Presenter = null;
                 _view.Dispose();
                 _view = null;
             }
         }


         /// <summary>
         /// The auditing checks and template lookups are pass-throughs to the template-selected
         /// presenter, and signature save and update go to the signature manager presenter, with
         /// out messages returned as received.
         /// </summary>
         public bool CheckTemplateIsAuditing(Sys_SmsTemplate template, out string msg)
         {
             return SmsTemplateSelectedPresenter.CheckTemplateIsAuditing(template,out msg);
         }

         public Sys_SmsTemplate AuditingTempalte(Sys_SmsTemplate template, out string msg, bool isAll)
         {
             return SmsTemplateSelectedPresenter.AuditingTempalte(template, out msg,isAll);
         }

         public Sys_SmsSignature CheckSignatureIsAuditing(string signName, out string msg)
         {
             return SmsTemplateSelectedPresenter.CheckSignatureIsAuditing(signName,out msg);
         }

         public bool SaveSignature(string signatureName)
         {
             return SMSSignatureManagerPresenter.SaveSignature(signatureName);
         }

         public bool UpdateSignaTure(Sys_SmsSignature sign)
         {
             return SMSSignatureManagerPresenter.UpdateSignaTure(sign);
         }


         public Sys_SmsTemplate GetTemplateByMessageAndSignature(string templateMessage, string signaName, int templatetype)
         {
             return SmsTemplateSelectedPresenter.GetTemplateByMessageAndSignature(templateMessage, signaName, templatetype);
         }
     }
}
