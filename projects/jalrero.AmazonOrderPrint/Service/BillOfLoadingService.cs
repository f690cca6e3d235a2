/*
 * Builds the data for a loading list from the orders a user has selected. The order ids are joined
 * into one comma-separated string and sent to the data-access object. The product rows it returns
 * are then merged so that each SKU outer code appears once. Merging sums the quantities and
 * collects the contributing order ids, so the result has one row per SKU rather than one per order
 * line.
 */
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.AmazonOrderPrint.Service
{
    /// <summary>
    /// 配货单操作
    /// </summary>
    public class BillOfLoadingService : IBillOfLoadingService, IServiceBase
    {
        /// <summary>
        /// The data-access object comes in through the constructor and is the only source of
        /// product rows here.
        /// </summary>
        private IBillOfLoadingDao _dao;
        public BillOfLoadingService(IBillOfLoadingDao dao)
        {
            this._dao = dao;
        }
        /// <summary>
        /// 获取配货单数据
        /// </summary>
        /// <param name="selectedOrders"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders)
        {
            // Each id is appended with a trailing comma; for example, ids 3 and 7 build "3,7," and
            // the last comma is cut off below to give "3,7".
            string strIds = "";
            IList<Bill_orderProduct> lstProdect = null;
            for (int i = 0; i < selectedOrders.Count; i++)
            {
                strIds += selectedOrders[i].Id;
                strIds += ",";
            }
            // With no selected orders the string stays empty, so the DAO is never called,
            // lstProdect stays null and an empty list is returned.
            if (strIds.Length > 0)
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
                lstProdect = _dao.GetBillProdect(strIds);
            }
            Dictionary<string, Bill_orderProduct> dicprodect = new Dictionary<string, Bill_orderProduct>();

            if (lstProdect != null)
            {
                for (int i = 0; i < lstProdect.Count; i++)
                {
                    if (dicprodect != null)
                    {
                        // Rows with the same SKU outer code are merged into the first row seen,
                        // which is changed in place. For example, SKU A with 2 units from order 3
                        // and then 1 unit from order 7 ends with Nums 3 and Ids "3,7". The SKU
                        // code must be non-null because it is the dictionary key.
                        if (dicprodect.ContainsKey(lstProdect[i].Skuoutercode))
                        {
                            dicprodect[lstProdect[i].Skuoutercode].Nums += lstProdect[i].Nums;
                            dicprodect[lstProdect[i].Skuoutercode].Ids += ",";
                            dicprodect[lstProdect[i].Skuoutercode].Ids += lstProdect[i].Bill_order_id;
                        }
                        else
                        {
                            // The first row for a SKU is stored as it is, and its Ids is
                            // overwritten with only its own order id, so any earlier value is
                            // dropped.
                            dicprodect.Add(lstProdect[i].Skuoutercode, lstProdect[i]);
                            dicprodect[lstProdect[i].Skuoutercode].Ids = lstProdect[i].Bill_order_id.ToString();
                        }
                    }
                    else
                    {
                        dicprodect.Add(lstProdect[i].Skuoutercode, lstProdect[i]);
                        dicprodect[lstProdect[i].Skuoutercode].Ids = lstProdect[i].Bill_order_id.ToString();
                    }
                }
            }

            IList<Bill_orderProduct> lstBill_orderProduct = new List<Bill_orderProduct>();
            if (dicprodect != null)
            {
                foreach (Bill_orderProduct bp in dicprodect.Values)
                {
                    lstBill_orderProduct.Add(bp);
                }
            }
            return lstBill_orderProduct;
        }
    }
}
