/*
 * Merges the products of a set of selected orders into one pick list. The order ids are joined
 * into a comma list and the DAO returns the product rows of those orders. Rows with the same
 * product name and sell property are then folded into one entry, whose quantity is summed and
 * whose Ids field gathers the order ids it came from. The service holds no state beyond the DAO it
 * is given.
 */
using System.Collections.Generic;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
namespace jalrero.CCJOrderPrint.Service
{
    /// <summary>
    /// 捡货单服务类
    /// </summary>
    public class BillOfLoadingService : IBillOfLoadingService
    {
        /// <summary>
        /// Set once by the constructor and used here only by GetBillProdect.
        /// </summary>
        private IBillOfLoadingDao _dao;

        public BillOfLoadingService(IBillOfLoadingDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取捡货单商品列表
        /// </summary>
        /// <param name="selectedOrders">选择的订单</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders)
        {
            // Builds a comma-separated id list, e.g. orders 12, 15 and 20 give "12,15,20,"; the
            // trailing comma is cut off below before the DAO call.
            string orderIdList = "";
            IList<Bill_orderProduct> billProductList = null;
            for (int i = 0; i < selectedOrders.Count; i++)
            {
                orderIdList += selectedOrders[i].Id;
                orderIdList += ",";
            }
            // With no selected orders the string stays empty and the DAO is not called.
            // billProductList then stays null, so the method returns an empty list.
            if (orderIdList.Length > 0)
            {
                orderIdList = orderIdList.Substring(0, (orderIdList.Length - 1));
                billProductList = _dao.GetBillProdect(orderIdList);
            }
            // Keys are the product name and sell property joined without a separator. The first
            // row seen for a key is stored itself, so later rows with that key add their Nums and
            // order id onto that same object. For example, rows (Tee, Red, 2, order 12) and (Tee,
            // Red, 3, order 15) become one entry with Nums 5 and Ids "12,15".
            Dictionary<string, Bill_orderProduct> dicBillProduct = new Dictionary<string, Bill_orderProduct>();
            if (billProductList != null)
            {
                for (int i = 0; i < billProductList.Count; i++)
                {
                    if (dicBillProduct != null)
                    {
                        if (dicBillProduct.ContainsKey(billProductList[i].Productname + billProductList[i].Productsellproperty))
                        {
                            dicBillProduct[billProductList[i].Productname + billProductList[i].Productsellproperty].Nums += billProductList[i].Nums;
                            dicBillProduct[billProductList[i].Productname + billProductList[i].Productsellproperty].Ids += ",";
                            dicBillProduct[billProductList[i].Productname + billProductList[i].Productsellproperty].Ids += billProductList[i].Bill_order_id;
                        }
                        else
                        {
                            dicBillProduct.Add(billProductList[i].Productname + billProductList[i].Productsellproperty, billProductList[i]);
                            dicBillProduct[billProductList[i].Productname + billProductList[i].Productsellproperty].Ids = billProductList[i].Bill_order_id.ToString();
                        }
                    }
                    else
                    {
                        dicBillProduct.Add(billProductList[i].Productname + billProductList[i].Productsellproperty, billProductList[i]);
                        dicBillProduct[billProductList[i].Productname + billProductList[i].Productsellproperty].Ids = billProductList[i].Bill_order_id.ToString();
                    }

                }
            }
            IList<Bill_orderProduct> orderProductList = new List<Bill_orderProduct>();
            if (dicBillProduct != null)
            {
                foreach (Bill_orderProduct billorderproduct in dicBillProduct.Values)
                {
                    orderProductList.Add(billorderproduct);
                }
            }
            return orderProductList;

        }
    }
}
