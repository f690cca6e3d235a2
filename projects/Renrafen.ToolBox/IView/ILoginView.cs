/*
 * Declares the login view contract. The presenter and a LoginViewEntity are set on the view.
 * ShowViewUseDialog reports the outcome through its bool. InitialView prepares the view, and
 * LoginSuc and LoginFail tell it how a login attempt ended.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;


namespace Renrafen.ToolBox.IView
{
    interface ILoginView : IViewBase
    {
        /// <summary>
        /// 登录验证的Presenter
        /// </summary>
        ILoginPresenter Presenter
        {
            get;
            set;
        }
        LoginViewEntity ViewEntity
        {
            get;
            set;
        }
        /// <summary>
        /// 先显示对话框！成功则赋值到viewEntity中再返回True。
        /// 失败则return false
        /// </summary>
        bool ShowViewUseDialog();
        void InitialView();
        void LoginSuc();
        void LoginFail();
    }
}
