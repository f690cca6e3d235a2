/*
 * Writes imported orders and their product lines through the inherited Session, and reads the
 * product catalog. The main path, InsertBillOrderAndProduct, pairs two dictionaries by key. For
 * each order with a non-empty order code, it removes any existing order with that code along with
 * its product lines, then inserts the new order to get its id. That id is stamped on the matching
 * product lines before they are inserted. The two delBillOrderByOrderCode overloads do different
 * things: the string one deletes orders by code, and the int one deletes product lines by order
 * id.
 */
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;

namespace jalrero.OrderSaleQuery.Dao
{
    public class OrderEnterDao:CommonBaseDao,IOrderEnterDao
    {

        public void InsertBillOrder(IList<Bill_order> orderList)
        {
            Session.InsertList<Bill_order>(orderList);
        }
        public void InsertBillOrderProduct(IList<Bill_orderProduct> orderproductList)
        {
            Session.InsertList<Bill_orderProduct>(orderproductList);
        }
        public DataTable getDataTableFromProduct()
        {
            // The where text "1=1" matches every row, so the table holds the whole product set.
            return Session.GetDataTable<Bill_product>("1=1");

        }
        public IList<Bill_product> getListFromProduct()
        {
            return Session.GetAllEntity<Bill_product>();
        }
        public IList<Bill_product> InsertBillProduct(IList<Bill_product> productList)
        {
            return Session.InsertList<Bill_product>(productList);
        }
        public Bill_product getBillProductById(int id)
        {
            return Session.GetFristEntityByWhere<Bill_product>("id={0}",id);
        }

        /// <summary>
        /// 根据订单编号删除订单
        /// </summary>
        public void delBillOrderByOrderCode(string orderCode)
        {
            Session.DeleteByWhere<Bill_order>("orderCode = {0}", orderCode);
        }
        /// <summary>
        /// 根据订单ID删除产品
        /// </summary>
        public void delBillOrderByOrderCode(int orderid)
        {
            Session.DeleteByWhere<Bill_orderProduct>("bill_order_id = {0}", orderid);
        }

        /// <summary>
        /// 根据订单编号查询订单
        /// </summary>
        public Bill_order getOrderByOrderCode(string orderCode)
        {
            return Session.GetFristEntityByWhere<Bill_order>("orderCode = {0}", orderCode);
        }

        /// <summary>
        /// 插入订单和产品
        /// </summary>
        public void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic)
        {
            foreach (string key in billOrderDic.Keys)
            {
                if (!string.IsNullOrEmpty(billOrderDic[key].Ordercode))
                {
                    Bill_order billorder = getOrderByOrderCode(billOrderDic[key].Ordercode);
                    // Only the first stored order with this code is fetched, and its Id is used
                    // for the product-line delete.
                    if (billorder != null)
                    {
                        // The old order's product lines are deleted by its Id, then the order rows
                        // with that code are deleted, so re-importing a code replaces the order
                        // instead of adding a second one.
                        delBillOrderByOrderCode(billorder.Id);
                        delBillOrderByOrderCode(billOrderDic[key].Ordercode);
                    }
                   // The new id comes from the entity returned by Session.Insert, and it must be
                   // known before the product lines are stamped and inserted.
                   int orderid = InsertSingleBillOrder(billOrderDic[key]);
                   // Orders with no matching key in billProductDic are inserted without product
                   // lines; orders with an empty Ordercode are skipped entirely, and their
                   // products with them.
                   if (billProductDic.ContainsKey(key))
                   {
                       foreach (Bill_orderProduct pr in billProductDic[key])
                       {
                           pr.Bill_order_id = orderid;
                       }
                       InsertBillOrderProduct(billProductDic[key]);
                   }
                }
            }
        }
        /// <summary>
        /// 插入单个订单
        /// </summary>
        public int InsertSingleBillOrder(Bill_order order)
        {
            return  Session.Insert<Bill_order>(order).Id;
        }
    }
}
