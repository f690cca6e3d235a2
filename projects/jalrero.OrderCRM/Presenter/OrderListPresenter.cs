/*
 * Drives the order-list shell. It creates the composite list-and-detail view, and after the view
 * is shown a one-shot timer looks up the bound SMS account, loads its balance into the menu view
 * and opens the home page. Child presenters for SMS client management, send logs, members,
 * templates, mass sending and the home page are created lazily on first use. Those that raise
 * UpdateSmsUserMessageed share one handler, which re-reads the bound account from user config and
 * refreshes the balance. _orderListView is set only when the View property is read, so Start must
 * run before any method that touches it.
 */
using System;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;
using jalrero.OrderCRM.DbEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.OrderCRM.Common;
namespace jalrero.OrderCRM.Presenter
{
    /// <summary>
    /// 订单列表视图展现类
    /// </summary>
    public class OrderListPresenter : IOrderListPresenter
    {
        #region 成员变量

        /// <summary>
        /// 订单列表服务
        /// </summary>
        private readonly IOrderListService _orderListService;
        /// <summary>
        /// 首页视图服务
        /// </summary>
        private ICrmHomePageService _crmHomePageService;

        /// <summary>
        /// 订单列表视图
        /// </summary>
        private OrderListAndDetailView _orderListAndDetailView;
        /// <summary>
        /// 订单列表视图
        /// </summary>
        private OrderListView _orderListView;

        /// <summary>
        /// 短信客户端管理视图
        /// </summary>
        private ISMSCManagePresenter _smscManagepresneter;
        /// <summary>
        /// 短信日志视图
        /// </summary>
        private ISMSSendLogPresenter _smsSendLogpresenter;

        /// <summary>
        /// 会员管理视图
        /// </summary>
        private ISMSMemberManagePresenter _smsMemberManagepresenter;

        /// <summary>
        /// 会员营销模版展示视图
        /// </summary>
        private ISMSMarkKetingTemplateManagePresenter _smsmarkketingtemplatemanagepresenter;

        /// <summary>
        /// 短信模版管理展示视图
        /// </summary>
        private ISMSTemplateManagePresenter _smsTemplateManagePresenter;


        /// <summary>
        /// 起始页面展示视图
        /// </summary>
        private ICrmHomePagePresenter _crmHomePagePresenter;

        /// <summary>
        /// 短信起始页面视图
        /// </summary>
        private ISMSHomePagePresenter _smsHomePagePresenter;


        /// <summary>
        /// 短信群发视图
        /// </summary>
        private ISMSMassPresenter _smsMassPresenter;

        /// <summary>
        /// 是否已领取免费短信
        /// </summary>
        private string _isGet = "false";
        #endregion

        #region 构造方法

        /// <summary>
        /// Both services come from the caller. Child presenters and views are not created here but
        /// through the lazy properties below, so constructing this presenter builds no view.
        /// </summary>
        public OrderListPresenter(IOrderListService orderListService, ICrmHomePageService crmHomePageService)
        {
            _orderListService = orderListService;
            _crmHomePageService = crmHomePageService;
        }
        #endregion

        #region 属性

        /// <summary>
        /// 短信客户端管理视图
        /// </summary>
        private ISMSCManagePresenter smscManagepresenter
        {
            get
            {
                // Created once and cached with no event wired; OnStartSMSC takes the newly bound
                // account directly from this presenter's Start return value.
                if (_smscManagepresneter == null)
                {
                    _smscManagepresneter = ObjectGetter.GetPresenter<ISMSCManagePresenter>();
                }
                return _smscManagepresneter;
            }
        }

        /// <summary>
        /// 短信日志视图
        /// </summary>
        private ISMSSendLogPresenter smsSendLogprensenter
        {
            get
            {
                // The refresh handler is attached only when the instance is created, so it is
                // attached once per cached presenter. The member, marketing-template, template and
                // mass-send properties follow the same pattern and share this handler.
                if (_smsSendLogpresenter == null)
                {
                    _smsSendLogpresenter = ObjectGetter.GetPresenter<ISMSSendLogPresenter>();
                    _smsSendLogpresenter.UpdateSmsUserMessageed += new UpdateSmsUserMessage(_smsSendLogpresenter_UpdateSmsUserMessageed);
                }

                return _smsSendLogpresenter;
            }
        }

