/*
 * Runs the member-management screen. It builds the view lazily, fills the view's filter combo
 * boxes from the member service or from fixed lists, and then triggers a member search. Each
 * toolbar action fetches a sub-presenter through ObjectGetter, calls its Start, disposes it, and
 * then refreshes the member list so the grid shows any changes made there. Queries and updates go
 * straight to the injected service, except the member query, which runs through a progress-bar
 * helper that calls back into a params-array overload. Update notices from the message-send
 * presenter are passed outward through this class's own event.
 */
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;
using jalrero.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jalrero.OrderCRM.DbEntity;


namespace jalrero.OrderCRM.Presenter
{
    public class SMSMemberManagePresenter : ISMSMemberManagePresenter, IPresenterBase
    {
        #region MyRegion

        private SMSMemberManageView _smsmemberManageview;
        private MemberGroupNameView _membergroupnameview;
        private IUpdateSysDatePresenter _updateSysDatepresenter;
        private ISMSMemberGradeSetPresenter _smsmembergradesetpresenter;
        private ISMSMemberGroupManagePresenter _smsmembergroupmanageprsenter;
        private IImportMemberInfoPresenter _importmemberInfopresenter;
        private ISMSMessageSendPresenter _smsmessagesendpresenter;
        private ISMSMemberManageService _smsmemberManageservice;

        /// <summary>
        /// The view is created on first access and given a back-reference to this presenter so it
        /// can call into it. Dispose clears the field, so the next access builds a fresh view.
        /// </summary>
        private SMSMemberManageView View
        {
            get
            {
                if (null == _smsmemberManageview)
                {
                    _smsmemberManageview = new SMSMemberManageView();
                    _smsmemberManageview.Presenter = this;
                }
                return _smsmemberManageview;
            }
        }


        /// <summary>
        /// The group-name dialog is created on demand. Start() disposes it and nulls the field
        /// after each use, so every call shows a new dialog instance.
        /// </summary>
        private MemberGroupNameView MembergroupnameView
        {
            get
            {
                if (null == _membergroupnameview)
                {
                    _membergroupnameview = new MemberGroupNameView();
                }
                return _membergroupnameview;
            }
        }

        private IUpdateSysDatePresenter updateSysDatepresenter
        {
            get
            {
                if (null == _updateSysDatepresenter)
                {
                    _updateSysDatepresenter = ObjectGetter.GetPresenter<IUpdateSysDatePresenter>();
                }
                return _updateSysDatepresenter;
            }
        }

        private ISMSMemberGradeSetPresenter smsmembergradesetpresenter
        {
            get
            {
                if (null == _smsmembergradesetpresenter)
                {
                    _smsmembergradesetpresenter = ObjectGetter.GetPresenter<ISMSMemberGradeSetPresenter>();
                }
                return _smsmembergradesetpresenter;
            }
        }

        private ISMSMemberGroupManagePresenter Smsmembergroupmanageprsenter
        {
            get
            {
                if (null == _smsmembergroupmanageprsenter)
                {
                    _smsmembergroupmanageprsenter = ObjectGetter.GetPresenter<ISMSMemberGroupManagePresenter>();

                }
                return _smsmembergroupmanageprsenter;
            }
        }

        private IImportMemberInfoPresenter ImportmemberInfopresenter
        {
            get
            {
                if (null == _importmemberInfopresenter)
                {
                    _importmemberInfopresenter = ObjectGetter.GetPresenter<IImportMemberInfoPresenter>();
                }
                return _importmemberInfopresenter;
            }
        }

        /// <summary>
        /// The event handler is attached only when the presenter is first fetched. The field is
        /// never reset in this class, so the handler stays attached once to the cached instance.
        /// </summary>
        private ISMSMessageSendPresenter smsmessagesendpresenter
        {
            get
            {
                if (null == _smsmessagesendpresenter)
                {
                    _smsmessagesendpresenter = ObjectGetter.GetPresenter<ISMSMessageSendPresenter>();
                    _smsmessagesendpresenter.UpdateSmsUserMessageed += _smsmessagesendpresenter_UpdateSmsUserMessageed;
                }
                return _smsmessagesendpresenter;
            }
        }


