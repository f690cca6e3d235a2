/*
 * Backs the modal SMS compose dialog for three kinds of recipients: member records, raw mobile
 * numbers or bill orders, chosen by a send type number. Start lays out the view for that type,
 * derives a template type, and has InitAll load signatures, template categories, tags and the
 * default template before showing the dialog. Each send request from the view loads the current
 * user name, then runs the matching service SendMessage call under a progress-bar helper and
 * returns its text as the error message. Template and signature work is delegated to
 * template-selection and signature-manager presenters, each fetched lazily. The service's update
 * event is re-raised as UpdateSmsUserMessageed.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.View;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.Presenter
{
    public class SMSMessageSendPresenter : ISMSMessageSendPresenter
    {
        /// <summary>
        /// Holds the template type last passed to InitAll. SetSignatureName reuses it to reload the
        /// signature combo.
        /// </summary>
        private int _templateType;

        private SMSMessageSendView _smsmessageview;

        private ISMSMessageSendService _smsmessagesendservice;


        private ISMSTemplateSelectedPresenter _smstemplateselectedpresenter;

        private ISMSSignatureManagerPresenter _smsSignatureManagerPresenter;

        private ISMSTemplateCreatedService _smstemplatecreatedservice;

        /// <summary>
        /// The send methods and GetUserMessageCount fill this from the service's user info. The
        /// private send callbacks and GetTurnUrl read it, so they use whichever name was loaded
        /// last, and null before any load.
        /// </summary>
        private string _userName;

        public SMSMessageSendPresenter(ISMSMessageSendService smsmessagesendservice,ISMSTemplateCreatedService smstemplatecreatedservice)
        {
            this._smsmessagesendservice = smsmessagesendservice;
            this._smstemplatecreatedservice = smstemplatecreatedservice;
            // Subscribing in the constructor routes every service update to this presenter's own
            // subscribers through UpdateMessage.
            _smsmessagesendservice.UpdateUserMessageed += new UpdateUserMessage(_smsmessagesendservice_UpdateUserMessageed);
        }

        void _smsmessagesendservice_UpdateUserMessageed()
        {
            UpdateMessage();
        }

        public event UpdateSmsUserMessage UpdateSmsUserMessageed;

        /// <summary>
        /// Fetched once from ObjectGetter on first use and reused afterwards.
        /// </summary>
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

        /// <summary>
        /// Created on first access with its back reference set. Dispose clears it, so each Start
        /// after a Dispose builds a new dialog.
        /// </summary>
        private SMSMessageSendView View
        {
            get
            {
                if (this._smsmessageview == null)
                {
                    this._smsmessageview = new SMSMessageSendView();

                    this._smsmessageview.Presenter = this;
                }

                return this._smsmessageview;
            }
        }

        /// <summary>
        /// Send type 0 uses the member records, 1 uses the mobile numbers, and any other value uses
        /// the order list. Only the list that matches is read.
        /// </summary>
        public void Start(IList<Sys_MemberInfo> memberInfoList, IList<string> mobileList, IList<Bill_order> orderList, int sendType)
        {

            if (sendType == 0)
            {
                this.View.InitView(memberInfoList, sendType);
            }
            else if (sendType == 1)
            {
                this.View.InitMobileView(mobileList, sendType);
            } 
            else
            {
                this.View.InitBillView(orderList, sendType);
            }

            // Maps the send type to a template type: 2 gives 1, any other value above 1 gives 5,
            // and 0 or 1 give 4. For example, send type 3 from the bill screen loads template type
            // 5.
            if (sendType > 1)//订单处理界面
            {
                if (sendType == 2)//待审核订单
                {
                    InitAll(1);
                }
                else//待发货订单
                    InitAll(5);
            }
            else
            {
                InitAll(4);
            }

            // The call blocks until the dialog closes. The view is kept until the caller calls
            // Dispose.
            this.View.ShowDialog();

        }


        public void Dispose()
        {

            if (this._smsmessageview != null)
            {
                this._smsmessageview.Presenter = null;

                this._smsmessageview.Dispose();
                this._smsmessageview = null;
            }

        }

        #region  编辑模板

        /// <summary>
        /// 短信模板
        /// </summary>
        public Sys_SmsTemplate OnStartTemplateSelectedView(int templateType)
        {
            // Stays null when the selection dialog closes with anything but OK.
            Sys_SmsTemplate template = null;
                

            DialogResult dr = SmsTemplateSelectedPresenter.Start(templateType);

            if (dr == DialogResult.OK)
            {
                template = SmsTemplateSelectedPresenter.GetTemplateMessage();

                return template;
            }

            return template;
        }

        #endregion  编辑模板

        /// <summary>
        ///  会员发送短信
        /// </summary>
        public bool OnSendMessage(IList<Sys_MemberInfo> mobileList, Sys_SmsTemplate template, out string erroMessage)
        {
            // The user name is refreshed before the empty-list check, so it updates even when
            // nothing is sent. If no user info comes back, the previous name is kept.
            Sys_UserInfo info = _smsmessagesendservice.GetUserInfo();

            if (info != null) _userName = info.UserName;

            erroMessage = "";

            // A null or empty list returns false with an empty message and sends nothing.
            // Otherwise the result is true whatever the send returned, and any failure text is in
            // erroMessage.
            if (mobileList == null || mobileList.Count < 1)
            {
                return false;
            }

            const string caption = "发送短信";

            // Excute is handed the private params overload of OnSendMessage with the list and
            // template as its arguments. Its result, turned to a string, becomes erroMessage.
            erroMessage = DataConvert.ToString(ExcuteUseProgessBar.Excute(caption, new ExcuteDelegate(OnSendMessage), mobileList, template));

            return true;
        }

        /// <summary>
        /// 手机号码发送短信
        /// </summary>
        public bool OnSendMessage(IList<string> mobileList, Sys_SmsTemplate template, out string erroMessage)
        {
            Sys_UserInfo info = _smsmessagesendservice.GetUserInfo();
            if (info != null)
                _userName = info.UserName;

            erroMessage = "";

            if (mobileList == null || mobileList.Count < 1)
            {
                return false;
            }

            const string caption = "发送短信";

            // Follows the same pattern, routing through OnSendMobileMessage so the string-list
            // SendMessage overload is used.
            erroMessage = DataConvert.ToString(ExcuteUseProgessBar.Excute(caption, new ExcuteDelegate(OnSendMobileMessage), mobileList, template));

            return true;
        }

        /// <summary>
        /// 订单界面发送短信
        /// </summary>
        public bool OnSendMessage(IList<Bill_order> orderList, Sys_SmsTemplate template,out string erroMessage)
        {
            Sys_UserInfo info = _smsmessagesendservice.GetUserInfo();

            if (info != null) _userName = info.UserName;

            erroMessage = "";

            if (orderList == null || orderList.Count < 1)
            {
                return false;
            }

            const string caption = "发送短信";

            // Follows the same pattern, routing through OnSendOrderListMessage so the bill-order
            // SendMessage overload is used.
            erroMessage = DataConvert.ToString(ExcuteUseProgessBar.Excute(caption, new ExcuteDelegate(OnSendOrderListMessage), orderList, template));

            return true;

        }


        /// <summary>
        ///  更新会员信息
        /// </summary>
        public void UpdateMemberInfo(IList<Sys_MemberInfo> infoList)
        {
            _smsmessagesendservice.UpdateMemberInfo(infoList);
        }

        /// <summary>
        /// Reads the arguments forwarded by the progress helper in order, recipients first and
        /// template second. An 'as' cast that doesn't match yields null. The cast type selects
        /// which SendMessage overload runs.
        /// </summary>
        private object OnSendMessage(params object[] parms)
        {
            return DataConvert.ToString(_smsmessagesendservice.SendMessage(parms[0] as IList<Sys_MemberInfo>, parms[1] as Sys_SmsTemplate,_userName));
        }

        private object OnSendMobileMessage(params object[] parms)
        {
            return DataConvert.ToString(_smsmessagesendservice.SendMessage(parms[0] as IList<string>, parms[1] as Sys_SmsTemplate, _userName));

        }

        private object OnSendOrderListMessage(params object[] parms)
        {
            return DataConvert.ToString(_smsmessagesendservice.SendMessage(parms[0] as IList<Bill_order>, parms[1] as Sys_SmsTemplate,_userName));
        }


        #region  短链接转换操作

        /// <summary>
        /// 添加短链接
        /// </summary>
        public string AddShortLink()
        {
            // Returns the entered Url on OK and an empty string on any other result.
            AddLinkView view = new AddLinkView();

            DialogResult dr = view.ShowDialog();

            if (dr == DialogResult.OK)
            {
                return view.Url;
            }

            return "";


        }

        #endregion  短链接转换操作

        #region  

        /// <summary>
        /// 插入或更新
        /// </summary>
        public void InsertOrUpdate(Sys_SmsTemplate template, bool isEditor)
        {
            // New templates are saved through the template-created service. Edits go through the
            // template-selection presenter field rather than the lazy property, so that presenter
            // must already have been fetched, as InitAll does during Start.
            if (!isEditor)//新应用模板
            {
                //保存
                _smstemplatecreatedservice.InsertTempalte(template, isEditor);
            }
            else//编辑模板
            {
                //跟新
                _smstemplateselectedpresenter.UpdateTempl(template);
            }
        }




        /// <summary>
        /// 获取用户信息
        /// </summary>
        public   Sys_UserInfo GetUserInfo()
        {
            return _smsmessagesendservice.GetUserInfo();
        }

        /// <summary>
        /// 检查数据库中是否有重复的签名
        /// </summary>
        public bool CheckSigbature(string signaName)
        {
            return _smstemplatecreatedservice.CheckSigbature(signaName);
        }

        /// <summary>
        /// 保存 自定义名称
        /// </summary>
        public void InsertSignature(Sys_SmsSignature signa)
        {
            _smstemplatecreatedservice.InsertSignature(signa);
        }

        #endregion



        /// <summary>
        /// 控件赋值
        /// </summary>
        private  void InitAll(int templateType)
        {
            // The type is stored first so SetSignatureName can reuse it. After that the signature
            // combo, category combo, tag panel and default template are filled in that order.
            _templateType = templateType;
            
            View.InitcmbSignature(GetSignature(templateType));

            View.InitcmbTempalteskuType(GetTempalteskuTypeList(templateType));

            View.InittagLblPanal(GetTemplateTagsList(templateType));

            View.InitTemplate(_smsmessagesendservice.GetDefaultTempalte(templateType));

        }

        /// <summary>
        /// Turns each category into a name/id bean. When none are returned, a single fallback entry
        /// "常用" with value 5 is offered.
        /// </summary>
        public IList<Bean> GetTempalteskuTypeList(int templateType)
        {
            IList<Bean> beanList = new List<Bean>();

            IList<Sys_SmsTemplateSkuType> sku = SmsTemplateSelectedPresenter.GetTemplateskuTypeList(templateType);


            Bean bean;


            if (sku != null && sku.Count > 0)
            {
                foreach (Sys_SmsTemplateSkuType item in sku)
                {
                    bean = new Bean();

                    bean.Name = item.TemplateSkuName;
                    bean.Value = item.TemplateSkuId.ToString();

                    beanList.Add(bean);
                }
            }
            else
            {
                beanList.Add(new Bean { Name="常用",Value="5" });
            } 

            return beanList;
        }

        private IList<string> GetTemplateTagsList(int templatetype)
        {
            return _smstemplatecreatedservice.GetTemplateTagsList(templatetype);
        }

        /// <summary>
        /// Lists every stored signature as a name/id bean. With none stored, two sample entries
        /// with values 1 and 2 are offered instead.
        /// </summary>
        public IList<Bean> GetSignature(int templateType)
        {
            IList<Bean> beanList = new List<Bean>();

            IList<Sys_SmsSignature> SmsSignaturelist = _smstemplatecreatedservice.GetALLSignature();

            Bean bean;

            if (SmsSignaturelist != null && SmsSignaturelist.Count > 0)
            {

                foreach (Sys_SmsSignature item in SmsSignaturelist)
                {
                    bean = new Bean();

                    bean.Name = item.SignatureName;

                    bean.Value = item.Id.ToString();

                    beanList.Add(bean);
                }

            }
            else
            {
                beanList.Add(new Bean { Name="示例商城",Value="1"});

                beanList.Add(new Bean { Name = "示例店铺", Value = "2" });

            }

            return beanList;
        }

        public Sys_SmsTemplate GetDefaultTempalte(int templateType)
        {
            return _smsmessagesendservice.GetDefaultTempalte(templateType);
        }

        /// <summary>
        /// Re-raises the service's update to this presenter's subscribers and is skipped when there
        /// are none.
        /// </summary>
        private void UpdateMessage()
        {
            if (UpdateSmsUserMessageed != null)
            {
                this.UpdateSmsUserMessageed();
            }
        }

        /// <summary>
        /// 获取短链接
        /// </summary>
        public string GetTurnUrl()
        {
            // Uses _userName as last loaded. It is null until a send or a count lookup has read
            // the user info.
            return _smsmessagesendservice.GetTurnUrl(_userName);
        }

        /// <summary>
        /// 获取用户短信条数
        /// </summary>
        public int  GetUserMessageCount(string username)
        {
            // A non-empty argument is queried directly. Otherwise the current user's name is
            // loaded, stored in _userName and queried, and with no user info the count is 0.
            if (!string.IsNullOrEmpty(username))
            {
                return _smsmessagesendservice.GetUserMessageCount(username);
            }
            else
            {
                Sys_UserInfo info = _smsmessagesendservice.GetUserInfo();

                if (info != null)
                {
                    _userName = info.UserName;

                    return _smsmessagesendservice.GetUserMessageCount(_userName);
                } 
            }

            return 0;
        }


        /// <summary>
        ///  自定义签名
        /// </summary>
        public void SetSignatureName()
        {
            // Runs the signature manager, then reloads the signature combo with the template type
            // saved by InitAll so that added or edited signatures appear.
            SMSSignatureManagerPresenter.Start();

            View.InitcmbSignature(GetSignature(_templateType));

        }

        /// <summary>
        /// 检查模板是否再审核期间
        /// </summary>
        public bool CheckTemplateIsAuditing(Sys_SmsTemplate template, out string msg)
        {
            // This and the following template and signature checks pass straight through to the
            // template-selection or signature-manager presenter, each fetched on first call.
            return SmsTemplateSelectedPresenter.CheckTemplateIsAuditing(template,out msg); 
        }

        /// <summary>
        /// 提交模板审核
        /// </summary>
        public Sys_SmsTemplate AuditingTempalte(Sys_SmsTemplate template,out string msg,bool isAll)
        {
            return SmsTemplateSelectedPresenter.AuditingTempalte(template, out msg,isAll);
        }

        /// <summary>
        ///  检查签名是否审核通过
        /// </summary>
        public Sys_SmsSignature CheckSignatureIsAuditing(string signName, out string msg)
        {
            return SmsTemplateSelectedPresenter.CheckSignatureIsAuditing(signName,out msg);
        }

        public bool SaveSignature(string signatureName)
        {
            return this.SMSSignatureManagerPresenter.SaveSignature(signatureName);
        }

        public bool UpdateSignaTure(Sys_SmsSignature sign)
        {
            return this.SMSSignatureManagerPresenter.UpdateSignaTure(sign);
        }

        public Sys_SmsTemplate GetTemplateByMessageAndSignature(string templateMessage, string signaName,int templatetype)
        {
            return SmsTemplateSelectedPresenter.GetTemplateByMessageAndSignature(templateMessage, signaName, templatetype);
        }
    }
}
