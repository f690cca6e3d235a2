// ISMSMemberManagePresenter: the interface of the SMS marketing tool's SMSMemberManagePresenter (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;
using jalrero.Tool;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ISMSMemberManagePresenter
    {
        UserControl Start(string userName);
        void _startTime_Tick(object sender, EventArgs e);
        void OnUpdateMember();
        void OnStartGradeSet();
        void OnStartGroup();
        void OnStartImportMember();
        void OnStartMessageSendView(IList<jalrero.OrderCRM.DbEntity.Sys_MemberInfo> memberInfoList);
        IList<Sys_MemberGrade> GetMemberGrade();
        IList<Sys_MemberInfo> GetMemberInfoList(int type, int isblack, int grade, DateTime sendTime, string memberName, string mobile, string groupName, int pageNum);
        void UpdateMemberBlcklist(IList<int> memberIdList, Boolean isblackList);
        int GetMemberInfoListCount(int shopid, int isblack, int grade, DateTime sendTime, string memberName, string mobile, string groupName);
        string Start();
        void UpdateOrDeleteMemberGroupById(int memberId, string groupName, Boolean isUpdate);
        IList<Sys_MemberInfo> GetMemberInfoListById(IList<int> memberIdList);
        void DeleteMember(IList<int> memberIdList);
        event UpdateSmsUserMessage UpdateSmsUserMessageed;
    }
}
