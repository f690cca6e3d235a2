// OrderListDao (factory part): the order list reads and writes that this tool's OrderListService calls and the Douyin shop tool's dao has not
// (no part of this tool holds its OrderListDao).
using System.Collections.Generic;
using System.Data;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.Dao
{
    public partial class OrderListDao
    {
        /// <summary>
        /// 订单的物流公司（订单号和物流公司id）
        /// </summary>
        public DataTable GetOrderInfo()
        {
            return Session.GetDataTable<Bill_order>("isdelete = 0", new object[0], new[] { "ordercode", "logisticscompanyid" });
        }

        /// <summary>
        /// 修改订单的物流公司id
        /// </summary>
        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            foreach (Bill_order order in Session.GetEntityListByWhere<Bill_order>("ordercode = {0}", orderCode))
            {
                order.Logisticscompanyid = companyId;
                Session.UpdateByKey<Bill_order>(order);
            }
        }

        /// <summary>
        /// 商城的配置信息
        /// </summary>
        public IList<Bill_MallMaskShop> GetMallMaskShop()
        {
            return Session.GetAllEntity<Bill_MallMaskShop>();
        }

        /// <summary>
        /// 按订单号取订单
        /// </summary>
        public Bill_order GetOrderByCode(string orderCode)
        {
            return Session.GetFristEntityByWhere<Bill_order>("ordercode = {0}", orderCode);
        }
    }
}
