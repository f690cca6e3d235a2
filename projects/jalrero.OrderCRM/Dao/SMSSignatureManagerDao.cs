using System;
using System.Collections.Generic;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.Dao
{
	/// <summary>
	/// <para> 描 述: 短信签名管理Dao实现类</para>
	/// </summary>
	public class SMSSignatureManagerDao : CommonBaseDao, ISMSSignatureManagerDao
	{
		/// <summary>
		/// 获取全部签名列表
		/// </summary>
		/// <returns></returns>
		public IList<Sys_SmsSignature> GetAllSignatureList()
		{
			return Session.GetAllEntity<Sys_SmsSignature>();
		}
		/// <summary>
		/// 保存或修改签名
		/// </summary>
		/// <param name="sign"></param>
		/// <param name="isUp"></param>
		public void SaveSignature(Sys_SmsSignature sign, bool isUp)
		{
			if (sign != null)
			{
				if (isUp)
				{
					sign.ModifyTime = DateTime.Now;
					Session.UpdateByKey(sign);
				}
				else
				{
					sign.ModifyTime = DateTime.Now;
					Session.Insert<Sys_SmsSignature>(sign);
				}
			}
		}
		/// <summary>
		/// 根据Id删除指定签名
		/// </summary>
		/// <param name="id"></param>
		public void DeleteSignatureById(int id)
		{
			Session.DeleteByKey<Sys_SmsSignature>(id);
		}
		/// <summary>
		/// 查重（数据库中是否有是否有这个签名）
		/// </summary>
		/// <param name="signatureName"></param>
		/// <returns></returns>
		public Sys_SmsSignature CheckIsHave(string signatureName)
		{
			return Session.GetFristEntityByWhere<Sys_SmsSignature>("signaturename='" + SqlText.Escape(signatureName) + "'", null);
		}
	}
}
