/*
 * Looks up orders for single-message sending. The filter always has a lower bound on trade time
 * and an order state, plus optional shop, order code, mobile and receiver-name conditions. Matches
 * are appended to a list the caller supplies.
 */
using System.Collections.Generic;
using Renrafen.DataUtil;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.Dao
{
	/// <summary>
	/// <para>描 述: 单条短信发送Dao</para>
	/// </summary>
	public class SMSBillMessageSendDao : CommonBaseDao, ISMSBillMessageSendDao
	{

		/// <summary>
		/// 获取订单信息
		/// </summary>
		/// <param name="session"></param>
		/// <param name="shopId"></param>
		/// <param name="orderCode"></param>
		/// <param name="receicverName"></param>
		/// <param name="tradeTime"></param>
		/// <param name="orderState"></param>
		/// <param name="orderList"></param>
		/// <param name="mobile"></param>
		public void GetBillOrderList(Session session, int shopId, string orderCode, string receicverName, string tradeTime, int orderState, ref IList<Bill_order> orderList, string mobile)
		{
			// tradeTime is compared as quoted text and must be strictly later than the given
			// value. The state condition is always present.
			string where = "tradeTime >'" + SqlText.Escape(tradeTime) + "' and state=" + orderState + "";
			// A shopId of zero or less drops the shop filter.
			if (shopId > 0)
			{
				where += " and shopid =" + shopId;
			}
			if (!string.IsNullOrEmpty(orderCode))
			{
				where += " and orderCode = '" + SqlText.Escape(orderCode) + "'";
			}
			if (!string.IsNullOrEmpty(mobile))
			{
				where += " and receiverMobile ='" + SqlText.Escape(mobile) + "'";
			}
			// The receiver name is matched as a substring. The isdelete=0 condition is added only
			// together with this name filter.
			if (!string.IsNullOrEmpty(receicverName))
			{
				where += " and receiverName like '%" + SqlText.Escape(receicverName) + "%' and isdelete=0";
			}
			// Only the listed columns are requested for each order.
			IList<Bill_order> tempOrderList = session.GetEntityListByWhere<Bill_order>(where, null, new string[] { "id", "shopid", "receivername","buyerNick", "receivermobile", "tradetime", "state", "ordercode" });
			if (tempOrderList != null && tempOrderList.Count > 0)
			{
				// Results are added to the caller's list, which must already exist. Any earlier
				// contents of that list are kept.
				foreach (Bill_order item in tempOrderList)
				{
					if (item != null)
					{
						orderList.Add(item);
					}
				}
			}
		}


	}
}