        /// <summary>
        /// 会员管理视图
        /// </summary>
        private ISMSMemberManagePresenter smsMemberManagepresenter
        {
            get
            {
                if (_smsMemberManagepresenter == null)
                {

                    _smsMemberManagepresenter = ObjectGetter.GetPresenter<ISMSMemberManagePresenter>();
                    _smsMemberManagepresenter.UpdateSmsUserMessageed += new UpdateSmsUserMessage(_smsSendLogpresenter_UpdateSmsUserMessageed);
                }

                return _smsMemberManagepresenter;
            }
        }

        /// <summary>
        /// 会员营销模版展示视图
        /// </summary>
        private ISMSMarkKetingTemplateManagePresenter smsMarkKetingTemplateManagePresenter
        {
            get
            {
                if (_smsmarkketingtemplatemanagepresenter == null)
                {
                    _smsmarkketingtemplatemanagepresenter = ObjectGetter.GetPresenter<ISMSMarkKetingTemplateManagePresenter>();
                    _smsmarkketingtemplatemanagepresenter.UpdateSmsUserMessageed += new UpdateSmsUserMessage(_smsSendLogpresenter_UpdateSmsUserMessageed);
                }
                return _smsmarkketingtemplatemanagepresenter;
            }
        }

        /// <summary>
        /// 短信模版管理展示视图
        /// </summary>
        private ISMSTemplateManagePresenter smsTemplateManagePresenter
        {
            get
            {
                if (_smsTemplateManagePresenter == null)
                {
                    _smsTemplateManagePresenter = ObjectGetter.GetPresenter<ISMSTemplateManagePresenter>();
                    _smsTemplateManagePresenter.UpdateSmsUserMessageed += new UpdateSmsUserMessage(_smsSendLogpresenter_UpdateSmsUserMessageed);
                }

                return _smsTemplateManagePresenter;
            }
        }

        /// <summary>
        /// 起始页面展示视图
        /// </summary>
        private ICrmHomePagePresenter crmHomePagePresenter
        {
            get
            {
                if (_crmHomePagePresenter == null)
                {
                    _crmHomePagePresenter = ObjectGetter.GetPresenter<ICrmHomePagePresenter>();
                }
                return _crmHomePagePresenter;
            }
        }

        /// <summary>
        /// 短信群发视图
        /// </summary>
        private ISMSMassPresenter SmsMassPresenter
        {
            get
            {
                if (_smsMassPresenter == null)
                {
                    _smsMassPresenter = ObjectGetter.GetPresenter<ISMSMassPresenter>();
                    _smsMassPresenter.UpdateSmsUserMessageed += new UpdateSmsUserMessage(_smsSendLogpresenter_UpdateSmsUserMessageed);
                }
                return _smsMassPresenter;
            }
        }

        /// <summary>
        /// 订单列表视图
        /// </summary>
        private OrderListAndDetailView View
        {
            get
            {
                // The composite view is built once and reused until Dispose clears the field.
                if (_orderListAndDetailView == null)
                {
                    _orderListAndDetailView = new OrderListAndDetailView();
                    _orderListAndDetailView.OrderListPresenter = this;
                }
                // This runs on every read, not just the first: the inner list view is fetched
                // again and pointed back at this presenter, which is what fills _orderListView.
                // Code that uses _orderListView before View has been read sees null.
                _orderListView = _orderListAndDetailView.GetOrderListView();
                _orderListView.OrderListPresenter = this;
                return _orderListAndDetailView;
            }
        }

        /// <summary>
        /// 短信起始页面视图
        /// </summary>
        private ISMSHomePagePresenter SmsHomePagePresenter
        {
            get
            {
                if (_smsHomePagePresenter == null)
                {
                    _smsHomePagePresenter = ObjectGetter.GetPresenter<ISMSHomePagePresenter>();
                }
                return _smsHomePagePresenter;
            }
        }
        #endregion

        #region IPresenterBase 成员
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread; here it defers the account lookup
        /// until after ShowView has returned.
        /// </summary>
        Timer time = new Timer();
        /// <summary>
        ///  订单列表视图展示入口
        /// </summary>
        public void Start()
        {
            // Reading View here creates the composite view and sets _orderListView, so the next
            // line and every later view call depend on this first access.
            View.ShowView();

            _orderListView.OrderListPresenter = this;

            time.Tick += new EventHandler(time_Tick);
            // A 5 ms interval plus Stop on the first tick makes this a single delayed call rather
            // than a repeating one. Each call to Start adds another Tick handler.
            time.Interval = 5;
            time.Start();


        }

