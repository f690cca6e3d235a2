// BillOfLoadingDao: the products of the chosen orders for the bill of loading (提货单), after the Kuaishou tool's copy of the same name (no part
// of this tool holds it).
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.Dao
{
    public class BillOfLoadingDao : CommonBaseDao, IBillOfLoadingDao, IDaoBase
    {
        /// <summary>
        /// 订单（逗号分隔的订单Id）的商品
        /// </summary>
        public IList<Bill_orderProduct> GetBillProdect(string orderIds)
        {
            List<Bill_orderProduct> products = new List<Bill_orderProduct>();
            foreach (string id in orderIds.Split(','))
            {
                products.AddRange(Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0} order by id", Renrafen.CommonUtil.DataConvert.ToInt(id)));
            }
            return products;
        }
    }
}
