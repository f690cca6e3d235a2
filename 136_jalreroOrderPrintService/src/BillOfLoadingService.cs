namespace jalrero.OrderPrint.Service
{
    using DbEntity;
    using IDao;
    using IService;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System.Collections.Generic;

    /// <summary>
    /// Builds one picking list from the products of the selected orders.
    /// </summary>
    public class BillOfLoadingService : IBillOfLoadingService, IServiceBase
    {
        private IBillOfLoadingDao _dao;

        public BillOfLoadingService(IBillOfLoadingDao dao)
        {
            this._dao = dao;
        }

        public IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders)
        {
            string str = "";
            string str2 = "";
            IList<Bill_orderProduct> billProdect = null;
            IList<Bill_orderProduct> list2 = null;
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
                    str = str + selectedOrders[i].Id.ToString();
                    str = str + ",";
                }
                else if (shopById.Sysid == 2)
                {
                    str2 = str2 + selectedOrders[i].Id.ToString();
                    str2 = str2 + ",";
                }
            }
            if (str.Length > 0)
            {
                // Drops the trailing comma, so "12,15," becomes "12,15".
                str = str.Substring(0, str.Length - 1);
                billProdect = this._dao.GetBillProdect(str);
            }
            if (str2.Length > 0)
            {
                str2 = str2.Substring(0, str2.Length - 1);
                list2 = this._dao.GetBillProdect(str2);
            }
            Dictionary<string, jalrero.OrderPrint.DbEntity.Bill_orderProduct> dictionary = new Dictionary<string, jalrero.OrderPrint.DbEntity.Bill_orderProduct>();
            if (list2 != null)
            {
                for (int j = 0; j < list2.Count; j++)
                {
                    // Sysid 2 products merge by child order code, adding up Nums and joining order
                    // ids. For example, 2 plus 3 of the same code gives 5 with Ids "12,15".
                    if (dictionary.ContainsKey(list2[j].ChildOrderCode))
                    {
                        // The first product object stored under a key is changed in place, so the
                        // DAO's own list items change too.
                        dictionary[list2[j].ChildOrderCode].Nums += list2[j].Nums;
                        dictionary[list2[j].ChildOrderCode].Ids += ",";
                        dictionary[list2[j].ChildOrderCode].Ids += list2[j].Bill_order_id.ToString();
                    }
                    else
                    {
                        dictionary.Add(list2[j].ChildOrderCode, list2[j]);
                        dictionary[list2[j].ChildOrderCode].Ids = list2[j].Bill_order_id.ToString();
                    }
                }
            }
            Dictionary<string, jalrero.OrderPrint.DbEntity.Bill_orderProduct> dictionary2 = new Dictionary<string, jalrero.OrderPrint.DbEntity.Bill_orderProduct>();
            if (billProdect != null)
            {
                for (int k = 0; k < billProdect.Count; k++)
                {
                    // Sysid 1 products merge by sell property plus SKU key plus product name
                    // joined as text, so different field splits can make the same key.
                    string key = billProdect[k].Productsellproperty + billProdect[k].Skuonlinekey + billProdect[k].Productname;
                    if (dictionary2.ContainsKey(key))
                    {
                        dictionary2[key].Nums += billProdect[k].Nums;
                        dictionary2[key].Ids += ",";
                        dictionary2[key].Ids += billProdect[k].Bill_order_id.ToString();
                    }
                    else
                    {
                        dictionary2.Add(key, billProdect[k]);
                        dictionary2[key].Ids = billProdect[k].Bill_order_id.ToString();
                    }
                }
            }
            // Sysid 2 items come first, then Sysid 1 items, each in dictionary order.
            IList<Bill_orderProduct> list3 = new List<Bill_orderProduct>();
            if (dictionary != null)
            {
                foreach (Bill_orderProduct product in dictionary.Values)
                {
                    list3.Add(product);
                }
            }
            if (dictionary2 != null)
            {
                foreach (Bill_orderProduct product2 in dictionary2.Values)
                {
                    list3.Add(product2);
                }
            }
            return list3;
        }
    }
}
