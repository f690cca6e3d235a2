// OrderListDao: the tool's order list (its downloaded bill_order rows), which the main view shows; no part of this tool holds it, written after
// the other order tools' OrderListDao (e.g. the Kuaishou tool's, part 254) with only the query the list needs.
using System.Collections.Generic;
using jalrero.Zhe800OrderPrint.DbEntity;
using jalrero.Zhe800OrderPrint.IDao;

namespace jalrero.Zhe800OrderPrint.Dao
{
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// 获取网店的订单（shopId 为0时取全部网店），不含已删除的，按下单时间倒序
        /// </summary>
        public IList<Bill_order> GetOrderList(int shopId)
        {
            if (shopId > 0)
            {
                return Session.GetEntityListByWhere<Bill_order>("isdelete=0 and shopid={0} order by tradetime desc", shopId);
            }
            return Session.GetEntityListByWhere<Bill_order>("isdelete=0 order by tradetime desc");
        }
    }
}
