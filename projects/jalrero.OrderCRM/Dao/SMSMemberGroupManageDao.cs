/*
 * Lists, reads and deletes customer groups, and counts the members in a group. Deleting a group
 * also removes its name from the semicolon-separated group list of each member that holds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.Dao
{
	/// <summary>
	/// <para>描 述: 短信客户分组管理Dao</para>
	/// </summary>
	public class SMSMemberGroupManageDao :CommonBaseDao, ISMSMemberGroupManageDao
	{
		/// <summary>
		/// 获取分组信息列表
		/// </summary>
		/// <returns></returns>
		public IList<Sys_MemberGruop> GetMemberGroupList()
		{
			return Session.GetAllEntity<Sys_MemberGruop>();
		}

		/// <summary>
		/// 获取某分组下的客户数量
		/// </summary>
		/// <param name="groupName"></param>
		/// <returns></returns>
		public int GetMemberGoupCount(string groupName)
		{
			// The count uses a substring match on each member's stored group text, not an exact
			// match on a list entry.
			string sqlStr = "select count(memberid) from sys_memberInfo where groupname like'%" + SqlText.Escape(groupName) + "%'";
			return Session.ExecuteScalarToInt(sqlStr);
		}

		/// <summary>
		/// 删除某分组并移除该分组
		/// </summary>
		/// <param name="id"></param>
		/// <param name="groupName"></param>
		public void DeleteMemberGroup(int id, string groupName)
		{
			// The group row is deleted first. Members are then fetched by substring match, and
			// only exact entries are removed from their lists; for example, deleting B turns
			// "A;B;C" into "A;C". Every fetched member is written back.
			Session.DeleteByWhere<Sys_MemberGruop>(" id =" + id);
			IList<Sys_MemberInfo> info = Session.GetEntityListByWhere<Sys_MemberInfo>("groupname like'%" + SqlText.Escape(groupName) + "%'");
			if (info != null && info.Count > 0)
			{
				foreach (Sys_MemberInfo item in info)
				{
					item.GroupName = string.Join(";", item.GroupName.Split(';').Where(g => g != groupName).ToArray());
					Session.UpdateByKey<Sys_MemberInfo>(item);
				}
			}
		}

		/// <summary>
		/// 获取一个分组对象
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public Sys_MemberGruop GetMemberGroupInfo(int id)
		{
			return Session.GetEntityByKey<Sys_MemberGruop>(id);
		}

	}
}