        /// <summary>
        /// _startTime_Tick stops this timer before starting the update presenter, so each Tick that
        /// reaches it runs the update once.
        /// </summary>
        private Timer _startTime = new Timer();

        public SMSMemberManagePresenter(ISMSMemberManageService smsmemberManageservice)
        {
            _smsmemberManageservice = smsmemberManageservice;
        }

        public string _userName;

        /// <summary>
        /// Dispose runs first, so any earlier view is torn down and the View getter builds a new
        /// one. The combo boxes are filled before the search runs, and the view is returned to the
        /// host.
        /// </summary>
        public UserControl Start(string userName)
        {
            Dispose();
            View.InitcmbMemberGrade(GetmemberGrade());
            View.Initcmbisblacklist(GetBlackList());
            View.InitcmbShop(GetAllSysShopNameAndImg());
            View.InitcmbGroupName(GetGroupList());
            View.InitcmbSendState(GetSendState());
            // This is assigned before SearchMemberInfoList, so the value is already current when
            // the search runs.
            _userName = userName;
            View.SearchMemberInfoList();
            return View;
        }

        public void _startTime_Tick(object sender, EventArgs e)
        {
            _startTime.Stop();
            updateSysDatepresenter.Start(true);
        }
        #endregion

        // 更新会员
        public void OnUpdateMember()
        {
            // This passes false, while the timer path passes true. The list refresh comes after
            // Start and Dispose, so it reflects whatever the update presenter changed.
            updateSysDatepresenter.Start(false);
            updateSysDatepresenter.Dispose();
            View.SearchMemberInfoList();
        }

        //更新会员级别
        public void OnStartGradeSet()
        {
            smsmembergradesetpresenter.Start();
            smsmembergradesetpresenter.Dispose();
            View.SearchMemberInfoList();
        }
        //会员分组管理
        public void OnStartGroup()
        {
            Smsmembergroupmanageprsenter.Start();
            Smsmembergroupmanageprsenter.Dispose();
            // The group combo is rebuilt before searching, because group management can change
            // which groups exist.
            View.InitcmbGroupName(GetGroupList());
            View.SearchMemberInfoList();
        }

        //导入会员
        public void OnStartImportMember()
        {
            ImportmemberInfopresenter.Start(1);
            ImportmemberInfopresenter.Dispose();
            View.SearchMemberInfoList();
        }

        //手动发送短信
        public void OnStartMessageSendView(IList<jalrero.OrderCRM.DbEntity.Sys_MemberInfo> memberInfoList)
        {
            // No list refresh follows, unlike the other actions. Updates reported by the send
            // presenter reach outside listeners through UpdateSmsUserMessageed instead.
            smsmessagesendpresenter.Start(memberInfoList, null, null, 0);
            smsmessagesendpresenter.Dispose();
        }

        /// <summary>
        /// 获得会员级别
        /// </summary>
        /// <returns></returns>
        public IList<Sys_MemberGrade> GetMemberGrade()
        {
            return this._smsmemberManageservice.GetmemberGradeList();
        }

        /// <summary>
        /// 获得会员信息列表
        /// </summary>
        /// <param name="type"></param>
        /// <param name="isblack"></param>
        /// <param name="grade"></param>
        /// <param name="sendTime"></param>
        /// <param name="memberName"></param>
        /// <param name="mobile"></param>
        /// <param name="groupName"></param>
        /// <param name="pageNum"></param>
        /// <returns></returns>
        public IList<Sys_MemberInfo> GetMemberInfoList(int type, int isblack, int grade, DateTime sendTime, string memberName, string mobile, string groupName, int pageNum)
        {
            // The query runs through ExcuteUseProgessBar with the caption "查询会员信息". The arguments
            // are packed into an object array in the exact order the private overload reads them
            // by index, so reordering either side breaks the call. The result is cast with "as",
            // so anything other than an IList<Sys_MemberInfo> comes back as null.
            return ExcuteUseProgessBar.Excute("查询会员信息", new ExcuteDelegate(GetMemberInfoList), new object[] { type, isblack, grade,
                sendTime, memberName, mobile, groupName, pageNum }) as IList<Sys_MemberInfo>;
        }

