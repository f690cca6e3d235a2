// BackUpOrderDataDao: this tool's copy of the JD tool's (projects/jalrero.JdOrderPrint/Dao/BackUpOrderDataDao.cs), the shipped orders (state 已发货) traded before a cut-off that
// 订单数据迁移 moves out of this tool's database: their count, a page of their ids and the removal of a page with its goods, the cut-off given as a parameter (no part of this tool holds it).
using System.Collections.Generic;
using System.Linq;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.Dao
{
    public class BackUpOrderDataDao : CommonBaseDao, IBackUpOrderDataDao
    {
        public int GetBackUpOrderDataTotalCount(string outTime)
        {
            return Session.ExecuteScalarToInt("select count(*) from bill_order where state = {0} and tradetime<{1}", (int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS, outTime);
        }

        public IList<int> GetBackUpOrderIds(string outTime, int pageNum, int pageSize)
        {
            return Session.GetEntityListByWhere<Bill_order>("state = {0} and tradetime<{1}", new object[] { (int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS, outTime }, new string[] { "id" }, pageNum, pageSize)
                .Select(o => o.Id).ToList();
        }

        /// <summary>
        /// 删除一页要迁移的订单及其商品
        /// </summary>
        public void DeleteOrders(string outTime, int pageNum, int pageSize)
        {
            foreach (int id in GetBackUpOrderIds(outTime, pageNum, pageSize))
            {
                Session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", id);
                Session.DeleteByKey<Bill_order>(id);
            }
        }
    }
}
