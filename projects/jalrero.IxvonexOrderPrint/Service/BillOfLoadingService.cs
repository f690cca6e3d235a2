/*
 * Merges the product lines of the selected orders into one row per product name plus sale
 * property, summing quantities and collecting the ids of the orders each row came from.
 */
using Ixvonex.Api.Response;
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using jalrero.IxvonexOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
namespace jalrero.IxvonexOrderPrint.Service
{
	/// <summary>
	/// 实现层
	/// </summary>
	public class BillOfLoadingService : IBillOfLoadingService, IServiceBase
	{
		#region 实体获取
		private IBillOfLoadingDao _dao;
		#endregion

		#region 构造函数
		public BillOfLoadingService(IBillOfLoadingDao dao)
		{
			_dao = dao;
		}
		#endregion

		#region IBillOfLoading 成员
		/// <summary>
		/// 获取详细单
		/// </summary>
		/// <param name="selectedOrders"></param>
		/// <returns></returns>
		public IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders)
		{
			// Orders 5 and 7 give "5,7," and the trailing comma is cut; an empty selection leaves
			// ids empty, skips the DAO call and returns an empty list.
			string ids = "";

			for (int i = 0; i < selectedOrders.Count; i++)
			{
				ids += selectedOrders[i].Id.ToString();
				ids += ",";
			}

			IList<Bill_orderProduct> listData = null;
			if (ids.Length > 0)
			{
				ids = ids.Substring(0, ids.Length - 1);
				listData = _dao.GetBillProdect(ids);
			}

			Dictionary<string, Bill_orderProduct> dicProduct = new Dictionary<string, Bill_orderProduct>();
			if (listData != null)
			{
				for (int i = 0; i < listData.Count; i++)
				{

					if (dicProduct != null)
					{

						//相同 把数量相加
						if (dicProduct.ContainsKey(listData[i].Productname + listData[i].Productsellproperty))
						{
							dicProduct[listData[i].Productname + listData[i].Productsellproperty].Nums += listData[i].Nums;
							dicProduct[listData[i].Productname + listData[i].Productsellproperty].Ids += ",";
							dicProduct[listData[i].Productname + listData[i].Productsellproperty].Ids += listData[i].Bill_order_id.ToString();
						}
						else
						{
							// The first row with a key is itself the accumulator, so the returned
							// rows are the DAO's objects with Nums and Ids changed in place.
							dicProduct.Add(listData[i].Productname + listData[i].Productsellproperty, listData[i]);
							dicProduct[listData[i].Productname + listData[i].Productsellproperty].Ids = listData[i].Bill_order_id.ToString();
						}
					}
					else
					{
						dicProduct.Add(listData[i].Productname + listData[i].Productsellproperty, listData[i]);
						dicProduct[listData[i].Productname + listData[i].Productsellproperty].Ids = listData[i].Bill_order_id.ToString();
					}
				}
			}

			IList<Bill_orderProduct> list = new List<Bill_orderProduct>();
			if (dicProduct != null)
			{
				foreach (Bill_orderProduct product in dicProduct.Values)
				{
					list.Add(product);
				}
			}

			return list;
		}
		#endregion
	}
}
