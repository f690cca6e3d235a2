/*
 * Merges the product rows of the selected bills into one row per product name plus sell property.
 * The bill Ids are joined into one comma-separated string for a single DAO query. Rows that share
 * a key then have their Nums summed and their bill ids gathered into Ids.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.Common;

namespace jalrero.OrderSaleCount.Service
{
    public class BillOfLoadingService : IBillOfLoadingService, IServiceBase
    {
        private IBillOfLoadingDao _dao;
        /// <summary>
        /// The DAO is injected here and kept for the life of the service, and it is the only state
        /// the class holds.
        /// </summary>
        public BillOfLoadingService(IBillOfLoadingDao dao)
        {
            _dao = dao;
        }
        public IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders)
        {
            // selectedOrders must not be null, because its Count is read directly. An empty list
            // leaves ordIds empty, skips the DAO and returns an empty list.
            string ordIds = "";
            IList<Bill_orderProduct> ProductOldList = null;
            for (int i = 0; i < selectedOrders.Count; i++)
            {
                ordIds += selectedOrders[i].Id;
                ordIds += ",";
            }
            if (ordIds.Length > 0)
            {
                // Drops the trailing comma, so bills with Id 3 and 7 give "3,7".
                ordIds = ordIds.Substring(0, ordIds.Length - 1);
                ProductOldList = _dao.GetBillProdect(ordIds);
            }


            //根据货品名称合并

            Dictionary<string, Bill_orderProduct> rDic = new Dictionary<string, Bill_orderProduct>();
            if (ProductOldList != null)
            {
                for (int i = 0; i < ProductOldList.Count; i++)
                {
                    if (rDic != null)
                    {
                        // The key is the plain concatenation of name and sell property, so "Cup"
                        // with "Red" becomes "CupRed".
                        if (rDic.ContainsKey(ProductOldList[i].Productname + ProductOldList[i].Productsellproperty))//检查指定的货品名称是否已经存在
                        {
                            // The first row stored for a key is the object being updated, so it
                            // accumulates. For example, rows for one key from bills 3 and 7 with
                            // Nums 2 and 5 end as Nums 7 and Ids "3,7".
                            rDic[ProductOldList[i].Productname + ProductOldList[i].Productsellproperty].Nums += ProductOldList[i].Nums;
                            rDic[ProductOldList[i].Productname + ProductOldList[i].Productsellproperty].Ids += ",";
                            rDic[ProductOldList[i].Productname + ProductOldList[i].Productsellproperty].Ids += ProductOldList[i].Bill_order_id;

                        }

                        else
                        {
                            rDic.Add(ProductOldList[i].Productname + ProductOldList[i].Productsellproperty, ProductOldList[i]);
                            // Ids is reset to this row's own bill id, replacing whatever the DAO
                            // filled in, so later ids append to a clean start.
                            rDic[ProductOldList[i].Productname + ProductOldList[i].Productsellproperty].Ids = ProductOldList[i].Bill_order_id.ToString();

                        }
                    }
                    else
                    {
                        rDic.Add(ProductOldList[i].Productname + ProductOldList[i].Productsellproperty, ProductOldList[i]);
                        rDic[ProductOldList[i].Productname + ProductOldList[i].Productsellproperty].Ids = ProductOldList[i].Bill_order_id.ToString();

                    }}
            }
            IList<Bill_orderProduct> outputdto = new List<Bill_orderProduct>();
            if (rDic!=null)
            {
                foreach (Bill_orderProduct customeDto in rDic.Values)
                {
                  outputdto.Add(customeDto);
                }
            }

            return outputdto;
        }
    }
}
