/*
 * Loads orders for batch editing of print details and builds a product-name summary for each one.
 * The other members pass their calls straight to the injected DAO. GetBillOrders fetches the
 * orders, then loads each order's products and writes a summary into the out dictionary, keyed by
 * order id. It uses the billOrderProductsList and productName fields as scratch space between
 * passes. Load errors there are logged and swallowed, whereas UpdateBill logs and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Service
{
    public class BatchEditPrintInfoService : IBatchEditPrintInfoService, IServiceBase
    {
        private readonly IBatchEditPrintInfoDao _dao;
        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }
        /// <summary>
        /// Shared across calls and loop passes; it is cleared before each product load, so a failed
        /// load leaves it null.
        /// </summary>
        private IList<Bill_orderProduct> billOrderProductsList = null;
        /// <summary>
        /// Scratch value for the summary being built. Every branch that reads it assigns it first,
        /// so no text carries over from the previous order.
        /// </summary>
        private string productName = "";

        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return _dao.GetOrderProductList(orderId);
        }
        public IList<Bill_order> GetBillOrders(IList<int> orderCode,out Dictionary<int,string> dicInfo)
        {
            // dicInfo is created before anything can fail, so the caller always gets a dictionary,
            // which is empty when the order load fails.
            dicInfo=new Dictionary<int, string>();
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders = _dao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }
           
            // Null here means the DAO call threw (already logged) or returned null. The caller
            // then gets null and an empty dicInfo.
            if (billOrders == null)
            {
                return null;
            }
            foreach (var billOrder in billOrders)
            {
                // Reset so that a failed product load for this order counts as no products rather
                // than reusing the previous order's list.
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _dao.GetBillOrderProduct(billOrder.Id);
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
                    // Example: products A and B build the prefix plus "A ;B ;". TrimEnd(';') below
                    // strips only the final semicolon, giving the prefix plus "A ;B " with a
                    // trailing space.
                    if (billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (Bill_orderProduct product in billOrderProductsList)
                        {
                            productName = productName + product.Productname + " ;";
                        }
                    }
                    // Uses indexer assignment, so an order id that appears twice overwrites its
                    // earlier entry instead of throwing.
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[billOrder.Id] = "";
                }
               
            }

            return billOrders;
        }
        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetSysShipTemplatesList()
        {
         return   _dao.GetSysShipTemplatesList();
        }

        /// <summary>
        /// Failures are logged with the message only and then rethrown to the caller.
        /// </summary>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            try
            {
                _dao.UpdateBill(billOrders);
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改 billOrders 失败" + ex.Message);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }
    }
}
