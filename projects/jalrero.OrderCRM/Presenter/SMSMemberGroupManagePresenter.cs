/*
 * Presenter for the member group management dialog. It lazily builds three collaborators: the main
 * list view, a detail view for one group, and a nested add-group presenter obtained from
 * ObjectGetter. Start loads the group list from the service into the main view and shows it.
 * Adding a group runs the nested presenter and then reloads the list, and showing a group's
 * details opens the detail view and releases it afterwards. Counting and deleting pass straight
 * through to the service.
 */
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.OrderCRM.Presenter
{
    /// <summary>
    /// 短信设置 -> 短信管理 -> 会员分组
    /// </summary>
    public class SMSMemberGroupManagePresenter : ISMSMemberGroupManagePresenter
    {
        private SMSMemberGroupManageView _smsmembergroupmanageview;
        private MemberGroupPositionInfoView _membergrouppositionview; 
        private ISMSAddMemberGroupPresenter _smsaddmembergrouppresenter;

        private ISMSMemberGroupManageService _smsmembergroupmanageservice;
        public SMSMemberGroupManagePresenter(ISMSMemberGroupManageService smsmembergroupmanageservice)
        {
            _smsmembergroupmanageservice = smsmembergroupmanageservice;
        }

        private SMSMemberGroupManageView View
        {
            get {
                if (_smsmembergroupmanageview == null) 
                {
                    _smsmembergroupmanageview = new SMSMemberGroupManageView();
                    _smsmembergroupmanageview.Presenter = this;
                }
                return _smsmembergroupmanageview;
            }
        }

        /// <summary>
        /// The detail view gets no Presenter back-reference. ViewDispose releases it after each
        /// use, so every GetMemberGroupInfo call creates a new instance.
        /// </summary>
        private MemberGroupPositionInfoView MembergrouppositioninfoView
        {
            get {
                if (_membergrouppositionview == null) 
                {
                    _membergrouppositionview = new MemberGroupPositionInfoView();
                }
                return _membergrouppositionview;
            }
        }

        /// <summary>
        /// The nested presenter is resolved once through ObjectGetter and cached. OnAddMemberGroup
        /// disposes it after each run but keeps the reference, so the next call reuses the same
        /// presenter object.
        /// </summary>
        private ISMSAddMemberGroupPresenter Smsaddmembergrouppresenter {
            get {
                if (_smsaddmembergrouppresenter == null) 
                {
                    _smsaddmembergrouppresenter = ObjectGetter.GetPresenter<ISMSAddMemberGroupPresenter>();
                }
                return _smsaddmembergrouppresenter;
            }
        }


        /// <summary>
        /// 启动
        /// </summary>
        public void Start() 
        {
            // The group list is read from the service at start-up and passed into InitView, so the
            // view opens already filled.
            View.InitView(GetMemberGroupList());
            View.ShowDialog();
        }

        /// <summary>
        /// 新增预设
        /// </summary>
        public void OnAddMemberGroup() 
        {
            // Runs the add dialog, then disposes the nested presenter's view, then rereads the
            // group list so a newly added group shows in the main view.
            Smsaddmembergrouppresenter.Start();
            Smsaddmembergrouppresenter.Dispose();
            View.InitView(GetMemberGroupList());
        }

        /// <summary>
        /// 获取预设分组列表
        /// </summary>
        /// <returns></returns>
        public IList<Sys_MemberGruop> GetMemberGroupList() 
        {
            return _smsmembergroupmanageservice.GetMemberGroupList();
        }

        /// <summary>
        /// 获取符合搜索条件的设置个数
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public int GetMemberGoupCount(string groupName) 
        {
            // Returns the service's count for groupName; how the name is matched is decided by the
            // service.
            return _smsmembergroupmanageservice.GetMemberGoupCount(groupName);
        }

        /// <summary>
        /// 删除预设分组
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public void DeleteMemberGroup(int id,string groupName) 
        {
            // Both id and groupName are passed to the service, which decides how they are used for
            // the deletion.
            _smsmembergroupmanageservice.DeleteMemberGroup(id, groupName);
        }

        /// <summary>
        /// 获取预设分组信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public void GetMemberGroupInfo(int id) 
        {
            // Fetches the group by id and passes the entity to the detail view unchanged.
            Sys_MemberGruop entity = _smsmembergroupmanageservice.GetMemberGroupInfo(id);
            MembergrouppositioninfoView.InitView(entity);
            MembergrouppositioninfoView.ShowDialog();
            // Runs after ShowDialog returns, so the detail view is released once the user closes
            // it.
            ViewDispose();
        }

        #region IPresenterBase 成员

        /// <summary>
        /// Releases only the main list view. The detail view is released by ViewDispose, and the
        /// nested presenter's view by OnAddMemberGroup.
        /// </summary>
        public void Dispose()
        {
           
            _smsmembergroupmanageview.Presenter = null;
            _smsmembergroupmanageview.Dispose();
            _smsmembergroupmanageview = null;
           
        }

        #endregion

        private void ViewDispose() 
        {
            _membergrouppositionview.Dispose();
            _membergrouppositionview = null;
        }
    }
}
