// BatchEditSellerNoteDao: no part of this tool holds it; taken from the order query tool's (projects/jalrero.OrderSaleQuery/Dao/BatchEditSellerNoteDao.cs), the same class of this tool's family, in this tool's namespace.
using System.Collections.Generic;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.WeldeNo.Common;
using jalrero.Tool;

namespace jalrero.WeldeNo.Dao
{
    public class BatchEditSellerNoteDao : CommonBaseDao, IBatchEditSellerNoteDao
    {
        /// <summary>
        /// Null or empty input returns null rather than an empty list. The ids are ints, so they
        /// can be joined straight into the IN clause.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            if (orderCodeId == null || orderCodeId.Count < 1)
            {
                return null;
            }
            string wherehql = " id in (";
            foreach (var item in orderCodeId)
            {
                wherehql += item + ",";
            }
            wherehql = wherehql.TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(wherehql);
        }

        /// <summary>
        /// Results are ordered by productName.
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        public void Update(Bill_order billOrder)
        {
            Session.UpdateByKey<Bill_order>(billOrder);
        }
    }
}
