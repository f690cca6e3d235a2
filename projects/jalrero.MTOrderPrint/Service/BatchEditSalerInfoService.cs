/*
 * Loads the orders for a list of order codes. For each order it builds a product-name summary
 * keyed by order Id and looks up the delivery address keyed by the order's delivery address Id.
 * Each data-access call is wrapped, so a failure is logged and the loop goes on with empty or
 * missing data for that order. The summary text and the per-order results pass through instance
 * fields, so one instance should not run this method on two threads at once.
 */
using System;
using System.Collections.Generic;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Paipai.API;

namespace jalrero.MTOrderPrint.Service
{
    public class BatchEditSalerInfoService : IBatchEditSalerInfoService, IServiceBase
    {
        private readonly IBatchEditSalerInfoDao _batchEditSalerInfoDao;
        /// <summary>
        /// Holds the summary for the current order. It is only written when the order has products;
        /// the no-product branch stores "" directly instead of reading it.
        /// </summary>
        string productName = "";
        Bill_deliveryAddress billDeliveryAddress = null;
        IList<Bill_orderProduct> billOrderProductsList = null;

        public BatchEditSalerInfoService(IBatchEditSalerInfoDao batchEditSalerInfoDao)
        {
            _batchEditSalerInfoDao = batchEditSalerInfoDao;
        }

        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses)
        {
            dicInfo = new Dictionary<int, string>();

            billDeliveryAddresses = new Dictionary<int, Bill_deliveryAddress>();
            //获取订单信息
            IList<Bill_order> billOrdersList = null;
            try
            {
                   billOrdersList = _batchEditSalerInfoDao.GetBillOrders(orderCode); 
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }

            // Null here means the order query threw or returned null. An empty list goes on and is
            // returned empty, with both dictionaries empty.
            if (billOrdersList == null)
            {
                return null;
            }

            foreach (var billOrder in billOrdersList)
            {
                billOrderProductsList = null;
                try
                {
                    // billOrderProductsList is a field, cleared before this query, so if it
                    // throws this order gets an empty summary.
                    billOrderProductsList = _batchEditSalerInfoDao.GetBillOrderProduct(billOrder.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }

                if (billOrderProductsList != null && billOrderProductsList.Count>0)
                {
                    //如果一个订单只有一件商品
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }

                    //如果一个订单有多件商品
                    if (billOrderProductsList.Count > 1)
                    {
                        // Example: products "A" and "B" give "[多件] A ;B ;", and TrimEnd(';') below
                        // turns that into "[多件] A ;B ", keeping the trailing space.
                        productName = "[多件] ";
                        foreach (var billOrderProduct in billOrderProductsList)
                        {
                            productName += billOrderProduct.Productname + " ;";
                        }

                    }

                    dicInfo[billOrder.Id] = productName.TrimEnd(';');

                }
                else
                {
                    // Orders with no products, or whose product query failed, still get an entry,
                    // so every returned order has a key in dicInfo.
                    dicInfo[billOrder.Id] = "";
                }

                //获取发货人信息
                billDeliveryAddress = null;
                try
                {

                    // billDeliveryAddress is also a field, cleared before the lookup: after a
                    // failed lookup no address is stored under this order's address Id.
                    billDeliveryAddress = _batchEditSalerInfoDao.GetBillDeliveryAddress(billOrder.Deliveryaddressid);
                }
                catch (Exception ex)
                {
                 Log.WriteLog("获取发货人信息失败:" + ex);   
                }
                

                if (billDeliveryAddress !=null)
                {
                    // Orders that share a delivery address Id write to the same key, so this
                    // dictionary can hold fewer entries than there are orders.
                    billDeliveryAddresses[billOrder.Deliveryaddressid] = billDeliveryAddress;
                }

            }

           

            return billOrdersList;
        }
    }
}
