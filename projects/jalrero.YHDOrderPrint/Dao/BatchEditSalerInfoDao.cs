/*
 * Reads orders, their product lines and delivery addresses through the shared Session. Each method
 * issues one query and returns the entities unchanged.
 */
namespace jalrero.YHDOrderPrint.Dao
{
    using jalrero.YHDOrderPrint.DbEntity;
    using jalrero.YHDOrderPrint.IDao;
    using Renrafen.DataUtil;
    using System.Collections.Generic;
    using System.Linq;

    public class BatchEditSalerInfoDao : CommonBaseDao, IBatchEditSalerInfoDao, Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// Builds the filter by hand from the ids, so [3,7,9] gives " id in (3,7,9)". A null or
        /// empty list returns null rather than an empty list, so callers must check for null.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            if ((orderCodeId == null) || (orderCodeId.Count < 1))
            {
                return null;
            }
            string sqlWhere = " id in (";
            foreach (var id in orderCodeId)
            {
                sqlWhere += id + ",";
            }
            sqlWhere = sqlWhere.TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(sqlWhere);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }
       
		public Bill_deliveryAddress GetBillDeliveryAddress(int addressId)
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", addressId);
        }
    }
}
