// OrderListDao: the tool's order list (its downloaded bill_order rows), which the main view shows; no part of this tool holds it, written after
// the other order tools' OrderListDao (e.g. the Kuaishou tool's, part 254) with only the query the list needs.
using System.Collections.Generic;
using jalrero.JPOrderPrint.DbEntity;
using jalrero.JPOrderPrint.IDao;

namespace jalrero.JPOrderPrint.Dao
{
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// 获取订单：shopId 为0时取全部网店，state 小于0时取全部状态，订单编号模糊查询；不含已删除的，按下单时间倒序
        /// </summary>
        public IList<Bill_order> GetOrderList(int shopId, int state, string orderCode)
        {
            string where = "isdelete=0 and ({0}=0 or shopid={0}) and ({1}<0 or state={1}) and ordercode like {2} order by tradetime desc";
            return Session.GetEntityListByWhere<Bill_order>(where, shopId, state, "%" + (orderCode ?? string.Empty).Trim() + "%");
        }
    }
}
