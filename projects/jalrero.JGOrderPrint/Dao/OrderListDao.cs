// OrdersPrintDao and OrderListDao: the print dao that DownloadOfOrderDetailService (part 134) takes and keeps (it calls no member of it), and the
// list of the tool's orders that its order list view shows; no part of this tool holds them, after the other order tools' OrderListDao.
using System.Collections.Generic;
using jalrero.JGOrderPrint.DbEntity;
using jalrero.JGOrderPrint.IDao;

namespace jalrero.JGOrderPrint.Dao
{
    public class OrdersPrintDao : CommonBaseDao, IOrdersPrintDao
    {
    }

    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// 订单列表：网店（0 为全部网店）、订单状态（-1 为全部）、关键字（订单号、收货人或手机的一部分），按下单时间倒序
        /// </summary>
        public IList<Bill_order> GetOrderList(int shopId, int state, string keyWord)
        {
            string where = "1=1";
            List<object> parms = new List<object>();
            if (shopId > 0)
            {
                parms.Add(shopId);
                where += " and shopid={" + (parms.Count - 1) + "}";
            }
            if (state >= 0)
            {
                parms.Add(state);
                where += " and state={" + (parms.Count - 1) + "}";
            }
            if (!string.IsNullOrEmpty(keyWord))
            {
                parms.Add("%" + keyWord + "%");
                int n = parms.Count - 1;
                where += " and (ordercode like {" + n + "} or receivername like {" + n + "} or receivermobile like {" + n + "})";
            }
            where += " order by tradetime desc";
            return Session.GetEntityListByWhere<Bill_order>(where, parms.ToArray());
        }
    }
}
