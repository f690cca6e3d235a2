/*
 * Builds a merged product list for the selected orders. It loads their product lines with one
 * comma-joined id string, then folds lines that share a product name and sell property into one
 * entry. That entry's Nums is the total, and its Ids lists the source order ids.
 */
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.DbEntity;
using jalrero.AliC2MOrderPrint.Common;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace jalrero.AliC2MOrderPrint.Service
{
    public class BillOfLoadingService : IBillOfLoadingService, IServiceBase
    {
        IBillOfLoadingDao _dao = null;
        public BillOfLoadingService(IBillOfLoadingDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// Ids are joined with a trailing comma that is then cut, so orders 5 and 7 give "5,7". An
        /// empty selection skips the DAO and returns an empty list; a null one throws at Count.
        /// </summary>
        public IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders)
        {
            string ids = "";
            IList<Bill_orderProduct> orderProduceBillOfs = null;
            for (int i = 0; i < selectedOrders.Count; i++)
            {
                ids += selectedOrders[i].Id.ToString();
                ids += ",";
            }
            if (ids.Length > 0)
            {
                ids = ids.Substring(0, ids.Length - 1);
                orderProduceBillOfs = _dao.GetBillProdect(ids);
            }

            // Keyed by Productname followed by Productsellproperty, with no separator. The first
            // line for a key is stored and then changed in place. For example, lines with Nums 2
            // and 3 from orders 5 and 7 end as one entry with Nums 5 and Ids "5,7".
            Dictionary<string, Bill_orderProduct> orderProDict = new Dictionary<string, Bill_orderProduct>();

            if (orderProduceBillOfs != null)
            {
                for (int i = 0; i < orderProduceBillOfs.Count; i++)
                {
                    if (orderProDict != null)
                    {
                        if (orderProDict.ContainsKey(orderProduceBillOfs[i].Productname + orderProduceBillOfs[i].Productsellproperty))
                        {
                            orderProDict[orderProduceBillOfs[i].Productname + orderProduceBillOfs[i].Productsellproperty].Nums += orderProduceBillOfs[i].Nums;
                            orderProDict[orderProduceBillOfs[i].Productname + orderProduceBillOfs[i].Productsellproperty].Ids += ",";
                            orderProDict[orderProduceBillOfs[i].Productname + orderProduceBillOfs[i].Productsellproperty].Ids += orderProduceBillOfs[i].Bill_order_id.ToString();
                        }
                        else
                        {
                            orderProDict.Add(orderProduceBillOfs[i].Productname + orderProduceBillOfs[i].Productsellproperty, orderProduceBillOfs[i]);
                            orderProDict[orderProduceBillOfs[i].Productname + orderProduceBillOfs[i].Productsellproperty].Ids = orderProduceBillOfs[i].Bill_order_id.ToString();
                        }
                    }
                    else
                    {
                        orderProDict.Add(orderProduceBillOfs[i].Productname + orderProduceBillOfs[i].Productsellproperty, orderProduceBillOfs[i]);
                        orderProDict[orderProduceBillOfs[i].Productname + orderProduceBillOfs[i].Productsellproperty].Ids = orderProduceBillOfs[i].Bill_order_id.ToString();
                    }
                }
            }

            // Returns one entry per merged key; the entries are the DAO's own line objects,
            // already altered.
            IList<Bill_orderProduct> orderProduceBillOf = new List<Bill_orderProduct>();
            if (orderProDict != null)
            {
                foreach (var o in orderProDict.Values)
                {
                    orderProduceBillOf.Add(o);
                }
            }
            return orderProduceBillOf;
        }
    }
}
