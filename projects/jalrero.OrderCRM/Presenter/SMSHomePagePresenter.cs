/*
 * Presenter for the SMS mass-send home page. Start disposes any earlier view, records the user and
 * the order-list presenter, and returns a freshly initialised SMSHomePageView. The view then asks
 * it for send-log counts, scoped to the stored user name, and for whether a template type has a
 * working default template. Requests to open the template or mass-send screens are forwarded to
 * the order-list presenter. Those calls rely on Start having run, since both the user name and the
 * order-list presenter are only set there.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.WinForm;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.View;
using jalrero.OrderCRM.IService;
using System.Windows.Forms;
namespace jalrero.OrderCRM.Presenter
{
    /// <summary>
    /// 短信群发首页Presenter
    /// </summary>
    public class SMSHomePagePresenter : ISMSHomePagePresenter
    {
        /// <summary>
        /// 系统登录用户
        /// </summary>
        private string _userName;
        /// <summary>
        /// 短信群发首页
        /// </summary>
        private SMSHomePageView _view;
        
        /// <summary>
        /// 短信发送日志查询服务
        /// </summary>
        ISMSSendLogService _smsSendLogService;
        /// <summary>
        /// 短信模板设置服务
        /// </summary>
        private ISMSTemplateChildManageService _smstemplatechildmanageservice;
        /// <summary>
        /// 工单处理
        /// </summary>
        IOrderListPresenter _orderListPresenter;

        /// <summary>
        /// 通过依赖注入构造短信首页Presenter
        /// </summary>
        /// <param name="smsSendLogService"></param>
        public SMSHomePagePresenter(ISMSSendLogService smsSendLogService,ISMSTemplateChildManageService smstemplatechildmanageservice)
        {
            _smsSendLogService = smsSendLogService;
            _smstemplatechildmanageservice = smstemplatechildmanageservice;
        }
        /// <summary>
        /// 指定短信群发首页视图
        /// </summary>
        public SMSHomePageView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new SMSHomePageView();
                    _view.Presenter = this;
                }

                return _view;
            }
        }

        #region ISMSHomePagePresenter 成员

        /// <summary>
        /// 显示WUI界面UserControl
        /// </summary>
        /// <param name="userName">用户</param>
        /// <param name="orderListPresenter">工单处理Presenter</param>
        /// <returns></returns>
        public UserControl Start(string userName,IOrderListPresenter orderListPresenter)
        {
            // Stops the old view's thread and releases the view before the View access below
            // builds a new one.
            Dispose();
            _orderListPresenter = orderListPresenter;
            _userName = userName;
            View.InitView();
            return View;
            
        }

        /// <summary>
        /// 获取分站发送日志数量
        /// </summary>
        /// <param name="templateType"></param>
        /// <returns></returns>
        public int GetSendLogTotoalCount(string templateType,string sendTime)
        {
            // The user name stored by Start is added to every count query, so counts are per user;
            // before Start it is null.
            return _smsSendLogService.GetSmsSendLogTotalCount(_userName,templateType,sendTime);
        }

        /// <summary>
        /// 检查模板是否存在并可用
        /// </summary>
        /// <param name="temlateType">模板类型</param>
        /// <returns></returns>
        public bool GetIsFunctionWork(int temlateType)
        {
            // Only the flag from the service is returned; the template id list it fills is dropped
            // here.
            bool isFunctionWork = false;
            IList<int> templateIds = new List<int>();
            _smstemplatechildmanageservice.GetSysDefaultTempalte(temlateType, out isFunctionWork, out templateIds);
            return isFunctionWork;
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
                // The thread is closed while the view and its Presenter link are still intact;
                // only then is the link cleared and the view released.
                _view.CloseTread();
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }
        #endregion
        #region ISMSHomePagePresenter 成员

        /// <summary>
        /// 添加模板
        /// </summary>
        public void OnStartView(int templateType)
        {
            // Forwards the template type unchanged; the order-list presenter set by Start decides
            // which screen opens.
            _orderListPresenter.OnStartTemplateViewByTemplateType(templateType);
  
        }

        /// <summary>
        /// 会员群发
        /// </summary>
        public void OnStartMemberView()
        {
            // Opens the mass-send screen for the user recorded by Start, with a fixed title text.
            _orderListPresenter.OnStartMassSendView("短信群发",_userName);
        }

        #endregion

    }
}
