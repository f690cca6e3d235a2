/*
 * Queries and maintains customer records for messaging: filtered lists and counts, blacklist
 * flags, manual group membership, lookup by id and deletion. The paged list, its count and the
 * unpaged list all build the same filter, so a change to one filter should be made in all three.
 * Each member's group membership is held as one semicolon-separated string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.Dao
{
	/// <summary>
	/// <para>描 述: 短信客户Dao</para>
	/// </summary>
	public class SMSMemberManageDao : CommonBaseDao, ISMSMemberManageDao
	{
		/// <summary>
		/// 获取全部客户等级
		/// </summary>
		/// <returns></returns>
		public IList<Sys_MemberGrade> GetAllMemberGradeList()
		{
			return Session.GetAllEntity<Sys_MemberGrade>();
		}
		/// <summary>
		/// 获取客户分组信息
		/// </summary>
		/// <returns></returns>
		public IList<Sys_MemberGruop> GetAllGroupList()
		{
			return Session.GetAllEntity<Sys_MemberGruop>();
		}
		/// <summary>
		/// 获取客户信息
		/// </summary>
		/// <param name="isblack"></param>
		/// <param name="grade"></param>
		/// <param name="groupName"></param>
		/// <returns></returns>
		public IList<Sys_MemberInfo> GetMemberInfoList(int shopid, int isblack, int grade, DateTime sendTime, string memberName, string mobile, string groupName, int pageNum)
		{

			// The filter always starts with the blacklist flag. Every later condition is joined
			// with " and ".
			string where = "";
			where += " isBlacklist=" + isblack;
			// The search text matches either the nickname or the real name as a substring.
			if (!string.IsNullOrEmpty(memberName))
			{
				where += " and (membernick like'%" + SqlText.Escape(memberName) + "%' or membername like '%" + SqlText.Escape(memberName) + "%')";
			}
			if (!string.IsNullOrEmpty(groupName))
			{
				where += " and groupname like '%" + SqlText.Escape(groupName) + "%'";
			}
			if (!string.IsNullOrEmpty(mobile))
			{
				where += " and mobile like'%" + SqlText.Escape(mobile) + "%'";
			}
			if (grade > 0)
			{
				where += " and membergrades=" + grade;
			}
			// A shopid of -1 or lower means all shops. Zero is still used as a filter value.
			if (shopid > -1)
			{
				where += " and shopid=" + shopid;
			}
			// A default DateTime (year 0001) turns this condition off. Otherwise, members whose
			// ismarksend falls strictly between sendTime and now are left out.
			if (!sendTime.ToString().Contains("0001"))
			{
				where += " and memberid not in(select memberid from sys_memberinfo where ismarksend <'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and ismarksend >'" + sendTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and isblacklist=" + isblack + ")";
			}

			// Returns page pageNum, with _pageSize rows per page.
			return Session.GetEntityListByWhere<Sys_MemberInfo>(where, new object[0], pageNum, _pageSize);
		}
		/// <summary>
		/// 获取客户信息数量
		/// </summary>
		/// <param name="isblack"></param>
		/// <param name="grade"></param>
		/// <param name="groupName"></param>
		/// <returns></returns>
		public int GetMemberInfoListCount(int shopid, int isblack, int grade, DateTime sendTime, string memberName, string mobile, string groupName)
		{
			string where = "";
			where += " isBlacklist=" + isblack;
			if (!string.IsNullOrEmpty(memberName))
			{
				where += " and (membernick like'%" + SqlText.Escape(memberName) + "%' or membername like '%" + SqlText.Escape(memberName) + "%')";
			}
			if (!string.IsNullOrEmpty(groupName))
			{
				where += " and groupname like '%" + SqlText.Escape(groupName) + "%'";
			}
			if (!string.IsNullOrEmpty(mobile))
			{
				where += " and mobile like'%" + SqlText.Escape(mobile) + "%'";
			}
			if (grade > 0)
			{
				where += " and membergrades=" + grade;
			}
			if (shopid > -1)
			{
				where += " and shopid=" + shopid;
			}
			if (!sendTime.ToString().Contains("0001"))
			{
				where += " and memberid not in(select memberid from sys_memberinfo where ismarksend <'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and ismarksend >'" + sendTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and isblacklist=" + isblack + ")";
			}
			// The shared filter starts with a space, so it can be joined directly after "where".
			string countStr = "select count(memberId) from sys_memberinfo where" + where;
			return Session.ExecuteScalarToInt(countStr);
		}
		/// <summary>
		/// 批量更新黑名单
		/// </summary>
		/// <param name="memberList"></param>
		/// <param name="isblackList"></param>
		public void UpdateMemberBlcklist(IList<int> memberList, bool isblackList)
		{
			// An id with no matching member record is skipped.
			foreach (int id in memberList)
			{
				Sys_MemberInfo info = Session.GetFristEntityByWhere<Sys_MemberInfo>("memberId=" + id);
				if (info != null)
				{
					// Passing true writes IsBlacklist 0, and passing false writes 1.
					if (isblackList)
						info.IsBlacklist = 0;
					else
						info.IsBlacklist = 1;
					Session.UpdateByKey<Sys_MemberInfo>(info);
				}
			}
		}
		/// <summary>
		/// 获取客户名称
		/// </summary>
		/// <returns></returns>
		public IList<Sys_MemberGruop> GetMemberGroupList()
		{
			// Only groups with grouptype 0 are returned. Conditional groups, which are created as
			// type 1, are left out.
			return Session.GetEntityListByWhere<Sys_MemberGruop>("grouptype=" + 0);
		}
		/// <summary>
		/// 设置或取消客户分组
		/// </summary>
		/// <param name="memberId"></param>
		/// <param name="groupName"></param>
		/// <param name="isUpdate">设置或取消分组</param>
		public void UpdateOrDeleteMemberGroupById(int memberId, string groupName, bool isUpdate)
		{
			Sys_MemberInfo info = Session.GetFristEntityByWhere<Sys_MemberInfo>("memberId=" + memberId);

			if (info != null)
			{
				if (isUpdate)
				{
					// Adding skips a name that is already present. For example, an empty list plus
					// "B" gives ";B", which the trim below turns into "B".
					if (!info.GroupName.Split(';').Contains(groupName))
						info.GroupName = info.GroupName + ";" + groupName;
				}
				else
				{
					if (info.GroupName.Split(';').Contains(groupName))
						info.GroupName = string.Join(";", info.GroupName.Split(';').Where(g => g != groupName).ToArray());
				}
				// Removes a leading or trailing separator left over from appending to an empty
				// list or from removing the first or last entry.
				info.GroupName = info.GroupName.TrimStart(';').TrimEnd(';');
				Session.UpdateByKey<Sys_MemberInfo>(info);
			}
		}
		/// <summary>
		/// 获取客户信息实体列表(去重)
		/// </summary>
		/// <param name="memberIdList"></param>
		/// <returns></returns>
		public IList<Sys_MemberInfo> GetMemberInfoListById(IList<int> memberIdList)
		{
			// Ids are looked up one by one, in order, and missing ids are skipped. A member whose
			// mobile matches one already kept is dropped, so the first occurrence wins.
			IList<Sys_MemberInfo> list = new List<Sys_MemberInfo>();
			if (memberIdList != null && memberIdList.Count > 0)
			{
				foreach (int memberId in memberIdList)
				{
					Sys_MemberInfo info = Session.GetEntityByKey<Sys_MemberInfo>(memberId);
					if (info != null)
					{
						// The cast succeeds because list was created as a List above.
						if ((list as List<Sys_MemberInfo>).Find(p => p.Mobile == info.Mobile) == null)//去掉手机号重复客户
							list.Add(info);
					}
				}
			}
			return list;
		}
		/// <summary>
		/// 删除客户
		/// </summary>
		/// <param name="memberId"></param>
		public void DeleteMember(int memberId)
		{
			Session.DeleteByKey<Sys_MemberInfo>(memberId);
		}
		/// <summary>
		/// 添加客户时写入数据库数据时验证重复客户
		/// </summary>
		/// <param name="isblack">是否为黑名单</param>
		/// <param name="grade">客户等级</param>
		/// <param name="memberName">客户昵称或客户名字</param>
		/// <param name="mobile">手机号</param>
		/// <param name="groupName">客户分组</param>
		/// <param name="sendTime">客户更新时间</param>
		/// <returns></returns>
		public IList<Sys_MemberInfo> GetMemberInfoList(int shopid, int isblack, int grade, string memberName, string mobile, string groupName, DateTime sendTime)
		{
			// Uses the same filter as the paged overload but returns every match, with no paging.
			string where = "";
			where += " isBlacklist=" + isblack;
			if (!string.IsNullOrEmpty(memberName))
			{
				where += " and (membernick like'%" + SqlText.Escape(memberName) + "%' or membername like '%" + SqlText.Escape(memberName) + "%')";
			}
			if (!string.IsNullOrEmpty(groupName))
			{
				where += " and groupname like '%" + SqlText.Escape(groupName) + "%'";
			}
			if (!string.IsNullOrEmpty(mobile))
			{
				where += " and mobile like'%" + SqlText.Escape(mobile) + "%'";
			}
			if (grade > 0)
			{
				where += " and membergrades=" + grade;
			}
			if (shopid > -1)
			{
				where += " and shopid=" + shopid;
			}
			if (!sendTime.ToString().Contains("0001"))
			{
				where += " and memberid not in(select memberid from sys_memberinfo where ismarksend <'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and ismarksend >'" + sendTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and isblacklist=" + isblack + ")";
			}

			return Session.GetEntityListByWhere<Sys_MemberInfo>(where);
		}

		/// <summary>
		/// Page size used by the paged member list.
		/// </summary>
		private int _pageSize = 500;
	}
}
