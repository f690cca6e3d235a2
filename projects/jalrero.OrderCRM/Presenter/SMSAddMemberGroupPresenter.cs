/*
 * Presenter for the dialog that adds a member group. Start lazily creates the
 * SMSAddMemberGroupView, initialises it and shows it modally. While the dialog is open, the view
 * calls back through CheckGroupNameRepeat and AddMemberGroup, which pass straight to the injected
 * service. Dispose unlinks and releases the view so the next Start builds a new one.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.WinForm;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.View;
using jalrero.OrderCRM.IService;
using System.Windows.Forms;
using jalrero.OrderCRM.DbEntity;
namespace jalrero.OrderCRM.Presenter
{
    public class SMSAddMemberGroupPresenter : ISMSAddMemberGroupPresenter
    {

        /// <summary>
        ///  会员分组视图
        /// </summary>
        private SMSAddMemberGroupView _smsaddmembergrouoview;

        /// <summary>
        /// 会员分组业务逻辑服务类
        /// </summary>
        ISMSAddMemberGroupService _smsaddmembergroupservice;

        /// <summary>
        /// 通过依赖注入构造会员分组视图
        /// </summary>
        /// <param name="smsaddmembergroupservice"></param>
        public SMSAddMemberGroupPresenter(ISMSAddMemberGroupService smsaddmembergroupservice)
        {
            _smsaddmembergroupservice = smsaddmembergroupservice;
        }
        /// <summary>
        /// 指定视图句柄
        /// </summary>
        private SMSAddMemberGroupView View
        {
            get
            {
                // Lazily created; the Presenter back-reference is how the dialog reaches the name
                // check and the add call.
                if (_smsaddmembergrouoview == null)
                {
                    _smsaddmembergrouoview = new SMSAddMemberGroupView();
                    _smsaddmembergrouoview.Presenter = this;
                }
                return _smsaddmembergrouoview;
            }
        }
        #region ISMSAddMemberGroupPresenter 成员
        /// <summary>
        /// 启动会员分组
        /// </summary>
        public void Start()
        {
            View.InitView();
            // Blocks until the dialog closes. The view is not disposed here, so the caller must
            // call Dispose to release it; otherwise the next Start reuses the same view.
            View.ShowDialog();
        }
        /// <summary>
        /// 检查分组名称是否存在
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public bool CheckGroupNameRepeat(string groupName)
        {
            return _smsaddmembergroupservice.CheckGroupNameRepeat(groupName);
        }

        /// <summary>
        /// 添加会员分组
        /// </summary>
        /// <param name="membergroup"></param>
        public void AddMemberGroup(Sys_MemberGruop membergroup)
        {
            _smsaddmembergroupservice.AddMemberGroup(membergroup);
        }
        #endregion

        #region IPresenterBase 成员

        /// <summary>
        /// 销毁资源
        /// </summary>
        public void Dispose()
        {
            // Returns early when no view was created or it was already disposed, so repeated calls
            // do nothing.
            if (_smsaddmembergrouoview == null)
            {
                return;
            }
            _smsaddmembergrouoview.Presenter = null;
            _smsaddmembergrouoview.Dispose();
            _smsaddmembergrouoview = null;
        }
        #endregion
    }
}
