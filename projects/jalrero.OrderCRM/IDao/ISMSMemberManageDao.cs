// ISMSMemberManageDao: the interface of the SMS marketing tool's SMSMemberManageDao (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface ISMSMemberManageDao
    {
        IList<Sys_MemberGrade> GetAllMemberGradeList();
        IList<Sys_MemberGruop> GetAllGroupList();
        IList<Sys_MemberInfo> GetMemberInfoList(int shopid, int isblack, int grade, DateTime sendTime, string memberName, string mobile, string groupName, int pageNum);
        int GetMemberInfoListCount(int shopid, int isblack, int grade, DateTime sendTime, string memberName, string mobile, string groupName);
        void UpdateMemberBlcklist(IList<int> memberList, bool isblackList);
        IList<Sys_MemberGruop> GetMemberGroupList();
        void UpdateOrDeleteMemberGroupById(int memberId, string groupName, bool isUpdate);
        IList<Sys_MemberInfo> GetMemberInfoListById(IList<int> memberIdList);
        void DeleteMember(int memberId);
        IList<Sys_MemberInfo> GetMemberInfoList(int shopid, int isblack, int grade, string memberName, string mobile, string groupName, DateTime sendTime);
    }
}
