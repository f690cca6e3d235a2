using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.Dao
{
	/// <summary>
	/// 短信模板修改Dao
	/// </summary>
	public class SMSTemplateChildManageDao : CommonBaseDao, ISMSTemplateChildManageDao
	{
		/// <summary>
		/// 根据模板ID获取模板
		/// </summary>
		/// <param name="templateId"></param>
		/// <returns></returns>
		public Sys_SmsTemplate GetTemplateById(int templateId)
		{
			return Session.GetEntityByKey<Sys_SmsTemplate>(templateId);
		}
		/// <summary>
		/// 根据类型获取默认模板
		/// </summary>
		/// <param name="templateType"></param>
		/// <returns></returns>
		public Sys_SmsTemplate GetDefaultTemplateByType(int templateType)
		{
			string where = "templatetype=" + templateType + " and isdefault=1";
			return Session.GetFristEntityByWhere<Sys_SmsTemplate>(where, null);
		}

		/// <summary>
		/// 获取用户信息
		/// </summary>
		/// <returns></returns>
		public Sys_UserInfo GetUserInfo()
		{
			return Session.GetFristEntityByWhere<Sys_UserInfo>("isUse=1", null);
		}

		/// <summary>
		/// 根据类型和模板意义获取短信模板
		/// </summary>
		/// <param name="templateType"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		public Sys_SmsTemplate GetTemplateByTypeAndMessage(int templateType, string message)
		{
			return Session.GetFristEntityByWhere<Sys_SmsTemplate>("templatetype=" + templateType + " and templateMessage='" + SqlText.Escape(message) + "'", null);
		}
		/// <summary>
		/// 插入短信模板
		/// </summary>
		/// <param name="template"></param>
		public void InsertTemplate(Sys_SmsTemplate template)
		{
			//将此类型的默认短信修改为false
			string updateStr = "update sys_smsTemplate set isdefault=0 where templatetype=" + template.TemplateType + " and isdefault=1";
			Session.ExecuteNonQuery(updateStr);
			Session.Insert<Sys_SmsTemplate>(template);
		}
	}
}