        /// <summary>
        /// Positions map as follows: 0 type, 1 isblack, 2 grade, 3 sendTime, 4 memberName, 5
        /// mobile, 6 groupName, 7 pageNum. Each value is converted back through DataConvert before
        /// it goes to the service.
        /// </summary>
        private object GetMemberInfoList(params object[] parms)
        {
            return this._smsmemberManageservice.GetMemberInfoList(DataConvert.ToInt(parms[0]), DataConvert.ToInt(parms[1]), DataConvert.ToInt(parms[2]),DataConvert.ToDateTime(parms[3]),
                DataConvert.ToString(parms[4]),DataConvert.ToString(parms[5]),DataConvert.ToString(parms[6]), DataConvert.ToInt(parms[7]));
        }

        /// <summary>
        /// 更新黑名单
        /// </summary>
        /// <param name="memberIdList"></param>
        /// <param name="isblackList"></param>
        public void UpdateMemberBlcklist(IList<int> memberIdList, Boolean isblackList)
        {
            this._smsmemberManageservice.UpdateMemberBlcklist(memberIdList, isblackList);
        }

        /// <summary>
        /// 获得会员数量
        /// </summary>
        /// <param name="shopid"></param>
        /// <param name="isblack"></param>
        /// <param name="grade"></param>
        /// <param name="sendTime"></param>
        /// <param name="memberName"></param>
        /// <param name="mobile"></param>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public int GetMemberInfoListCount(int shopid, int isblack, int grade, DateTime sendTime, string memberName, string mobile, string groupName)
        {
            // The first argument is named shopid here but type in GetMemberInfoList. Both are
            // passed straight through to the service.
            return this._smsmemberManageservice.GetMemberInfoListCount(shopid, isblack, grade, sendTime, memberName, mobile, groupName);
        }

        /// <summary>
        /// The grade options always start with "全部" and value "0". Grades from the service follow,
        /// with GradeCode as a string. For example, two service grades give three entries.
        /// </summary>
        private IList<Bean> GetmemberGrade()
        {
            IList<Bean> list = new List<Bean>();
            IList<Sys_MemberGrade> memberList = this._smsmemberManageservice.GetmemberGradeList();//会员等级  
            Bean bean = new Bean();
            bean.Name = "全部";
            bean.Value = "0";
            list.Add(bean);
            // If the service returns null or an empty list, five fixed grades with values "1" to
            // "5" are used instead. The combo then still offers real choices beyond "全部".
            if (memberList != null && memberList.Count > 0)
            {
                foreach (Sys_MemberGrade member in memberList)
                {
                    bean = new Bean();
                    bean.Name = member.GradeName;
                    bean.Value = Convert.ToString(member.GradeCode);
                    list.Add(bean);
                }
            }
            else
            {
                //会员等级  
                bean = new Bean();
                bean.Name = "店铺客户";
                bean.Value = "1";
                list.Add(bean);
                //会员等级  
                bean = new Bean();
                bean.Name = "普通会员";
                bean.Value = "2";
                list.Add(bean);
                //会员等级  
                bean = new Bean();
                bean.Name = "高级会员";
                bean.Value = "3";
                list.Add(bean);
                //会员等级  
                bean = new Bean();
                bean.Name = "VIP会员";
                bean.Value = "4";
                list.Add(bean);
                //会员等级  
                bean = new Bean();
                bean.Name = "至尊会员";
                bean.Value = "5";
                list.Add(bean);
            }
           
            return list;
        }

