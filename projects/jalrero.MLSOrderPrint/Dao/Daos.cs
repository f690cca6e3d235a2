// PrintSetDao, ShipTemplateDao and OrderListDao: this tool's Daos that its services take; no part of this tool holds them. PrintSetDao after the
// Beike tool's (part 016), OrderListDao after the Beike tool's and the Renrendian list dao's (part 107) queries: the shop's orders for the main
// view and an order's goods for IxvonexApiService; ShipTemplateDao is the ship-template Dao PrintSetService keeps (it calls none of it).
using System.Collections.Generic;
using jalrero.MLSOrderPrint.DbEntity;
using jalrero.MLSOrderPrint.IDao;

namespace jalrero.MLSOrderPrint.Dao
{
    public class PrintSetDao : CommonBaseDao, IPrintSetDao
    {
        /// <summary>
        /// 查询打印设置（只有一行）
        /// </summary>
        public Bill_printSet GetPrintSet()
        {
            return Session.GetFristEntityByWhere<Bill_printSet>("1=1");
        }

        /// <summary>
        /// 修改和保存打印设置
        /// </summary>
        public void SavePrintSet(Bill_printSet entity)
        {
            Session.InsertOrUpdateByKey<Bill_printSet>(entity);
        }
    }

    public class ShipTemplateDao : CommonBaseDao, IShipTemplateDao
    {
    }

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
        /// 根据订单编号获取订单商品
        /// </summary>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }
    }
}
