using System.Collections.Generic;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;

namespace jalrero.AmazonOrderPrint.Dao
{
	public class ChooseSalerDao : CommonBaseDao, IChooseSalerDao
	{
		/// <summary>
		/// 获取默认发货人
		/// </summary>
		/// <returns></returns>
		public Bill_deliveryAddress GetDefaultAddress()
		{
			// Returns the first default across all shops, not per shop.
			return Session.GetFristEntityByWhere<Bill_deliveryAddress>("isDefault=1");
		}

		public void SaveOrder(IList<Bill_order> orders)
		{
			if (orders == null || orders.Count < 1)
			{
				return;
			}

			foreach (var item in orders)
			{
				// Each order is updated by key. No rows are inserted.
				Session.UpdateByKey(item);
			}
		}

		public Bill_deliveryAddress GetDeliveryAddress(int id)
		{
			return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", id);
		}
	}
}
