/*
 * Builds a merged product list for the orders selected for a bill of loading. Order ids are
 * grouped by platform, and each group's products are loaded with one DAO call that takes a
 * comma-separated id string. Rows for the same product are then folded into one. Platform 2 rows
 * are merged by ChildOrderCode and platform 1 rows by Productsellproperty, Skuonlinekey and
 * Productname joined together. The merged rows are returned with platform 2 first.
 */
namespace jalrero.OrderPrint.Service
{
    using DbEntity;
    using IDao;
    using IService;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System.Collections.Generic;

    public class BillOfLoadingService : IBillOfLoadingService, IServiceBase
    {
        private IBillOfLoadingDao _dao;

        public BillOfLoadingService(IBillOfLoadingDao dao)
        {
            this._dao = dao;
        }

        public IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders)
        {
            string sys1OrderIds = "";
            string sys2OrderIds = "";
            IList<Bill_orderProduct> sys1Products = null;
            IList<Bill_orderProduct> sys2Products = null;
            for (int i = 0; i < selectedOrders.Count; i++)
            {
                // Orders are split by platform: Sysid 1 and Sysid 2 ids go into separate comma
                // lists, and other platforms are left out. An order whose shop cannot be found
                // is left out too.
                Sys_shop shopById = ToolServer.ShopData.GetShopById(selectedOrders[i].Shopid);
                if (shopById == null)
                {
                    continue;
                }
                if (shopById.Sysid == 1)
                {
                    sys1OrderIds = sys1OrderIds + selectedOrders[i].Id.ToString();
                    sys1OrderIds = sys1OrderIds + ",";
                }
                else if (shopById.Sysid == 2)
                {
                    sys2OrderIds = sys2OrderIds + selectedOrders[i].Id.ToString();
                    sys2OrderIds = sys2OrderIds + ",";
                }
            }
            // The trailing comma is cut before the DAO call, so ids 3 and 7 give "3,7". A platform
            // with no orders makes no call and leaves its product list null.
            if (sys1OrderIds.Length > 0)
            {
                sys1OrderIds = sys1OrderIds.Substring(0, sys1OrderIds.Length - 1);
                sys1Products = this._dao.GetBillProdect(sys1OrderIds);
            }
            if (sys2OrderIds.Length > 0)
            {
                sys2OrderIds = sys2OrderIds.Substring(0, sys2OrderIds.Length - 1);
                sys2Products = this._dao.GetBillProdect(sys2OrderIds);
            }
            // The first row seen for a code is kept and changed in place. Each later row adds its
            // Nums to it and appends its Bill_order_id to Ids.
            Dictionary<string, jalrero.OrderPrint.DbEntity.Bill_orderProduct> sys2ProductsByCode = new Dictionary<string, jalrero.OrderPrint.DbEntity.Bill_orderProduct>();
            if (sys2Products != null)
            {
                for (int j = 0; j < sys2Products.Count; j++)
                {
                    if (sys2ProductsByCode.ContainsKey(sys2Products[j].ChildOrderCode))
                    {
                        sys2ProductsByCode[sys2Products[j].ChildOrderCode].Nums += sys2Products[j].Nums;
                        sys2ProductsByCode[sys2Products[j].ChildOrderCode].Ids += ",";
                        sys2ProductsByCode[sys2Products[j].ChildOrderCode].Ids += sys2Products[j].Bill_order_id.ToString();
                    }
                    else
                    {
                        sys2ProductsByCode.Add(sys2Products[j].ChildOrderCode, sys2Products[j]);
                        sys2ProductsByCode[sys2Products[j].ChildOrderCode].Ids = sys2Products[j].Bill_order_id.ToString();
                    }
                }
            }
            Dictionary<string, jalrero.OrderPrint.DbEntity.Bill_orderProduct> sys1ProductsByKey = new Dictionary<string, jalrero.OrderPrint.DbEntity.Bill_orderProduct>();
            if (sys1Products != null)
            {
                for (int k = 0; k < sys1Products.Count; k++)
                {
                    // Example: two rows with the same key, with Nums 2 and 3 and order ids 10 and
                    // 11, merge into the first row with Nums 5 and Ids "10,11".
                    string key = sys1Products[k].Productsellproperty + sys1Products[k].Skuonlinekey + sys1Products[k].Productname;
                    if (sys1ProductsByKey.ContainsKey(key))
                    {
                        sys1ProductsByKey[key].Nums += sys1Products[k].Nums;
                        sys1ProductsByKey[key].Ids += ",";
                        sys1ProductsByKey[key].Ids += sys1Products[k].Bill_order_id.ToString();
                    }
                    else
                    {
                        sys1ProductsByKey.Add(key, sys1Products[k]);
                        sys1ProductsByKey[key].Ids = sys1Products[k].Bill_order_id.ToString();
                    }
                }
            }
            // A selection with no platform 1 or 2 orders whose shop is found gives an empty list,
            // not null.
            IList<Bill_orderProduct> mergedProducts = new List<Bill_orderProduct>();
            if (sys2ProductsByCode != null)
            {
                foreach (Bill_orderProduct product in sys2ProductsByCode.Values)
                {
                    mergedProducts.Add(product);
                }
            }
            if (sys1ProductsByKey != null)
            {
                foreach (Bill_orderProduct product2 in sys1ProductsByKey.Values)
                {
                    mergedProducts.Add(product2);
                }
            }
            return mergedProducts;
        }
    }
}
