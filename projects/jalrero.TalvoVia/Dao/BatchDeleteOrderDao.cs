// BatchDeleteOrderDao: no part of this tool holds it; written after the Amazon tool's BatchDeleteOrderDao (part 003), the tool its files follow.
using System;
using Renrafen.CommonUtil;
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.DbEntity;
using System.Collections.Generic;
using jalrero.TalvoVia.IDao;

namespace jalrero.TalvoVia.Dao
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
