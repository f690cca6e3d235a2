using System;
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;

namespace jalrero.AmazonOrderPrint.Dao
{
	public class BillOfLoadingDao : CommonBaseDao, IBillOfLoadingDao
	{
		/// <summary>
		/// orderIds is a comma list. Parts that are not integers are dropped, so "3, x,7" becomes
		/// "bill_order_id in (3,7)", and only parsed numbers reach the SQL.
		/// </summary>
		public IList<Bill_orderProduct> GetBillProdect(string orderIds)
		{
			var ids = new List<string>();
			foreach (var part in (orderIds ?? string.Empty).Split(','))
			{
				int id;
				if (int.TryParse(part.Trim(), out id))
				{
					ids.Add(id.ToString());
				}
			}
			string strWhere = "bill_order_id in (" + string.Join(",", ids) + ")";
			return Session.GetEntityListByWhere<Bill_orderProduct>(strWhere);
		}
	}
}
