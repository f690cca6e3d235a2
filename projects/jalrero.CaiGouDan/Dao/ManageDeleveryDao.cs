// ManageDeleveryDao: no part of this tool holds it; written after the FCC tool's ManageDeleveryDao (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using System;
using System.Collections.Generic;
using jalrero.Common;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IDao;

namespace jalrero.CaiGouDan.Dao
{
	public class ManageDeleveryDao : CommonBaseDao, IManageDeleveryDao
	{
		public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
		{
			return Session.GetAllEntity<Bill_deliveryAddress>();
		}

		/// <summary>
		/// A failed delete is only logged. Callers are not told.
		/// </summary>
		public void Delete(int id)
		{
			try
			{
				Session.DeleteByKey<Bill_deliveryAddress>(id);
			}
			catch (Exception ex)
			{
				Renrafen.CommonUtil.Log.WriteLog("执行删除:" + id + " 失败。" + ex);
			}
		}

		/// <summary>
		/// Clears the old default before setting the new one. If the second statement fails, no
		/// address is left as default.
		/// </summary>
		public void SetDefult(int id)
		{
			string sql1 = "update  Bill_deliveryAddress set isDefault=0 where isDefault=1";
			string sql2 = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}", id);
			try
			{
				Session.ExecuteNonQuery(sql1);
				Session.ExecuteNonQuery(sql2);
			}
			catch (Exception ex)
			{
				Renrafen.CommonUtil.Log.WriteLog("执行修改:Bill_deliveryAddress " + id + " 失败。" + ex);
			}
		}

		public Bill_deliveryAddress GetBillDeliveryAddress(int id)
		{
			return Session.GetEntityByKey<Bill_deliveryAddress>(id);
		}
		
		/// <summary>
		/// 抢单_发货人信息管理_保存
		/// </summary>
		/// <param name="billDeliveryAddress"></param>
		public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
		{
			if (billDeliveryAddress == null)
			{
				return;
			}

			try
			{
				Session.InsertOrUpdateByKey<Bill_deliveryAddress>(billDeliveryAddress);
			}
			catch (Exception ex)
			{
				Renrafen.CommonUtil.Log.WriteLog("执行修改: " + billDeliveryAddress.Id + " 失败。" + ex);
			}
		}
	}
}
