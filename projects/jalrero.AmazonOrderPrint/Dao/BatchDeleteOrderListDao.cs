using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Winform;
using Renrafen.CommonUtil;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;

namespace jalrero.AmazonOrderPrint.Dao
{
	public class BatchDeleteOrderListDao : CommonBaseDao, IBatchDeleteOrderListDao
	{
		/// <summary>
		/// A shopid of zero or less means all shops. For example, shopid 5 gives "shopId=5 and
		/// TradeTime&lt;{0}".
		/// </summary>
		public IList<Bill_order> GetOrderList(string time, int shopid)
		{
			string where = string.Empty;
			if (shopid > 0)
			{
				where = where + "shopId=" + shopid + " and ";
			}
			where = where + "TradeTime<{0}";

			// Only id and ordercode are loaded, which is enough for DeleteOrder.
			string[] columnNames = new string[] { "id", "ordercode" };

			return Session.GetEntityListByWhere<Bill_order>(where, new object[] { time }, columnNames);
		}

		/// <summary>
		/// Items are removed before the order row. A failure is logged and swallowed.
		/// </summary>
		public void DeleteOrder(Bill_order order)
		{
			try
			{
				this.Session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", order.Id);
				this.Session.DeleteByKey(order);
			}
			catch (Exception ex)
			{
				Log.WriteLog("删除订单:" + order.Ordercode + " 失败!" + ex.Message);
			}
		}
	}
}
