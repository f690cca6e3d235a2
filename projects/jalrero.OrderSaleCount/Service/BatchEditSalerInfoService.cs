/*
 * Loads a set of orders by id and, for each one, builds a product-name summary and looks up its
 * delivery address. It returns the orders plus two lookup dictionaries. The DAO order query runs
 * first, and if it fails the failure is logged and the method returns null. The product lookup and
 * the address lookup for each order are wrapped separately, so one failing order loses only its
 * summary or its address while the loop goes on. The product list, address and summary string live
 * in instance fields that each iteration resets or overwrites, so concurrent calls on one instance
 * would share them.
 */
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// ÅúÁ¿ÐÞ¸Ä¶©µ¥ÈÏ¸öÅúÄ£¿éµÄ·þÎñ²ã
    /// </summary>
    public class BatchEditSalerInfoService : IBatchEditSalerInfoService
    {
        private readonly IBatchEditSalerInfoDao _batchEditSalerInfoDao;
        private Bill_deliveryAddress billDeliveryAddress;
        private IList<Bill_orderProduct> billOrderProductsList;
        private string productName = "";

        /// <summary>
        /// ÅúÁ¿ÐÞ¸Ä¶©µ¥ÈÏ¸öÅúÄ£¿éµÄ·þÎñ²ãµÄ¹¹Ôìº¯Êý
        /// </summary>
        /// <param name="batchEditSalerInfoDao">ÅúÁ¿ÐÞ¸Ä¶©µ¥ÈÏ¸öÅúÄ£¿éµÄ·ÃÎÊ²ã</param>
        public BatchEditSalerInfoService(IBatchEditSalerInfoDao batchEditSalerInfoDao)
        {
            this._batchEditSalerInfoDao = batchEditSalerInfoDao;
        }
        /// <summary>
        /// »ñÈ¡¶©µ¥±í
        /// </summary>
        /// <param name="orderCode">¶©µ¥id</param>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses)
        {
            // Both out dictionaries are created before any lookup, so callers get empty, non-null
            // dictionaries even when the method returns null.
            dicInfo = new Dictionary<int, string>();
            billDeliveryAddresses = new Dictionary<int, Bill_deliveryAddress>();
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders = _batchEditSalerInfoDao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }
            // Only a null result, from a failed query or a DAO that returned null, returns null.
            // An empty list falls through and is returned as is, with empty dictionaries.
            if (billOrders == null)
            {
                return null;
            }
            foreach (Bill_order item in billOrders)
            {
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _batchEditSalerInfoDao.GetBillOrderProduct(item.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }
                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }
                    if (billOrderProductsList.Count > 1)
                    {
                        // Example: products A and B build "[多件] A ;B ;", and TrimEnd(';') below
                        // turns it into "[多件] A ;B " with the trailing space kept.
                        productName = "[多件] ";
                        foreach (Bill_orderProduct insideItem in billOrderProductsList)
                        {
                            productName += insideItem.Productname + " ;";
                        }
                    }
                    // The key is the order id. An order whose product list is null, empty or
                    // failed to load maps to an empty string, so every returned order has an
                    // entry.
                    dicInfo[item.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[item.Id] = "";
                }
                billDeliveryAddress = null;
                try
                {
                    billDeliveryAddress = _batchEditSalerInfoDao.GetBillDeliveryAddress(item.Deliveryaddressid);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取发货人信息失败:" + ex);
                }
                if (billDeliveryAddress != null)
                {
                    // The key is the delivery address id, not the order id, so orders sharing an
                    // address share one entry. Orders whose lookup fails or returns null get no
                    // entry.
                    billDeliveryAddresses[item.Deliveryaddressid] = billDeliveryAddress;
                }

            }
            return billOrders;
        }
    }
}
