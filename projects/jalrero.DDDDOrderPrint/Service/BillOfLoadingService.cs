/*
 * Collapses the products of the selected orders into one row per product name plus sell property,
 * summing Nums and recording the source order ids in Ids.
 */
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.DDDDOrderPrint.Service
{
    public class BillOfLoadingService : IBillOfLoadingService, IServiceBase
    {
        private IBillOfLoadingDao _dao;
        public BillOfLoadingService(IBillOfLoadingDao dao)
        {
            _dao = dao;
        }
        /// <summary>
        /// Order ids are joined with commas and the trailing comma is removed, so orders 7 and 9
        /// give "7,9". An empty selection skips the DAO call and returns an empty list.
        /// </summary>
        public IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders)
        {
            string ids = "";
            IList<Bill_orderProduct> billOrderProductsList = null; //订单商品集合
            for (int i = 0; i < selectedOrders.Count; i++)
            {
                ids += selectedOrders[i].Id;
                ids += ",";
            }
            if (ids.Length > 0)
            {
                ids = ids.Substring(0, ids.Length - 1);
                billOrderProductsList = _dao.GetBillProdect(ids);
            }

            Dictionary<string, Bill_orderProduct> value = new Dictionary<string, Bill_orderProduct>();

            if (billOrderProductsList != null)
            {
                for (int i = 0; i < billOrderProductsList.Count; i++)
                {
                    if (value != null)
                    {
                        // The key is Productname and Productsellproperty concatenated. The first
                        // row for a key is kept and changed in place: rows from order 7 with Nums
                        // 2 and order 9 with Nums 3 merge into that first object, giving Nums 5
                        // and Ids "7,9".
                        if (value.ContainsKey(billOrderProductsList[i].Productname + billOrderProductsList[i].Productsellproperty))
                        {
                            value[billOrderProductsList[i].Productname + billOrderProductsList[i].Productsellproperty].Nums += billOrderProductsList[i].Nums;
                            value[billOrderProductsList[i].Productname + billOrderProductsList[i].Productsellproperty].Ids += ",";
                            value[billOrderProductsList[i].Productname + billOrderProductsList[i].Productsellproperty].Ids += billOrderProductsList[i].Bill_order_id;
                        }
                        else
                        {
                            value.Add(billOrderProductsList[i].Productname + billOrderProductsList[i].Productsellproperty, billOrderProductsList[i]);
                            // Ids is set to this row's own order id so later merges for the same
                            // key append to it.
                            value[billOrderProductsList[i].Productname + billOrderProductsList[i].Productsellproperty].Ids = billOrderProductsList[i].Bill_order_id.ToString();
                        }
                    }
                    else
                    {
                        value.Add(billOrderProductsList[i].Productname + billOrderProductsList[i].Productsellproperty, billOrderProductsList[i]);
                        value[billOrderProductsList[i].Productname + billOrderProductsList[i].Productsellproperty].Ids = billOrderProductsList[i].Bill_order_id.ToString();
                    }
                }
            }
            // Copies the merged rows out of the dictionary into the returned list.
            IList<Bill_orderProduct> newBill_orderProductsList = new List<Bill_orderProduct>();
            if (value != null)
            {
                foreach (Bill_orderProduct item in value.Values)
                {
                    newBill_orderProductsList.Add(item);
                }
            }
            return newBill_orderProductsList;
        }
    }
}
