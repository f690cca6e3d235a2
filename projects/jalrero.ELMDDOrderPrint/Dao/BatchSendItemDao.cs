// BatchSendItemDao: the orders and goods that the ship dialogs (BatchSendItemService, BatchProductSendItemService) read and write; no part of
// this tool holds it, written after the Douyin and Pinduoduo tools' dao of the same name (parts 114, 124). A sub-order's waybill is its order's
// (bill_order.logisticsNo, several of a split order comma separated): this tool keeps no waybill record of its own.
using System.Collections.Generic;
using System.Linq;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IDao;

namespace jalrero.ELMDDOrderPrint.Dao
{
    public class BatchSendItemDao : CommonBaseDao, IBatchSendItemDao
    {
        /// <summary>
        /// 根据订单Id集合获取订单集合
        /// </summary>
        public IList<Bill_order> GetBillOrder(IList<int> listOrderId)
        {
            List<Bill_order> orders = new List<Bill_order>();
            foreach (int id in listOrderId)
            {
                Bill_order order = Session.GetEntityByKey<Bill_order>(id);
                if (order != null)
                {
                    orders.Add(order);
                }
            }
            return orders;
        }

        /// <summary>
        /// 写回订单的快递，有运单号的连运单号
        /// </summary>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            foreach (Bill_order item in billOrders)
            {
                if (!string.IsNullOrEmpty(item.Logisticsno))
                {
                    Session.ExecuteNonQuery("update bill_order set logisticsCompany={0}, logisticsCompanyId={1}, logisticsNo={2} where id={3}",
                        item.Logisticscompany, item.Logisticscompanyid, item.Logisticsno, item.Id);
                }
                else
                {
                    Session.ExecuteNonQuery("update bill_order set logisticsCompany={0}, logisticsCompanyId={1} where id={2}", item.Logisticscompany, item.Logisticscompanyid, item.Id);
                }
            }
        }

        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey<Bill_order>(order);
        }

        /// <summary>
        /// 通过快递单号查询本地未作废的订单
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0} and (isDelete=0 or isDelete is null)", logisticNo);
        }

        public IList<Bill_order> GetOrderList(string orderCode)
        {
            return Session.GetEntityListByWhere<Bill_order>("orderCode={0}", orderCode);
        }

        /// <summary>
        /// 订单的商品（子订单），带上它们发货要用的子订单号、网店、快递与运单号（订单的第一个运单号）
        /// </summary>
        public IList<Bill_orderProduct> GetOrderProduct(string orderCode)
        {
            Bill_order order = GetOrderList(orderCode).FirstOrDefault();
            IList<Bill_orderProduct> products = Session.GetEntityListByWhere<Bill_orderProduct>("orderCode={0}", orderCode);
            foreach (Bill_orderProduct product in products)
            {
                product.itemids = product.ChildOrderCode;
                if (order != null)
                {
                    product.Shopid = order.Shopid;
                    product.logistics_code = (order.Logisticsno ?? string.Empty).Split(',')[0];
                    product.logistics_companyId = order.Logisticscompanyid.ToString();
                }
            }
            return products;
        }

        /// <summary>
        /// 订单的运单号（拆单发货的多个以逗号分隔）
        /// </summary>
        public string GetLogisticNo(string orderCode)
        {
            return Session.ExecuteScalarToString("select logisticsNo from bill_order where orderCode={0}", orderCode);
        }
    }
}
