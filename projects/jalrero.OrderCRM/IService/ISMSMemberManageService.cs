// ISMSMemberManageService: the interface of the SMS marketing tool's SMSMemberManageService (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;

namespace jalrero.OrderCRM.IService
{
    public interface ISMSMemberManageService
    {
        IList<Sys_MemberGrade> GetmemberGradeList();
        IList<Sys_MemberGruop> GetAllGroupList();
        IList<Sys_MemberInfo> GetMemberInfoList(int type, int isblack, int grade, DateTime sendTime, string memberName, string mobile, string groupName, int pageNum);
        int GetMemberInfoListCount(int shopid, int isblack, int grade, DateTime sendTime, string memberName, string mobile, string groupName);
        void UpdateMemberBlcklist(IList<int> memberIdList, bool isblackList);
        IList<Sys_MemberGruop> GetMemberGroupList();
        void UpdateOrDeleteMemberGroupById(int id, string groupName,bool isUpdate);
        IList<Sys_MemberInfo> GetMemberInfoListById(IList<int> memberIdList);
        void DeleteMember(IList<int> memberIdList);
        IList<Sys_MemberInfo> GetMemberInfoList(int shopid, int isblack, int grade, string memberName, string mobile, string groupName, DateTime sendTime);
    }
}
