/*
 * Builds the order and product data behind batch editing of shipping details, and writes the
 * edited orders back. All reads and writes go through the injected DAO. GetBillOrders loads the
 * orders first. For each order it then fetches the product lines and records a display name keyed
 * by order Id in an out dictionary. Read failures are logged and swallowed, while update failures
 * are logged and rethrown.
 */
using System;
using System.Collections.Generic;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IDao;
using jalrero.XPOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.XPOrderPrint.Service
{
    /// <summary>
    /// 批量修改发货信息服务
    /// </summary>
    public class BatchEditPrintInfoService : IBatchEditPrintInfoService
    {
        /// <summary>
        /// The only data source; every public method delegates to it.
        /// </summary>
        private readonly IBatchEditPrintInfoDao _dao;

        /// <summary>
        /// The DAO comes from the caller; this class never creates or replaces it.
        /// </summary>
        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }


        /// <summary>
        /// 根据订单批量修改编号，查询出商品信息
        /// </summary>
        /// <param name="orderId">订单编号</param>
        /// <returns>订单商品列表</returns>
        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return _dao.GetOrderProductList(orderId);
        }

        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <param name="orderCode">订单ID集合</param>
        /// <returns>订单信息集合</returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            // The dictionary is created before any query, so the out parameter is set even when
            // the method returns null.
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders = _dao.GetBillOrders(orderCode);
            }
            catch (Exception e)
            {
                // A failed order query is only logged; billOrders stays null and the method
                // returns null.
                Log.WriteLog("获取订单表失败:" + e);
            }

            if (billOrders == null)
            {
                return null;
            }

            // Each loaded order gets exactly one entry in dicInfo, keyed by its Id, even when its
            // product query fails.
            foreach (Bill_order billOrder in billOrders)
            {
                billOrderProductsList = null;
                try
                {
                    // These are instance fields, not locals; the list is cleared first, so if this
                    // query throws this order gets an empty name.
                    billOrderProductsList = _dao.GetBillOrderProduct(billOrder.Id);
                }
                catch (Exception e)
                {
                    Log.WriteLog("获取订单商品表失败:" + e);
                }
                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }

                    if (billOrderProductsList.Count > 1)
                    {
                        // With two products named A and B, the text grows to "[多件] A ;B ;", and
                        // TrimEnd then gives "[多件] A ;B " with the space kept.
                        productName = "[多件] ";
                        foreach (Bill_orderProduct billorderproduct in billOrderProductsList)
                        {
                            productName = productName + billorderproduct.Productname + " ;";
                        }
                    }
                    // Only trailing semicolons are trimmed, and the indexer overwrites, so a
                    // repeated order Id keeps the name from its last pass.
                    dicInfo[billOrder.Id] = productName.TrimEnd(';') ;
                }
                else
                {
                    // Orders with no product rows, or whose product query threw, map to an empty
                    // name.
                    dicInfo[billOrder.Id] = "";
                }
            }

           return billOrders;
        }

        /// <summary>
        /// Holds the name built for the order being processed: the single product's name, or the
        /// "[多件] " list when there are several.
        /// </summary>
        private string productName = "";

        private IList<Bill_orderProduct> billOrderProductsList;

        /// <summary>
        /// 获取停用的快递单模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            // Returns whatever template list the DAO yields, with no filtering or error handling
            // here.
            return _dao.GetSysShipTemplatesList();
        }


        /// <summary>
        /// 批量修改发货信息
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            try
            {
                // The whole list goes to the DAO in one call.
                _dao.UpdateBill(billOrders);
            }
            catch (Exception e)
            {
                // Update failures are logged with the message only and rethrown, so the caller
                // sees that the update failed.
                Log.WriteLog("修改 billOrders 失败" + e.Message);
                throw;
            }

        }
    }
}
