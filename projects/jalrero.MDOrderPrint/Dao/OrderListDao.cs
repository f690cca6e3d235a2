// OrderListDao: the tool's order list (its downloaded bill_order rows) and an order's goods, which the main view and the ship service
// (WMApiService, through OrderListService) read; no part of this tool holds it, written after the Weimob tool's OrderListDao.
using System.Collections.Generic;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.IDao;

namespace jalrero.MDOrderPrint.Dao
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

        /// <summary>
        /// 订单的商品（按订单编号）
        /// </summary>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            Bill_order order = Session.GetFristEntityByWhere<Bill_order>("ordercode={0}", orderCode);
            if (order == null)
            {
                return new List<Bill_orderProduct>();
            }
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id);
        }
    }

    /// <summary>
    /// 按网点下载快递的Dao：DownloadDeleveryByShopService 接收它（服务的方法体为空，不调用它）
    /// </summary>
    public class DownloadDeleveryByShopDao : CommonBaseDao, IDownloadDeleveryByShopDao
    {
    }
}
