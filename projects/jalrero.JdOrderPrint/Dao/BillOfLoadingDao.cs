// BillOfLoadingDao: the dao of BillOfLoadingService (提货单: the chosen orders' products), which no part of this tool holds; after the Amazon tool's (part 003).
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;

namespace jalrero.JdOrderPrint.Dao
{
    public class BillOfLoadingDao : CommonBaseDao, IBillOfLoadingDao
    {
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
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id in (" + string.Join(",", ids) + ")");
        }
    }
}
