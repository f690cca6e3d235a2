/*
 * Creates customer groups and checks group names for duplicates. When a new group is conditional
 * (GroupType 1), matching members are found by trade count, trade amount, a recent-trade time
 * window and grade. The group name is then added to each matching member's semicolon-separated
 * group list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.Dao
{
	/// <summary>
	/// <para>描 述: 短信新增客户分组Dao</para>
	/// </summary>
	public class SMSAddMemberGroupDao : CommonBaseDao, ISMSAddMemberGroupDao
	{
		/// <summary>
		/// 检查客户分组名是否重复
		/// </summary>
		/// <param name="groupName"></param>
		/// <returns></returns>
		public bool CheckGroupNameRepeat(string groupName)
		{
			// Returns true when a group with exactly this name already exists.
			Sys_MemberGruop info = Session.GetFristEntityByWhere<Sys_MemberGruop>("groupname='" + SqlText.Escape(groupName) + "'");

			if (info != null)
			{
				return true;
			}
			return false;

		}
		/// <summary>
		/// 添加分组
		/// </summary>
		/// <param name="membergroup"></param>
		public void AddMemberGroup(Sys_MemberGruop membergroup)
		{
			Session.Insert<Sys_MemberGruop>(membergroup);
			// Only conditional groups tag existing members. Groups of any other type are just
			// inserted.
			if (membergroup.GroupType == 1)
			{
				#region 为条件得客户添加客户分组
				string strSql = "";
				if (!string.IsNullOrEmpty(membergroup.TradeCount))
				{
					// TradeCount is appended as-is after the column name, so it must carry its own
					// comparison. For example, ">5" gives "paycount >5 and ".
					strSql += "paycount " + membergroup.TradeCount + " and ";
				}
				if (!string.IsNullOrEmpty(membergroup.TradeAccount))
				{
					strSql += "payaccount " + membergroup.TradeAccount + " and ";
				}

				// The time window is always applied, and both of its bounds are exclusive.
				strSql += "recentlyTime >'" + membergroup.RecentlyStartTime + "' and recentlyTime <'" + membergroup.RecentlyEndTime + "'";
				if (membergroup.MemberGrade > 0)
				{
					strSql += " and membergrades=" + membergroup.MemberGrade;
				}
				IList<Sys_MemberInfo> memberlist = Session.GetEntityListByWhere<Sys_MemberInfo>(strSql);
				if (memberlist != null && memberlist.Count > 0)
				{
					foreach (Sys_MemberInfo memberinfo in memberlist)
					{
						if (!string.IsNullOrEmpty(memberinfo.GroupName))
						{
							// The name is appended only when it is not already in the list. For
							// example, "A" becomes "A;B", while "A;B" stays unchanged.
							if (!memberinfo.GroupName.Split(';').Contains(membergroup.GroupName))
							{
								memberinfo.GroupName += ";" + membergroup.GroupName;
							}
						}
						else
						{
							memberinfo.GroupName = membergroup.GroupName;
						}
						Session.UpdateByKey<Sys_MemberInfo>(memberinfo);
					}
				}
				#endregion

			}
		}
	}
}
