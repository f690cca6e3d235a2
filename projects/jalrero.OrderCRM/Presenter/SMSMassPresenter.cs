/*
 * Runs the bulk SMS screen. Start disposes any earlier view, then fills a fresh one with member
 * grades, blacklist options, shops, groups, send-state windows, signatures, template tags and the
 * default template for the mass type, and returns it as an embeddable control. Most other members
 * relay calls to the three injected services or to template-selection, signature-manager and
 * message-send presenters, which are fetched from ObjectGetter on first use and then cached. The
 * message-send presenter's update event is re-raised as UpdateSmsUserMessageed. Start must run
 * before members that rely on _userName or _orderListPresenter.
 */
using Jalrero.OrderCommon.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Windows.Forms;
using System.Collections.Generic;
namespace jalrero.OrderCRM.Presenter
{
    public class SMSMassPresenter : ISMSMassPresenter, IPresenterBase
    {
        #region Private
        //短信发送的Service
        private ISMSMessageSendService _smsMessageSendService;
        //会员管理Service
        private ISMSMemberManageService _smsMemberManageService;
        //模板创建Service
        private ISMSTemplateCreatedService _smsTemplateCreateService;
        //选择短信模板Presenter
        private ISMSTemplateSelectedPresenter _smsTemplateSelectedPresenter;
        //签名管理
        private ISMSSignatureManagerPresenter _smsSignatureManagerPresenter;
        //短信发送Presenter
        private ISMSMessageSendPresenter _smsMessageSendPresenter;
        //订单列表Presenter
        private IOrderListPresenter _orderListPresenter;
        //主界面
        private SMSMassView _view;
        //当前登录用户名
        private string _userName;
        /// <summary>
        /// Set by Start to the mass type and reused by SetSignatureName when reloading signatures,
        /// so both use the same type.
        /// </summary>
        private int _templateType;
        #endregion

        public SMSMassPresenter(ISMSMessageSendService smsMessageSendService, ISMSMemberManageService smsMemberManageService, ISMSTemplateCreatedService smsTemplateCreatService)
        {
            _smsMessageSendService = smsMessageSendService;
            _smsMemberManageService = smsMemberManageService;
            _smsTemplateCreateService = smsTemplateCreatService;
           
        }
        #region ISMSMassPresenter 成员

