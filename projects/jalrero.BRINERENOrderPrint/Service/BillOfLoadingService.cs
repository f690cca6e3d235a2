// BillOfLoadingService: the products of the chosen orders for the bill of loading (提货单), the same product and specification on one line with
// their numbers added and their orders' ids joined (Ids), after the Kuaishou tool's copy of the same name (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using jalrero.BRINERENOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.Service
{
    public class BillOfLoadingService : IBillOfLoadingService, IServiceBase
    {
        private readonly IBillOfLoadingDao _dao;

        public BillOfLoadingService(IBillOfLoadingDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders)
        {
            List<string> orderIds = new List<string>();
            foreach (Bill_order order in selectedOrders)
            {
                orderIds.Add(order.Id.ToString());
            }
            List<Bill_orderProduct> lines = new List<Bill_orderProduct>();
            if (orderIds.Count == 0)
            {
                return lines;
            }
            Dictionary<string, Bill_orderProduct> byKey = new Dictionary<string, Bill_orderProduct>();
            foreach (Bill_orderProduct product in _dao.GetBillProdect(string.Join(",", orderIds.ToArray())))
            {
                string key = product.Productname + product.Productsellproperty;
                Bill_orderProduct line;
                if (byKey.TryGetValue(key, out line))
                {
                    line.Nums = line.Nums + product.Nums;
                    line.Totalprice = line.Totalprice + product.Totalprice;
                    if (!("," + line.Ids + ",").Contains("," + product.Bill_order_id + ","))
                    {
                        line.Ids = line.Ids + "," + product.Bill_order_id;
                    }
                }
                else
                {
                    product.Ids = product.Bill_order_id.ToString();
                    byKey.Add(key, product);
                    lines.Add(product);
                }
            }
            return lines;
        }
    }
}
