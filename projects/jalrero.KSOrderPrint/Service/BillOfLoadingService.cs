/*
 * Builds a loading-bill product summary for the selected orders. It loads their product rows
 * through the DAO and merges rows that share a product name and sell property. The quantities of
 * merged rows are added together, and the ids of the orders they came from are joined with commas
 * in Ids.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.DbEntity;

namespace jalrero.KSOrderPrint.Service
{
    public class BillOfLoadingService : IBillOfLoadingService, IServiceBase
    {
        private IBillOfLoadingDao _dao = null;
        public BillOfLoadingService(IBillOfLoadingDao dao)
        {
            _dao = dao;
        }
        /// <summary>
        /// selectedOrders must be non-null. With no orders, the DAO is not called and an empty list
        /// is returned.
        /// </summary>
        public IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders)
        {
            string orderIds = "";
            IList<Bill_orderProduct> orderProductList = null;
            // Builds the id text: for example, orders 12 and 15 give "12,15," and the trailing
            // comma is cut off below.
            for (int i = 0; i < selectedOrders.Count; i++)
            {
                orderIds = orderIds+selectedOrders[i].Id;
                orderIds = orderIds + ",";
            }
            if (orderIds.Length > 0)
            {
                orderIds = orderIds.Substring(0, orderIds.Length - 1);
                orderProductList=_dao.GetBillProdect(orderIds);
            }
            Dictionary<string, Bill_orderProduct> productList = new Dictionary<string, Bill_orderProduct>();
            if (orderProductList != null)
            {
                for (int i = 0; i < orderProductList.Count; i++)
                {

                    if (productList != null)
                    {
                        // Rows are keyed by Productname followed by Productsellproperty. Example:
                        // rows (Tee, Red, 2 pcs, order 5) and (Tee, Red, 3 pcs, order 7) become
                        // one entry with Nums 5 and Ids "5,7".
                        if (productList.ContainsKey(orderProductList[i].Productname + orderProductList[i].Productsellproperty))
                        {
                            productList[orderProductList[i].Productname + orderProductList[i].Productsellproperty].Nums = productList[orderProductList[i].Productname + orderProductList[i].Productsellproperty].Nums
                                 + orderProductList[i].Nums;
                            productList[orderProductList[i].Productname + orderProductList[i].Productsellproperty].Ids = productList[orderProductList[i].Productname + orderProductList[i].Productsellproperty].Ids + ",";
                            productList[orderProductList[i].Productname + orderProductList[i].Productsellproperty].Ids = productList[orderProductList[i].Productname + orderProductList[i].Productsellproperty].Ids
                                 + orderProductList[i].Bill_order_id;
                        }
                        else
                        { productList.Add(orderProductList[i].Productname + orderProductList[i].Productsellproperty, orderProductList[i]);
                        // The first row for a key is stored as is and becomes the merged entry, so
                        // the DAO's row object itself is changed. Its Ids starts as its own order
                        // id.
                        productList[orderProductList[i].Productname + orderProductList[i].Productsellproperty].Ids = orderProductList[i].Bill_order_id.ToString();
                        }
                    }
                    else
                    {
                        productList.Add(orderProductList[i].Productname + orderProductList[i].Productsellproperty, orderProductList[i]);
                        productList[orderProductList[i].Productname + orderProductList[i].Productsellproperty].Ids = orderProductList[i].Bill_order_id.ToString();
                    }
                }
            }
           
            // Returns the merged entries, one per distinct key.
            IList<Bill_orderProduct> newProductList = new List<Bill_orderProduct>();
            if (productList != null)
            {
                foreach (Bill_orderProduct p in productList.Values)
                {
                    newProductList.Add(p);
                }
            }
            return newProductList;
        }
    }
}