        #region 属性
        public SMSMassView View
        {
            get
            {
                // Created lazily and linked back to this presenter; Dispose nulls it so the next
                // access builds a new view.
                if (_view == null)
                {
                    _view = new SMSMassView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }
        //签名设置
        public ISMSSignatureManagerPresenter SmsSignatureManagerPresenter
        {
            get
            {
                if (_smsSignatureManagerPresenter == null)
                {
                    // Resolved from ObjectGetter on first access and cached for this presenter's
                    // lifetime.
                    _smsSignatureManagerPresenter = ObjectGetter.GetPresenter<ISMSSignatureManagerPresenter>();
                }
                return _smsSignatureManagerPresenter;
            }
        }
        //短信模板
        public ISMSTemplateSelectedPresenter SmsTemplateSelectedPresenter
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

        //短信发送
        public ISMSMessageSendPresenter SmsMessageSendPresenter
        {
            get
            {
                if (_smsMessageSendPresenter == null)
                {
                    _smsMessageSendPresenter = ObjectGetter.GetPresenter<ISMSMessageSendPresenter>();
                    // The handler is attached only when the presenter is first resolved, so it is
                    // subscribed once per SMSMassPresenter instance.
                    _smsMessageSendPresenter.UpdateSmsUserMessageed += new UpdateSmsUserMessage(_smsmessagesendpresenter_UpdateSmsUserMessageed);
                }
                return _smsMessageSendPresenter;
            }
        }
        #endregion

        #region 更新用户短信数量委托
        public event UpdateSmsUserMessage UpdateSmsUserMessageed;
        #endregion


        public System.Windows.Forms.UserControl Start(string userName, IOrderListPresenter orderListPresenter)
        {
            // Dropping any view from an earlier Start means the View accesses below build a new
            // view, so every combo is filled once, not appended to an old view.
            Dispose();
            _userName = userName;
            _orderListPresenter = orderListPresenter;
            View.InitcmbMemberGrade(GetmemberGrade());
            View.Initcmbisblacklist(GetBlackList());
            View.InitcmbShop(GetAllSysShopNameAndImg());
            View.InitcmbGroupName(GetGroupList());
            View.InitcmbSendState(GetSendState());
            // Must be set before the signature, tag and default-template lookups, since all three
            // take this type.
            _templateType = (int)TemplateType.Mass;
            View.InitcmbSignature(GetSignature(_templateType));
            View.InittagLblPanal(GetTemplateTagsList(_templateType));
            View.InitTemplate(_smsMessageSendService.GetDefaultTempalte(_templateType));
            return View;
        }
        //获取会员信息集合
        public IList<Sys_MemberInfo> GetMemberInfoList(int type, int isblack, int grade, string memberName, string mobile, string groupName, System.DateTime sendTime)
        {
            // Runs the query under ExcuteUseProgessBar with a caption, passing the seven filters
            // as an object array to the private overload; the object result is cast with as, so a
            // result of another type becomes null.
            return ExcuteUseProgessBar.Excute("查询会员信息", new ExcuteDelegate(GetMemberInfoList), type, isblack, grade, memberName, mobile, groupName, sendTime) as IList<Sys_MemberInfo>;
        }
        //获取会员信息集合
        private object GetMemberInfoList(params object[] parms)
        {
            // Reads the array by position, so this order must match the public overload's argument
            // order: type, isblack, grade, memberName, mobile, groupName, sendTime.
            return _smsMemberManageService.GetMemberInfoList(DataConvert.ToInt(parms[0]), DataConvert.ToInt(parms[1]), DataConvert.ToInt(parms[2]), DataConvert.ToString(parms[3]), DataConvert.ToString(parms[4]), DataConvert.ToString(parms[5]), DataConvert.ToDateTime(parms[6]));
        }

        //获取黑名单状态
        private IList<Bean> GetBlackList()
        {
            // The first option carries value 0 and the second value 1; these strings are what the
            // view reads back as the selected code.
            IList<Bean> list = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "是";
            bean.Value = "0";
            list.Add(bean);

            bean = new Bean();
            bean.Name = "否";
            bean.Value = "1";
            list.Add(bean);

            return list;
        }

        //获取发送状态
        private IList<Bean> GetSendState()
        {
            // Values 1, 2, 5 and 7 equal the day counts in their labels, while 8 and 9 are codes
            // for the no-filter and custom choices.
            IList<Bean> list = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "1天内";
            bean.Value = "1";
            list.Add(bean);

            bean = new Bean();
            bean.Name = "2天内";
            bean.Value = "2";
            list.Add(bean);

            bean = new Bean();
            bean.Name = "5天内";
            bean.Value = "5";
            list.Add(bean);

            bean = new Bean();
            bean.Name = "7天内";
            bean.Value = "7";
            list.Add(bean);

            bean = new Bean();
            bean.Name = "不过滤";
            bean.Value = "8";
            list.Add(bean);

            bean = new Bean();
            bean.Name = "自定义";
            bean.Value = "9";
            list.Add(bean);

            return list;
        }

        //获取会员等级
        private IList<Bean> GetmemberGrade()
        {
            //显示有数据的会员等级
            IList<Bean> beanList = new List<Bean>();

            IList<Sys_MemberGrade> list = _smsMemberManageService.GetmemberGradeList();
            Bean bean = new Bean();
            // Both branches start with an "all" entry of value 0. With grades from the service,
            // one entry per grade follows, valued by GradeCode. With null or none, five fixed
            // grades valued 1 to 5 follow instead.
            if (list != null && list.Count > 0)
            {
                bean.Name = "全部";
                bean.Value = "0";
                beanList.Add(bean);
                foreach (Sys_MemberGrade member in list)
                {
                    bean = new Bean();
                    bean.Name = member.GradeName;
                    bean.Value = member.GradeCode.ToString();
                    beanList.Add(bean);

                }
            }
            else
            {
                bean.Name = "全部";
                bean.Value = "0";
                beanList.Add(bean);
                Bean bean1 = new Bean();
                bean1.Name = "店铺客户";
                bean1.Value = "1";
                beanList.Add(bean1);

                Bean bean2 = new Bean();
                bean2.Name = "普通会员";
                bean2.Value = "2";
                beanList.Add(bean2);

                Bean bean3 = new Bean();
                bean3.Name = "高级会员";
                bean3.Value = "3";
                beanList.Add(bean3);

                Bean bean4 = new Bean();
                bean4.Name = "VIP会员";
                bean4.Value = "4";
                beanList.Add(bean4);

                Bean bean5 = new Bean();
                bean5.Name = "至尊会员";
                bean5.Value = "5";
                beanList.Add(bean5);
            }
            return beanList;
        }

        //获取商铺信息
        private IList<BeanWithImg> GetAllSysShopNameAndImg()
        {
            IList<BeanWithImg> beanList = new List<BeanWithImg>();
            // The new list is replaced by the ShopData list, and the two extra entries are
            // inserted into it, so it must accept Insert. The result is "all" at index 0 with
            // value -1, then "import" at index 1 with value 0, then the shops.
            beanList = ShopData.GetShopBeanImgs();

            BeanWithImg bean = new BeanWithImg();
            bean.Name = "全部";
            bean.Value = "-1";
            bean.Img = null;

            beanList.Insert(0, bean);

            bean = new BeanWithImg();
            bean.Name = "导入";
            bean.Value = "0";
            bean.Img = null;
            beanList.Insert(1, bean);

            return beanList;
        }

        //获取会员分组
        private IList<Bean> GetGroupList()
        {
            IList<Bean> _beanList = new List<Bean>();

            //会员分组
            IList<Sys_MemberGruop> list = _smsMemberManageService.GetAllGroupList();

            // The blank first entry with value 0 is always present, so the group combo has a
            // no-group choice even when the service returns no groups.
            Bean bean = new Bean();
            bean.Name = "";
            bean.Value = "0";
            _beanList.Add(bean);
            if (list != null && list.Count > 0)
            {
                foreach (var v in list)
                {
                    bean = new Bean();
                    bean.Name = v.GroupName;
                    bean.Value = v.Id.ToString();
                    _beanList.Add(bean);
                }
            }

            return _beanList;
        }

        //释放资源
        private void Dispose()
        {
            // The null check lets Start call this before any view exists; unhooking Presenter
            // before disposing stops the old view from referring back here.
            if (_view != null)
            {
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }

        //设置签名方法
        public void SetSignatureName()
        {
            // The combo is reloaded after the signature manager's Start returns, so signatures
            // changed there appear; it uses the type set by Start.
            SmsSignatureManagerPresenter.Start();
            View.InitcmbSignature(GetSignature(_templateType));
        }

        //签名设置
        public IList<Bean> GetSignature(int templateType)
        {
            IList<Bean> list = new List<Bean>();
            IList<Sys_SmsSignature> signList = _smsTemplateCreateService.GetALLSignature();

            // A null or empty result from the service is replaced by two fixed sample entries
            // valued 1 and 2.
            if (signList != null && signList.Count > 0)
            {
                foreach (var v in signList)
                {
                    var bean = new Bean();
                    bean.Name = v.SignatureName;
                    bean.Value = v.Id.ToString();
                    list.Add(bean);
                }
            }
            else
            {
                list.Add(new Bean() { Name = "示例网", Value = "1" });
                list.Add(new Bean() { Name = "样例商家", Value = "2" });
            }

            return list;
        }
        //获取模板关键标签
        private IList<string> GetTemplateTagsList(int templatetype)
        {
            return _smsTemplateCreateService.GetTemplateTagsList(templatetype);
        }
        //显示选择模板界面
        public Sys_SmsTemplate OnStartTemplateSelectedView(int templateType)
        {
            Sys_SmsTemplate template = null;
            // Returns null unless the selection dialog ends with OK; only then is the chosen
            // template read from the same cached presenter.
            DialogResult dr = SmsTemplateSelectedPresenter.Start(templateType);

            if (dr == DialogResult.OK)
            {
                template = SmsTemplateSelectedPresenter.GetTemplateMessage();
            }

            return template;
        }
        //显示短链生成界面
        public string AddShortLink()
        {
            // Returns the entered URL only on OK and an empty string for any other result, so
            // callers test for empty rather than null.
            AddLinkView frm = new AddLinkView();
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                return frm.Url;
            }
            return "";
        }

        //获取转入网址
        public string GetTurnUrl()
        {
            return _smsMessageSendService.GetTurnUrl(_userName);
        }

        //发送短信
        public bool OnSendMessage(IList<Sys_MemberInfo> mobileList, Sys_SmsTemplate template, out string erroMessage)
        {
            return SmsMessageSendPresenter.OnSendMessage(mobileList, template, out erroMessage);
        }

        //添加模板
        public void InsertOrUpdate(Sys_SmsTemplate template, bool isEditor)
        {
            // New templates go to the template-create service with isEditor false; edits go to the
            // template-selection presenter instead.
            if (!isEditor)
            {
                _smsTemplateCreateService.InsertTempalte(template, isEditor);
            }
            else
            {
                // This goes through the lazy property, so the presenter is created on first use.
                SmsTemplateSelectedPresenter.UpdateTempl(template);
            }
        }

        //更新会员信息
        public void UpdateMemberInfo(IList<Sys_MemberInfo> infoList)
        {
            _smsMessageSendService.UpdateMemberInfo(infoList);
        }

        //获取用户的短信条数
        public int GetUserMessageCount(string username)
        {
            // A null or empty name falls back to the user stored by Start; for example,
            // GetUserMessageCount("") returns the logged-in user's count.
            if (string.IsNullOrEmpty(username))
            {
                return _smsMessageSendService.GetUserMessageCount(_userName);
            }
            else
            {
                return _smsMessageSendService.GetUserMessageCount(username);
            }
        }

        //检查签名
        public bool CheckSigbature(string signaName)
        {
            return _smsTemplateCreateService.CheckSigbature(signaName);
        }

        //添加签名
        public void InsertSignature(Sys_SmsSignature signa)
        {
            _smsTemplateCreateService.InsertSignature(signa);
        }

        private void _smsmessagesendpresenter_UpdateSmsUserMessageed()
        {
            // Re-raises the message-send presenter's event to this class's subscribers; the null
            // check skips the call when nobody has subscribed.
            if (UpdateSmsUserMessageed != null)
            {
                UpdateSmsUserMessageed();
            }
        }

        //显示会员管理界面
        public void OnStartMemberManage()
        {
            // Uses the order list presenter passed to Start, which is null until Start has run.
            _orderListPresenter.OnStartMemberManage(_userName, "会员管理", "");
        }

        //检查模板是否审核
        public bool CheckTemplateIsAuditing(Sys_SmsTemplate template, out string msg)
        {
            // The audit and lookup calls here all go through the template-selection presenter,
            // which is created on the first such call.
            return SmsTemplateSelectedPresenter.CheckTemplateIsAuditing(template, out msg);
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
            // Signature saves and updates go through the cached signature-manager presenter, which
            // is the same one SetSignatureName opens.
            return SmsSignatureManagerPresenter.SaveSignature(signatureName);
        }
        //修改签名内容到服务器
        public bool UpdateSignaTure(Sys_SmsSignature sign)
        {
            return SmsSignatureManagerPresenter.UpdateSignaTure(sign);
        }

        public Sys_SmsTemplate GetTemplateByMessageAndSignature(string templateMessage, string signaName, int templatetype)
        {
            return SmsTemplateSelectedPresenter.GetTemplateByMessageAndSignature(templateMessage, signaName, templatetype);
        }
        #endregion
        
    }
}
