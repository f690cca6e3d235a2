/*
 * Builds a merged product list for a set of selected orders. The selected order IDs are joined
 * into one comma-separated string, and one data-access query uses it. The product lines that come
 * back are then merged by their SKU online key: quantities are summed and the source order IDs are
 * collected.
 */
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.IService;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.DbEntity;

namespace jalrero.SelveFenOrderPrint.Service
{
    public class BillOfLoadingService : IBillOfLoadingService
    {
        private IBillOfLoadingDao _dao;
        public  BillOfLoadingService(IBillOfLoadingDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 处理订单中的宝  尺码一样的商品数据相同的合并
        /// </summary>
        /// <param name="selectedOrders"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders)
        {
            string selectId = "";
            IList<Bill_orderProduct> list = null;
            for (int i = 0; i < selectedOrders.Count; i++)
            {
                // Orders with IDs 5, 8 and 12 build "5,8,12,"; the trailing comma is cut off
                // below.
                selectId += selectedOrders[i].Id;
                selectId += ",";
            }
            // With no selected orders the string stays empty, so no query runs and an empty list
            // is returned.
            if (selectId.Length > 0)
            {
                selectId = selectId.Substring(0, selectId.Length - 1);
                list = _dao.GetBillProdect(selectId);
            }

            Dictionary<string, Bill_orderProduct> dicBill_Product = new Dictionary<string, Bill_orderProduct>();
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (dicBill_Product != null)
                    {
                        // A repeated SKU key adds its quantity to the first product seen for that
                        // key and appends its order ID. For example, order 5 with 2 pieces and
                        // order 8 with 3 pieces become one line with Nums 5 and Ids "5,8". The
                        // first product object from the query result is changed in place.
                        if (dicBill_Product.ContainsKey(list[i].Skuonlinekey))
                        {
                            dicBill_Product[list[i].Skuonlinekey].Nums += list[i].Nums;
                            dicBill_Product[list[i].Skuonlinekey].Ids += ",";
                            dicBill_Product[list[i].Skuonlinekey].Ids += list[i].Bill_order_id;
                        }
                        else
                        {
                            dicBill_Product.Add(list[i].Skuonlinekey, list[i]);
                            dicBill_Product[list[i].Skuonlinekey].Ids = list[i].Bill_order_id.ToString();
                        }
                    }
                    else
                    {
                        dicBill_Product.Add(list[i].Skuonlinekey, list[i]);
                        dicBill_Product[list[i].Skuonlinekey].Ids = list[i].Bill_order_id.ToString();
                    }
                }
            }
            IList<Bill_orderProduct> relist = new List<Bill_orderProduct>();

            if (dicBill_Product != null)
            {
                foreach (Bill_orderProduct p1 in dicBill_Product.Values)
                {
                    relist.Add(p1);
                }
            }
            return relist;
        }
     }
}
