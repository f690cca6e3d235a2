using System;
using Renrafen.ToolBox.Winform;
using Renrafen.CommonUtil;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IDao;

namespace jalrero.AmazonOrderPrint.Dao
{
	public class BatchDeleteOrderDao : CommonBaseDao, IBatchDeleteOrderDao
	{
		/// <summary>
		/// Each id is deleted in its own try, so one failure is logged and the rest still run. The
		/// order row goes before its items.
		/// </summary>
		public void Delete(IList<int> orderCodeId)
		{
			if (orderCodeId == null)
			{
				return;
			}

			foreach (var item in orderCodeId)
			{
				try
				{
					this.Session.DeleteByKey<Bill_order>(item);
					this.Session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", item);
				}
				catch (Exception ex)
				{
					Log.WriteLog("删除订单:" + item + " 失败!" + ex.Message);
				}
			}
		}

	}
}
