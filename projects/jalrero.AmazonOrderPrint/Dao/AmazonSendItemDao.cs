using System.Collections.Generic;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;

namespace jalrero.AmazonOrderPrint.Dao
{
	public class AmazonSendItemDao : CommonBaseDao, IAmazonSendItemDao
	{
		/// <summary>
		/// Returns all items of one order, matched by bill_order_id.
		/// </summary>
		public IList<Bill_orderProduct> GetBillOrderProductList(int orderId)
		{
			return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
		}
	}
}
