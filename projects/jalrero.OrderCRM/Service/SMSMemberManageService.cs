using System;
using System.Collections.Generic;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.Service;

namespace jalrero.OrderCRM.Service
{
    /// <summary>
    /// 会员管理service
    /// </summary>
    public class SMSMemberManageService : ISMSMemberManageService
    {
        /// <summary>
        /// All member queries and updates go through this DAO, and this class adds no caching or
        /// checks of its own.
        /// </summary>
        private ISMSMemberManageDao _smsmembermanagedao;
        /// <summary>
        /// The DAO is supplied by the caller and is never replaced after construction.
        /// </summary>
        public SMSMemberManageService(ISMSMemberManageDao smsmembermanagedao)
        {
            this._smsmembermanagedao = smsmembermanagedao;
        }
        /// <summary>
        /// 获取会员等级
        /// </summary>
        /// <returns></returns>
        public IList<Sys_MemberGrade> GetmemberGradeList()
        {
            return this._smsmembermanagedao.GetAllMemberGradeList();
        }
        /// <summary>
        /// 获取所有会员分组信息
        /// </summary>
        /// <returns></returns>
        public IList<Sys_MemberGruop> GetAllGroupList()
        {
            return this._smsmembermanagedao.GetAllGroupList();
        }
        /// <summary>
        /// 获取会员信息列表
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
            // Results are paged by pageNum. The first parameter is named type here but shopid in
            // the count method, and both values are passed straight through.
            return this._smsmembermanagedao.GetMemberInfoList(type, isblack, grade, sendTime, memberName, mobile, groupName, pageNum);
        }

        /// <summary>
        /// 获取会员列表记录数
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
            // This returns the total for the same filters as the paged list, so the two calls must
            // get matching arguments for the page count to be right.
            return this._smsmembermanagedao.GetMemberInfoListCount(shopid, isblack, grade, sendTime, memberName, mobile, groupName);
        }
        /// <summary>
        /// 更新黑名单
        /// </summary>
        /// <param name="memberIdList"></param>
        /// <param name="isblackList"></param>
        public void UpdateMemberBlcklist(IList<int> memberIdList, bool isblackList)
        {
            // The whole id list is handed over in one call. Behaviour on a null or empty list is
            // left to the DAO.
            _smsmembermanagedao.UpdateMemberBlcklist(memberIdList, isblackList);
        }
        /// <summary>
        /// 获取会员分组列表
        /// </summary>
        /// <returns></returns>
        public IList<Sys_MemberGruop> GetMemberGroupList()
        {
            return _smsmembermanagedao.GetMemberGroupList();
        }
        /// <summary>
        /// 更新或者删除会员分组
        /// </summary>
        /// <param name="id"></param>
        /// <param name="groupName"></param>
        /// <param name="isUpdate"></param>
        public void UpdateOrDeleteMemberGroupById(int id, string groupName,bool isUpdate)
        {
            // One entry point both renames and deletes. isUpdate picks the action, and groupName
            // only matters when it is true.
            _smsmembermanagedao.UpdateOrDeleteMemberGroupById(id, groupName, isUpdate);
        }
        /// <summary>
        /// 获取等待删除的
        /// </summary>
        /// <param name="memberIdList"></param>
        /// <returns></returns>
        public IList<Sys_MemberInfo> GetMemberInfoListById(IList<int> memberIdList)
        {
            // This loads the members for the given ids, so they can be shown before DeleteMember
            // removes them.
            return _smsmembermanagedao.GetMemberInfoListById(memberIdList);
        }
        /// <summary>
        /// 删除会员信息
        /// </summary>
        /// <param name="memberIdList"></param>
        public void DeleteMember(IList<int> memberIdList)
        {
            // A null or empty list does nothing. Otherwise each id is deleted in its own DAO call,
            // so an exception partway through leaves the earlier deletions done.
            if (memberIdList != null && memberIdList.Count > 0)
            {
                foreach (int memberId in memberIdList)
                {
                    _smsmembermanagedao.DeleteMember(memberId);
                }
            }
        }
        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="shopid"></param>
        /// <param name="isblack"></param>
        /// <param name="grade"></param>
        /// <param name="memberName"></param>
        /// <param name="mobile"></param>
        /// <param name="groupName"></param>
        /// <param name="sendTime"></param>
        /// <returns></returns>
        public IList<Sys_MemberInfo> GetMemberInfoList(int shopid, int isblack, int grade, string memberName, string mobile, string groupName, DateTime sendTime)
        {
            // This overload takes no page number and passes sendTime last, so it must be told
            // apart from the paged overload by its argument order.
            return _smsmembermanagedao.GetMemberInfoList(shopid, isblack, grade, memberName, mobile, groupName, sendTime);
        }
    }
}