        /// <summary>
        /// 延时事件
        /// </summary>
        private void time_Tick(object sender, EventArgs e)
        {
            // Stopped first so the lookup below, which can show a progress bar and dialogs, runs
            // only once.
            time.Stop();

            bool isServiceUse = false;

            // An empty name means there is either no user record or no bound account; both cases
            // lead to the binding prompt.
            string userName = GetSMSUserName();
            if (!string.IsNullOrEmpty(userName))
            {
                string vText = "获取短信余额信息";
                // GetUserMessage runs under a progress bar and its object result becomes this
                // flag. It is false when no message came back and true otherwise, including when
                // the service reports the account as not enabled. Only false falls through to
                // InitView with a null message.
                isServiceUse = DataConvert.ToBoolean(ExcuteUseProgessBar.Excute(vText, GetUserMessage, userName));
                if (!isServiceUse)
                {//绑定成功，但用户不可用
                    _orderListView.InitView(null, userName);
                }
            }
            else
            {
                // Answering Yes opens the SMS client manager with no current account, and the name
                // is re-read afterwards so the home page below gets whatever was bound. Any other
                // answer disables the view buttons.
                if (_orderListView.ShowUserMessage("您还没有绑定手机号，如果不绑手机号定将\r\n会影响功能的使用，是否现在绑定手机号？") == DialogResult.Yes)
                {
                    OnStartSMSC("");
                    userName = GetSMSUserName();
                }
                else
                {
                    _orderListView.SetBtnEnable(false);
                }

            }

            //显示首页
            OnStartHomePageView("首页", userName);


            //延迟显示短信成功提示信息
            if (isServiceUse)
            {
                // Passing true shows the notice only if the user config has not turned it off;
                // this line is reached only when the lookup produced a message.
                ShowSmsMessage(true);
            }
        }

        /// <summary>
        /// 获取短信信息
        /// </summary>
        private object GetUserMessage(params object[] parms)
        {
            // parms[0] is the account name that time_Tick passes through
            // ExcuteUseProgessBar.Excute.
            string userName = DataConvert.ToString(parms[0]);
            if (!string.IsNullOrEmpty(userName))
            {
                SmsUserMessage userMessage = CheckSMSUser(userName);
                if (userMessage != null)
                {
                    // Any status text other than the "not enabled" one counts as usable. Only a
                    // usable account updates _isGet and fills the view with its balance.
                    if (userMessage.ServiceStatus != "用户服务未启用")
                    {//可用
                        _isGet = userMessage.IsGet;
                        _orderListView.InitView(userMessage, userName);
                    }
                    else  //绑定成功，但用户不可用
                    {
                        _orderListView.SetServiceState(false, userName);
                    }
                }
                else
                {//获取短信信息失败
                    return false;
                }
            }
            else
            {//没有绑定
                return false;
            }
            // Returns true for both a usable and a disabled account, so the caller's fallback
            // InitView(null, ...) runs only when the lookup failed.
            return true;
        }

        /// <summary>
        /// 刷新短信信息
        /// </summary>
        public void RefreshUserMessage(string userName)
        {
            // Refreshes the balance for an account name; when the lookup returns null, nothing on
            // the view changes. The child presenters' update event reaches this overload with the
            // account saved in user config.
            SmsUserMessage userMessage = CheckSMSUser(userName);
            if (userMessage != null)
            {//绑定成功，且用户可用
                if (userMessage.ServiceStatus != "用户服务未启用")
                {//可用
                    _isGet = userMessage.IsGet;
                    _orderListView.InitView(userMessage, userName);
                }
                else  //绑定成功，但用户不可用
                {
                    _orderListView.ShowMessage("服务已中止,当前绑定的手机号不可用，请联系云易客服!");
                    _orderListView.SetServiceState(false, userName);
                }
            }

        }

