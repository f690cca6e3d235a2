/*
 * Saves member grade definitions. It either inserts the whole list as new rows in one call or
 * updates each grade by its key.
 */
using System.Collections.Generic;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.Dao
{
	/// <summary>
	/// 短信会员等级设置Dao
	/// </summary>
	public class SMSMemberGradeSetDao : CommonBaseDao, ISMSMemberGradeSetDao
	{
		/// <summary>
		/// 更新会员等级
		/// </summary>
		/// <param name="memberGradeList"></param>
		/// <param name="isCreat">是否创建等级</param>
		public void UpdateMemberGrade(IList<Sys_MemberGrade> memberGradeList, bool isCreat)
		{
			// A null or empty list does nothing.
			if (memberGradeList != null && memberGradeList.Count > 0)
			{
				if (isCreat)
				{
					Session.InsertList<Sys_MemberGrade>(memberGradeList);
				}
				else
				{
					foreach (Sys_MemberGrade item in memberGradeList)
					{
						Session.UpdateByKey<Sys_MemberGrade>(item);
					}


				}
			}
		}
	}
}
