// OrdersPrintDao: what the delivery-note print (PrintDeleverBaseService) reads of a purchase order: its messages (bill_orderMessage), products, sender address and
// product short names; no part of this tool holds it, written after the Taobao tool's OrdersPrintDao (part 174) for this tool's tables;
// with what the express-slip print and the e-waybill jobs of OrdersPrintPresenter read and write: the orders, their split-waybill records.
using System.Collections.Generic;
using System.Linq;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IDao;

namespace jalrero.CaiGouDan.Dao
{
    public class OrdersPrintDao : CommonBaseDao, IOrdersPrintDao
    {
        public string ToolCode { get; set; }

        /// <summary>
        /// 采购单留言（按时间连在一起）
        /// </summary>
        public string GetMessage(int orderId)
        {
            return string.Join(" ", Session.GetEntityListByWhere<Bill_orderMessage>("orderId = {0} order by messageTime", orderId).Select(m => m.MessageContent));
        }

        public IList<Bill_orderProduct> GetBillOrderProducts(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
        }

        public Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(deliveryAddressId);
        }

        public IList<Bill_itemShortName> GetAllShortName()
        {
            return Session.GetEntityListByWhere<Bill_itemShortName>();
        }

        public Bill_order GetOrder(int orderId)
        {
            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey(order);
        }

        /// <summary>
        /// 同一运单号的订单
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticsNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo = {0}", logisticsNo);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("orderCode = {0}", orderCode);
        }

        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount logisticsNoCount)
        {
            // An Id above zero is taken as an existing row; zero inserts a new one.
            if (logisticsNoCount.Id > 0)
            {
                Session.UpdateByKey(logisticsNoCount);
            }
            else
            {
                Session.Insert(logisticsNoCount);
            }
        }
    }
}