        /// <summary>
        /// 刷新短信信息
        /// </summary>
        public void RefreshUserMessage(SmsUserMessage smsUser)
        {

            // Same handling as the name-based overload, but for a message already fetched, using
            // its Account as the name. GetFreeToReceive uses this to show the result it received
            // without a second lookup.
            if (smsUser != null)
            {//绑定成功，且用户可用
                if (smsUser.ServiceStatus != "用户服务未启用")
                {//可用
                    _isGet = smsUser.IsGet;
                    _orderListView.InitView(smsUser, smsUser.Account);
                }
                else  //绑定成功，但用户不可用
                {
                    _orderListView.ShowMessage("服务已中止,当前绑定的手机号不可用，请联系云易客服!");
                    _orderListView.SetServiceState(false, smsUser.Account);
                }
            }

        }

        /// <summary>
        /// 获取已绑定的短信账号
        /// </summary>
        private string GetSMSUserName()
        {
            // The account comes from the stored user info. Returns an empty string rather than
            // null when there is none, which callers test with IsNullOrEmpty.
            Sys_UserInfo userInfo = _orderListService.GetUserInfo();
            if (userInfo != null)
            {
                return userInfo.UserName;
            }
            return "";
        }

        /// <summary>
        /// 检查用户是否可以使用
        /// </summary>
        private SmsUserMessage CheckSMSUser(string userName)
        {
            string error = string.Empty;
            SmsUserMessage userMessage = _orderListService.GetSMSUser(userName, out error);
            // Any null result yields null, whatever the error text; the buy-record check below
            // runs only for a non-null message.
            if (userMessage == null && error == "发送信息的手机号不存在")
            {
                return null;
            }
            if (userMessage == null)
            {
                return null;
            }

            // When the service's buy-record check for this account with the argument 5 returns
            // true, the remaining count, converted to int, is handed to SendUserMessageHelper
            // before the message is returned.
            if (_orderListService.CheckSmsBuyReCord(userName, 5))
            {
                SendUserMessageHelper.SendUserMessageCount(DataConvert.ToInt(userMessage.LeftCount), userName);
            }


            return userMessage;
        }

        /// <summary>
        /// 切换短信账号
        /// </summary>
        public string OnBatchTurnSMSC(string userName)
        {
            return _orderListService.OnBatchTurnSMSC(userName);
        }

        /// <summary>
        /// 启动短信客户端管理
        /// </summary>
        /// <param name="userName">更新显示的绑定账号</param>
        public void OnStartSMSC(string userName)
        {
            // The manager's Start returns the account bound when it closes. An empty result means
            // nothing was bound, and the buttons are then disabled.
            string newUserName = smscManagepresenter.Start(userName);

            if (!string.IsNullOrEmpty(newUserName))
            {
                // Saved under the same APPConfig/SMSC/SMSCUSER key that the update-event handler
                // reads back.
                ToolServer.ConfigData.SetUserConfig("APPConfig", "SMSC", "SMSCUSER", newUserName);
                _orderListView.SetBtnEnable(true);

                //订单菜单栏是否绑定账户是空 或新绑定的账户与已绑定的账户不同
                if (string.IsNullOrEmpty(userName) || newUserName != userName)
                {
                    // Reloaded only when no account was shown before or the account changed.
                    // InitView is called even when this lookup returns null, so the view can show
                    // the new account without balance details.
                    SmsUserMessage userMessage = CheckSMSUser(newUserName);
                    if (userMessage != null)
                    {
                        _isGet = userMessage.IsGet;
                    }
                    _orderListView.InitView(userMessage, newUserName);
                }
                //显示首页
                OnStartHomePageView("首页", newUserName);
                // Unlike the startup path, the notice is requested after every successful binding,
                // whatever the lookup returned.
                ShowSmsMessage(true);
            }
            else
            {

                _orderListView.SetBtnEnable(false);
            }

        }

        /// <summary>
        /// 启动短信日志查看
        /// </summary>
        public void OnStartSendLog(string userName, string functionName, string functionDescribe)
        {

            // Each child presenter's Start returns a control, which LoadView places under the
            // given function name and description. These launch methods differ only in which
            // lazily created presenter supplies the control.
            UserControl userControl = smsSendLogprensenter.Start(userName);
            _orderListView.LoadView(userControl, functionName, functionDescribe);

        }

        /// <summary>
        /// 启动会员管理
        /// </summary>
        public void OnStartMemberManage(string userName, string functionName, string functionDescribe)
        {
            UserControl userControl = smsMemberManagepresenter.Start(userName);
            _orderListView.LoadView(userControl, functionName, functionDescribe);
        }

