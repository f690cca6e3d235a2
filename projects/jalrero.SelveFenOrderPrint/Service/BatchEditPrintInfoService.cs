/*
 * Reads orders, order products and shipping templates through the print-info DAO, and writes
 * edited orders back. GetBillOrders also builds a product-name summary for each order Id and
 * returns it through an out dictionary. Lookup errors there are logged and swallowed, while
 * UpdateBill logs and rethrows.
 */
using System;
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.SelveFenOrderPrint.Service
{
    public class BatchEditPrintInfoService : IBatchEditPrintInfoService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Set only by the constructor; every method here delegates its data access to it.
        /// </summary>
        private readonly IBatchEditPrintInfoDao _dao;

        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// Scratch state reused across iterations of GetBillOrders. After a call it still holds the
        /// values from the last order processed.
        /// </summary>
        private IList<Bill_orderProduct> billOrderProductsList;
        private string productName = "";

        /// <summary>
        /// 获取订单商品
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return _dao.GetOrderProductList(orderId);
        }
        /// <summary>
        ///  获取ORDER数据
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            // Assigned first, so the out dictionary is a new empty one even when the method
            // returns null.
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrderList = null;
            try
            {
                billOrderList = _dao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }

            // A failed or null order query returns null. An empty list falls through and comes
            // back empty, with an empty dictionary.
            if (billOrderList == null)
                return null;
            foreach (Bill_order billOrder in billOrderList)
            {
                // Cleared first so that a failed product query maps this order to an empty string,
                // instead of reusing the previous order's products.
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
                        productName = billOrderProductsList[0].Productname;
                    // Example: products A and B build "[多件] A ;B ;". TrimEnd(';') then leaves
                    // "[多件] A ;B ", keeping the trailing space.
                    if (billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (Bill_orderProduct bop in billOrderProductsList)
                            productName += bop.Productname + " ;";
                    }

                    // Indexer assignment, so a repeated order Id overwrites its entry instead of
                    // throwing.
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[billOrder.Id] = "";
                }
            }

            return billOrderList;
        }
        /// <summary>
        /// 获取快递模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return _dao.GetSysShipTemplatesList();
        } 
        /// <summary>
        /// 更新 Bill
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            try
            {
                _dao.UpdateBill(billOrders);
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改 billOrders 失败" + ex.Message);
                // Only the message is logged, and then the exception is rethrown, so the caller
                // still sees the failure with its original stack.
                throw;
            }
        }

    }
}