        /// <summary>
        ///是否黑名单
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetBlackList()
        {
            // "是" maps to "0" and "否" maps to "1". Unlike the grade and shop lists, there is no
            // leading "all" entry.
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

        /// <summary>
        /// 最近发货时间
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetSendState()
        {
            // Values 1, 2, 5 and 7 match the day counts in their labels. The values 8 ("不过滤") and
            // 9 ("自定义") are codes rather than day counts.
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

        /// <summary>
        ///获得所有店铺
        /// </summary>
        /// <returns></returns>
        private IList<BeanWithImg> GetAllSysShopNameAndImg()
        {
            // The empty list is replaced at once by the ShopData result, and the two inserts
            // change that returned list. "全部" (-1) goes in at index 0 and "导入" (0) at index 1, so
            // real shops start at index 2.
            IList<BeanWithImg> list = new List<BeanWithImg>();
            //获得所有店铺
            list = ShopData.GetShopBeanImgs();
            BeanWithImg bean = new BeanWithImg();
            bean.Name = "全部";
            bean.Value = "-1";
            bean.Img = null;
            list.Insert(0, bean);
            BeanWithImg bean1 = new BeanWithImg();
            bean1.Name = "导入";
            bean1.Value = "0";
            bean1.Img = null;
            list.Insert(1, bean1);
            return list;
        }

        /// <summary>
        /// 获得分组名称
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetGroupList()
        {
            // The first entry has an empty name and value "0", and each group follows with its Id
            // as the value. For example, groups with Ids 3 and 7 give values "0", "3" and "7".
            IList<Bean> list = new List<Bean>();
            IList<Sys_MemberGruop> memberGroupList = this._smsmemberManageservice.GetAllGroupList();
            Bean bean = new Bean();
            bean.Name = "";
            bean.Value = "0";
            list.Add(bean);
            if (memberGroupList != null && memberGroupList.Count > 0)
            {
                foreach (Sys_MemberGruop member in memberGroupList)
                {
                    bean = new Bean();
                    bean.Name = member.GroupName;
                    bean.Value = member.Id.ToString();
                    list.Add(bean);
                }
            }
            return list;
        }

        //获取手动分组
        public string Start()
        {
            IList<Sys_MemberGruop> list = GetMemberGroupList();
            if (list == null || list.Count <= 0)
            {
                View.ShowMessage("暂无手动分组，请先添加手动分组再进行操作！");
                return "";
            }
            else
            {
                MembergroupnameView.InitView(list);
            }
            DialogResult dg;
            dg = MembergroupnameView.ShowDialog();
            String memberGroupName = "";
            if (dg == DialogResult.OK)
            {
                memberGroupName = MembergroupnameView.GetMemberGroupName();
            }
            // The dialog is disposed and the field nulled, so the MembergroupnameView getter
            // creates a new dialog next time instead of reusing a disposed one.
            MembergroupnameView.Dispose();

            _membergroupnameview = null;
            return memberGroupName;
        }

        public void UpdateOrDeleteMemberGroupById(int memberId, string groupName, Boolean isUpdate)
        {
            _smsmemberManageservice.UpdateOrDeleteMemberGroupById(memberId, groupName, isUpdate);
        }


        //获取手动会员分组
        private IList<Sys_MemberGruop> GetMemberGroupList()
        {
            return _smsmemberManageservice.GetMemberGroupList();
        }

        public IList<Sys_MemberInfo> GetMemberInfoListById(IList<int> memberIdList)
        {
            return _smsmemberManageservice.GetMemberInfoListById(memberIdList);
        }

        /// <summary>
        /// The view's Presenter back-reference is cleared before the view is disposed, so the view
        /// no longer points at this presenter. The field is then nulled so the View getter rebuilds
        /// it. Start calls this first.
        /// </summary>
        private void Dispose()
        {
            if (null != _smsmemberManageview)
            {
                _smsmemberManageview.Presenter = null;
                _smsmemberManageview.Dispose();
                _smsmemberManageview = null;
            }
        }


        public void DeleteMember(IList<int> memberIdList)
        {
            _smsmemberManageservice.DeleteMember(memberIdList);
        }


        /// <summary>
        /// Receives the message-send presenter's notice and re-raises it through this presenter's
        /// own event.
        /// </summary>
        private void _smsmessagesendpresenter_UpdateSmsUserMessageed()
        {
            UpdateSmsUserMessage();
        }

        public event UpdateSmsUserMessage UpdateSmsUserMessageed;

        /// <summary>
        /// The null check skips the call when nobody has subscribed. Without it, invoking the event
        /// would throw a NullReferenceException.
        /// </summary>
        private void UpdateSmsUserMessage()
        {
            if (null != UpdateSmsUserMessageed)
            {
                UpdateSmsUserMessageed();
            }
        }
    }
}
