/*
 * Merges the products of the selected orders into one line per product for a bill of loading. The
 * order ids are joined into a comma-separated string for one DAO query. Rows that share product
 * name and sell property are then folded together, adding up their Nums and appending each source
 * order id to Ids.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IDao;
using jalrero.DDOrderPrint.IService;

namespace jalrero.DDOrderPrint.Service
{
    public class BillOfLoadingService : IBillOfLoadingService, IServiceBase
    {
        private IBillOfLoadingDao _dao;

        public BillOfLoadingService(IBillOfLoadingDao dao)
        {
            _dao = dao;
        }


        public IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders)
        {
            // Example: orders 12, 15 and 20 give "12,15,20," and the trailing comma is cut below.
            string orderIds = "";
            IList<Bill_orderProduct> resultTemp = null;
            for (int i = 0; i < selectedOrders.Count; i++)
            {
                orderIds += selectedOrders[i].Id;
                orderIds += ",";
            }
            // An empty selection never reaches the DAO and yields an empty list.
            if (orderIds.Length > 0)
            {
                orderIds = orderIds.Substring(0, orderIds.Length - 1);
                resultTemp = _dao.GetBillProdect(orderIds);
            }
            Dictionary<string, Bill_orderProduct> dic = new Dictionary<string, Bill_orderProduct>();
            if (resultTemp != null)
            {
                for (int i = 0; i < resultTemp.Count; i++)
                {
                    if (dic != null)
                    {
                        // The key is the product name joined directly to the sell property.
                        if (dic.ContainsKey(resultTemp[i].Productname + resultTemp[i].Productsellproperty))
                        {
                            // Merge example: rows for one key with Nums 2 from order 7 and 3 from
                            // order 9 become one entry with Nums 5 and Ids "7,9". The first row
                            // object from the DAO list is changed in place.
                            dic[resultTemp[i].Productname + resultTemp[i].Productsellproperty].Nums += (resultTemp[i].Nums);
                            dic[resultTemp[i].Productname + resultTemp[i].Productsellproperty].Ids += ",";
                            dic[resultTemp[i].Productname + resultTemp[i].Productsellproperty].Ids += resultTemp[i].Bill_order_id;

                        }
                        else
                        {
                            dic.Add(resultTemp[i].Productname + resultTemp[i].Productsellproperty, resultTemp[i]);
                            // Ids starts as the first row's own order id, overwriting whatever the
                            // DAO set.
                            dic[resultTemp[i].Productname + resultTemp[i].Productsellproperty].Ids = resultTemp[i].Bill_order_id.ToString();
                        }
                    }
                    else
                    {
                        dic.Add(resultTemp[i].Productname + resultTemp[i].Productsellproperty, resultTemp[i]);
                        dic[resultTemp[i].Productname + resultTemp[i].Productsellproperty].Ids = resultTemp[i].Bill_order_id.ToString();

                    }

                }
            }
            //  Dictionary 转 IList 
            IList<Bill_orderProduct> result = new List<Bill_orderProduct>();
            if (dic != null)
            {
                // The result is built from dic.Values, one element per distinct key.
                foreach (Bill_orderProduct billOrderProduct in dic.Values)
                {
                    result.Add(billOrderProduct);
                }
            }
            return result;
        }
    }
}    
