/*
 * Presenter for the CRM home page. It lazily builds a CrmHomePageView, fills it with the user's
 * send-log count from the home-page service, and hands the view back to the caller as a
 * UserControl. Navigation requests raised by the view are passed straight to the order-list
 * presenter given to Start. Start must therefore run before any of those handlers or
 * GetFreeToReceive. Each Start first tears down the previous view, so every start yields a new
 * view instance.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.WinForm;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.View;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.DbEntity;
using System.Windows.Forms;

namespace jalrero.OrderCRM.Presenter
{
    /// <summary>
    /// 首页控制类
    /// </summary>
    public class CrmHomePagePresenter : ICrmHomePagePresenter
    {
        /// <summary>
        /// 首页视图
        /// </summary>
        private CrmHomePageView _view;
        /// <summary>
        /// 首页业务逻辑服务类
        /// </summary>
        ICrmHomePageService _crmHomePageService;
        /// <summary>
        /// Set by Start and used by every navigation handler and by GetFreeToReceive; it is null
        /// until Start runs.
        /// </summary>
        IOrderListPresenter _orderListPresenter;
        /// <summary>
        /// 通过依赖注入来构造首页界面控制类
        /// </summary>
        /// <param name="crmHomePageService"></param>
        public CrmHomePagePresenter(ICrmHomePageService crmHomePageService)
        {
            _crmHomePageService = crmHomePageService;
        }

        /// <summary>
        /// 指定首页界面视图句柄
        /// </summary>
        private CrmHomePageView View
        {
            get
            {
                // Created on first access and again after Dispose has cleared the field; the
                // back-reference lets the view call into this presenter.
                if (_view == null)
                {
                    _view = new CrmHomePageView();
                    _view.Presenter = this;
                }

                return _view;
            }
        }

        #region ICrmHomePagePresenter 成员

        /// <summary>
        /// 启动首页方法
        /// </summary>
        /// <returns></returns>
        public UserControl Start(string userName,IOrderListPresenter orderListPresenter,string isGet)
        {
            // Drops the previous view, so the View access below builds a fresh one instead of
            // re-initialising an old one.
            Dispose();//释放上次绑定
            View.InitView(_crmHomePageService.GetSendLogCount(userName), userName, isGet);
            _orderListPresenter = orderListPresenter;
            return View;
        }

        /// <summary>
        /// 显示WUI界面UserControl
        /// </summary>
        /// <param name="userName">用户</param>
        /// <param name="functionName">功能名称Code码</param>
        /// <param name="functionDescribe">功能解析</param>
        public void OnStartSendLog(string userName, string functionName, string functionDescribe)
        {
            _orderListPresenter.OnStartSendLog(userName, functionName, functionDescribe);
        }

        public void OnStartMemberManageView(string userName, string functionName, string functionDescribe)
        {
            _orderListPresenter.OnStartMemberManage(userName, functionName, functionDescribe);
        }

        public void OnStartMobileSenView(string userName, string functionName, string functionDescribe)
        {
            _orderListPresenter.OnStartMobileSend(userName, functionName, functionDescribe);
        }

        public void OnStartTemplateView(string functionName, string functionDescribe)
        {
            _orderListPresenter.OnStartTemplateView(functionName, functionDescribe);
        }

        #endregion

        #region IPresenterBase 成员

        /// <summary>
        /// 资源回收
        /// </summary>
        public void Dispose()
        {
            if (_view != null)
            {
                // Cleared before disposing so the old view keeps no link back to this presenter.
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }
        #endregion

        public void GetFreeToReceive(string userName,int count)
        {
            SmsUserMessage usermessage = _crmHomePageService.GetFreeToReceive(userName,count);
            // A null reply from the service counts as failure. Only a non-null message whose
            // status is not the already-claimed text counts as success. Success disables the
            // button and pushes the updated user data to the order-list presenter.
            if (usermessage == null)
            {
                View.ShowMessage("获取免费短信失败!");
                return;
            }
            if (usermessage.IsGet == "已领取")
            {
                View.ShowMessage("您已领取过免费短信了!");
                return;
            }
            View.ShowMessage("获取免费短信成功!");
            View.SetBtnEnable();
            _orderListPresenter.RefreshUserMessage(usermessage);
        }
    }
}
