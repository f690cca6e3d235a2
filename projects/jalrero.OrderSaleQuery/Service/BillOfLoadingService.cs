/*
 * Builds a combined product list for the selected orders. Lines that share a product name and sell
 * property are merged, so each merged line carries the summed quantity and the comma-separated ids
 * of the orders it came from.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleQuery.Service
{
    public class BillOfLoadingService : IBillOfLoadingService, IServiceBase
    {
        private IBillOfLoadingDao _dao;

        public BillOfLoadingService(IBillOfLoadingDao dao)
        {
            _dao = dao;
        }
        /// <summary>
        /// selectedOrders must not be null. An empty selection skips the DAO and returns an empty
        /// list.
        /// </summary>
        public IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders)
        {
            string ids = "";
            IList<Bill_orderProduct> productList = null;
            // Example: orders 5 and 7 build "5,7,", and the Substring below drops the trailing
            // comma to give "5,7".
            for (int i = 0; i < selectedOrders.Count; i++)
            {
                ids = ids + selectedOrders[i].Id;
                ids += ",";
            }
            if (ids.Length > 0)
            {
                ids = ids.Substring(0, ids.Length - 1);
                productList = _dao.GetBillProdect(ids);
            }
            Dictionary<string, Bill_orderProduct> dicProduct = new Dictionary<string,Bill_orderProduct>();
            if (productList != null)
            {
                for (int i = 0; i < productList.Count; i++)
                {
                    if (dicProduct != null)
                    {
                        // The key is the name and the sell property joined with no separator.
                        if (dicProduct.ContainsKey(productList[i].Productname + productList[i].Productsellproperty))
                        {
                            // Merging changes the first product object seen for the key: its Nums
                            // grows and its Ids gains another order id.
                            dicProduct[productList[i].Productname + productList[i].Productsellproperty].Nums += productList[i].Nums;
                            dicProduct[productList[i].Productname + productList[i].Productsellproperty].Ids += ",";
                            dicProduct[productList[i].Productname + productList[i].Productsellproperty].Ids += productList[i].Bill_order_id;
                        }
                        else
                        {
                            dicProduct.Add(productList[i].Productname + productList[i].Productsellproperty, productList[i]);
                            // Example: "Tea"/"Red" with 2 units in order 5 and 3 units in order 7
                            // ends as one entry with Nums 5 and Ids "5,7".
                            dicProduct[productList[i].Productname + productList[i].Productsellproperty].Ids = productList[i].Bill_order_id.ToString();
                        }
                    }
                    else
                    {
                        dicProduct.Add(productList[i].Productname + productList[i].Productsellproperty, productList[i]);
                        dicProduct[productList[i].Productname + productList[i].Productsellproperty].Ids = productList[i].Bill_order_id.ToString();
                    }
                }                
            }
            IList<Bill_orderProduct> productIL = new List<Bill_orderProduct>();
            if (dicProduct != null)
            {
                foreach (var p in dicProduct.Values)
                {
                    productIL.Add(p);
                }
            }
            return productIL;
        }
    }
}
