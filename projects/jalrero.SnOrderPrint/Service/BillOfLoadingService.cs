// BillOfLoadingService: the products of a bill of loading (提货单, BillOfLoadingPresenter, part 141); no part of this tool holds it, written
// after the Kuaishou tool's (part 109): the chosen orders' products, one line per product name and sales property with the numbers summed and
// the ids of the orders they come from (Ids, comma-separated).
using System.Collections.Generic;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.SnOrderPrint.Service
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
            Dictionary<string, Bill_orderProduct> productList = new Dictionary<string, Bill_orderProduct>();
            List<Bill_orderProduct> newProductList = new List<Bill_orderProduct>();
            foreach (Bill_orderProduct product in _dao.GetBillProdect(string.Join(",", orderIds.ToArray())))
            {
                string key = product.Productname + product.Productsellproperty;
                Bill_orderProduct line;
                if (productList.TryGetValue(key, out line))
                {
                    line.Nums += product.Nums;
                    line.Ids += "," + product.Bill_order_id;
                }
                else
                {
                    product.Ids = product.Bill_order_id.ToString();
                    productList.Add(key, product);
                    newProductList.Add(product);
                }
            }
            return newProductList;
        }
    }
}