        /// <summary>
        /// 会员营销短信发送
        /// </summary>
        public void OnStartMobileSend(string userName, string functionName, string functionDescribe)
        {
            UserControl userControl = smsMarkKetingTemplateManagePresenter.Start(userName);
            _orderListView.LoadView(userControl, functionName, functionDescribe);
        }



        /// <summary>
        /// 启动模版管理视图
        /// </summary>
        public void OnStartTemplateView(string functionName, string functionDescribe)
        {
            UserControl userControl = smsTemplateManagePresenter.Start();
            _orderListView.LoadView(userControl, functionName, functionDescribe);
        }

        /// <summary>
        /// 按模版类型启动模版管理
        /// </summary>
        /// <param name="templateType">模版类型</param>
        public void OnStartTemplateViewByTemplateType(int templateType)
        {
            // Uses a fixed function name for the order-notification entry and shows no
            // description.
            UserControl userControl = smsTemplateManagePresenter.Start(templateType);
            _orderListView.LoadView(userControl, "订单通知", "");
        }


        /// <summary>
        /// 启动首页查看
        /// </summary>
        public void OnStartHomePageView(string functionName, string userName)
        {

            UserControl userControl = SmsHomePagePresenter.Start(userName, this);
            // _isGet is compared case-insensitively to "true". With the initial "false" or any
            // other value the claim button is left as it is, since nothing here re-enables it.
            if (_isGet.ToLower() == "true")
            {//如果已领取就禁用领取短信的按钮
                _orderListView.SetBtnDoleSms(false);
            }
            _orderListView.LoadView(userControl, functionName, "");
        }

        /// <summary>
        /// 启动短信群发
        /// </summary>
        public void OnStartMassSendView(string functionName, string userName)
        {
            UserControl userControl = SmsMassPresenter.Start(userName, this);
            _orderListView.LoadView(userControl, functionName, "");
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Detaches the composite view from its parent before disposing it, and clears the
            // field so a later read of View builds a fresh one. Child presenters are not disposed
            // here.
            if (_orderListAndDetailView != null)
            {
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }
        }
        #endregion

        #region 公有方法

        /// <summary>
        /// 短信提示
        /// </summary>
        /// <param name="first">true首次不再提示不受配置文件约束，false由配置文件确定是否不再提示</param>
        public void ShowSmsMessage(bool first)
        {
            // The stored "do not show" flag. With first set, the notice appears only when that
            // flag is false; otherwise it always appears. The flag is passed to the notice view
            // either way.
            bool isShow = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SMSCShow", "Notshow", ""));
            if (first)
            {
                if (!isShow)
                {
                    SMSMessageShowView vSMSMessageShowView = new SMSMessageShowView();
                    vSMSMessageShowView.InitView(isShow);
                }
            }
            else
            {
                SMSMessageShowView vSMSMessageShowView = new SMSMessageShowView();
                vSMSMessageShowView.InitView(isShow);
            }
        }
        #endregion

        #region 事件

        /// <summary>
        /// 刷新短信余额信息
        /// </summary>
        private void _smsSendLogpresenter_UpdateSmsUserMessageed()
        {
            // Reads the account saved by OnStartSMSC, so refreshes follow the most recently bound
            // account rather than the stored user info used at startup.
            string userName = ToolServer.ConfigData.GetUserConfig("APPConfig", "SMSC", "SMSCUSER", "");
            RefreshUserMessage(userName);
        }
        #endregion

        /// <summary>
        ///首页 获取免费短信
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="count">几条短信</param>
        public void GetFreeToReceive(string userName, int count)
        {
            // The home-page service claims the free messages and returns the account message
            // afterwards; null means the claim failed.
            SmsUserMessage userMessage = _crmHomePageService.GetFreeToReceive(userName, count);

            if (userMessage == null)
            {
                _orderListView.ShowMessage("获取免费短信失败!");
                return;
            }
            else
            {
                // An IsGet equal to the "already claimed" text ends with a notice and no refresh.
                // Any other value counts as success, after which the buttons are enabled and the
                // view is refreshed from the returned message.
                if (userMessage.IsGet == "已领取")
                {
                    _orderListView.ShowMessage("您已领取过免费短信了!");
                    return;
                }
            }
            _orderListView.ShowMessage("获取免费短信成功!");
            _orderListView.SetBtnEnable();
            RefreshUserMessage(userMessage);
        }
    }
}
