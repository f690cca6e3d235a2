/*
 * Stores imported orders and their products. The main path, InsertBillOrderAndProduct, walks two
 * dictionaries that use the same keys. For each order it removes any stored order with the same
 * order code along with that order's products, inserts the new order to get its generated id,
 * stamps that id onto the matching product list, and inserts the products. The other methods are
 * single Session calls for bulk inserts, product lookups, and the deletes and lookups that this
 * path uses.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using System.Data;

namespace jalrero.OrderSaleCount.Dao
{
    public class OrderEnterDao:CommonBaseDao,IOrderEnterDao
    {

        public void InsertBillOrder(IList<Bill_order> orderList)
        {
            Session.InsertList(orderList);
        }

        public void InsertBillOrderProduct(IList<Bill_orderProduct> orderproductList)
        {
            Session.InsertList(orderproductList);
        }

        public DataTable getDataTableFromProduct()
        {
            // "1=1" places no condition on the query, so the table holds every product row.
            return Session.GetDataTable<Bill_product>("1=1");
        }

        public IList<Bill_product> getListFromProduct()
        {
            return Session.GetAllEntity<Bill_product>();
        }

        public IList<Bill_product> InsertBillProduct(IList<Bill_product> productList)
        {
           // Returns the list that Session.InsertList gives back.
           return Session.InsertList(productList);
        }

        public Bill_product getBillProductById(int id)
        {
            return Session.GetFristEntityByWhere<Bill_product>("id={0}", id);
        }

        public void delBillOrderByOrderCode(string orderCode)
        {
            Session.DeleteByWhere<Bill_order>("orderCode = {0}", orderCode);
        }
        /// <summary>
        /// This overload takes an order id and deletes the product rows with that bill_order_id,
        /// not the order row.
        /// </summary>
        public void delBillOrderByOrderCode(int orderid)
        {
            Session.DeleteByWhere<Bill_orderProduct>("bill_order_id = {0}", orderid);
        }

        public Bill_order getOrderByOrderCode(string orderCode)
        {
            return Session.GetFristEntityByWhere<Bill_order>("orderCode = {0}", orderCode);
        }
        public void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic)
        {
            foreach (string key in billOrderDic.Keys)
            {
                // An order with a null or empty order code is skipped, and so is its product list.
                if (string.IsNullOrEmpty(billOrderDic[key].Ordercode))
                {
                    continue;
                }
                //有同样订单
                Bill_order bill_Order = getOrderByOrderCode(billOrderDic[key].Ordercode);
                // When an order with this code already exists, its products are deleted by its id,
                // and then every order row with the code is deleted. Re-importing an order
                // therefore replaces the stored order instead of adding a second one.
                if (bill_Order != null)
                {
                    //删除商品
                    delBillOrderByOrderCode(bill_Order.Id);
                    //删除订单
                    delBillOrderByOrderCode(billOrderDic[key].Ordercode);
                }
                // The id returned by the insert is written into each product's Bill_order_id
                // before the products are inserted. A key with no entry in billProductDic inserts
                // just the order.
                int id = InsertSingleBillOrder(billOrderDic[key]);
                if (billProductDic.ContainsKey(key))
                {
                    foreach (Bill_orderProduct orderProduct in billProductDic[key])
                    {
                        orderProduct.Bill_order_id = id;
                    }
                    InsertBillOrderProduct(billProductDic[key]);
                }
            }
        }
        public int InsertSingleBillOrder(Bill_order order){
           // Returns the Id of the entity that Session.Insert hands back.
           return Session.Insert<Bill_order>(order).Id;
        }
        
    }
}
