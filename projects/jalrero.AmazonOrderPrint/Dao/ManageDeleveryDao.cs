using System;
using System.Collections.Generic;
using jalrero.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;

namespace jalrero.AmazonOrderPrint.Dao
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
		/// Clears the old default of the same shop (no shop counts as 0) before setting the new one. If the second statement fails, no
		/// address is left as default.
		/// </summary>
		public void SetDefult(int id)
		{
			string sql1 = "update  Bill_deliveryAddress set isDefault=0 where isDefault=1 and coalesce(shopId,0) in (select coalesce(t.shopId,0) from (select shopId from Bill_deliveryAddress where id={0}) t)";
			string sql2 = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}", id);
			try
			{
				Session.ExecuteNonQuery(sql1, id);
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

		/// <summary>
		/// Prefers the shop's default sender and falls back to any sender of that shop. Returns
		/// null if the shop has none.
		/// </summary>
		public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
		{
			//先查询默认发货人，若没有默认发货人则查询第一条信息
			Bill_deliveryAddress deliveryAddress = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0} and isDefault=1", shopId);
			if (deliveryAddress == null)
			{
				deliveryAddress = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0}", shopId);
			}

			return deliveryAddress;
		}
	}
}
