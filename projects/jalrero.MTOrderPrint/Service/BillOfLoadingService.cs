/*
 * Merges the products of the selected bills into one line per product name and sell property, for
 * printing. The constructor takes the data-access object. GetBillProdect joins the bill ids into a
 * comma list, fetches all their product rows in one call, and folds rows that share a key into the
 * first such row.
 */
using jalrero.MTOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.MTOrderPrint.IDao;
using System.Collections.Generic;
using jalrero.MTOrderPrint.DbEntity;

namespace jalrero.MTOrderPrint.Service
{
    public class BillOfLoadingService : IBillOfLoadingService
    {
        private IBillOfLoadingDao _dao;

        public BillOfLoadingService(IBillOfLoadingDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders)
        {
            // Ids 5 and 8 build "5,8,", and the trailing comma is cut before the query. With no
            // selected bills the query is never made and an empty list comes back.
            string ids = "";
            IList<Bill_orderProduct> ps = null;

            for (int i = 0; i < selectedOrders.Count; i++)
            {
                ids += selectedOrders[i].Id;
                ids += ",";
            }
            if (ids.Length > 0)
            {
                ids = ids.Substring(0, ids.Length - 1);
                ps = _dao.GetBillProdect(ids);
            }
            // The key is the product name joined directly to the sell property. Two "TeaRed" rows
            // from bills 5 and 8 with Nums 2 and 3 become one row with Nums 5 and Ids "5,8". The
            // first row returned is changed in place and kept.
            Dictionary<string, Bill_orderProduct> cs = new Dictionary<string, Bill_orderProduct>();
            if (ps != null)
            {
                for (int i = 0; i < ps.Count; i++)
                {
                    if (cs != null)
                    {
                        if (cs.ContainsKey(ps[i].Productname + ps[i].Productsellproperty))
                        {
                            cs[ps[i].Productname + ps[i].Productsellproperty].Nums += ps[i].Nums;
                            cs[ps[i].Productname + ps[i].Productsellproperty].Ids += ",";
                            cs[ps[i].Productname + ps[i].Productsellproperty].Ids += ps[i].Bill_order_id;
                        }
                        else
                        {
                            cs.Add(ps[i].Productname + ps[i].Productsellproperty, ps[i]);
                            cs[ps[i].Productname + ps[i].Productsellproperty].Ids = ps[i].Bill_order_id.ToString();
                        }
                    }
                    else
                    {
                        cs.Add(ps[i].Productname + ps[i].Productsellproperty, ps[i]);
                        cs[ps[i].Productname + ps[i].Productsellproperty].Ids = ps[i].Bill_order_id.ToString();
                    }
                }
            }
            IList<Bill_orderProduct> od = new List<Bill_orderProduct>();
            if (cs != null)
            {
                foreach (Bill_orderProduct item in cs.Values)
                {
                    od.Add(item);
                }
            }


            return od;
        }
    }
}
