/*
 * Supports batch editing of print info by delegating to IBatchEditPrintInfoDao. It loads orders
 * for a list of codes together with a one-line product summary per order, lists ship templates,
 * and saves edited orders. Read failures are logged and degrade to null or empty values, while a
 * failed save is rethrown.
 */
using System;
using System.Collections.Generic;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.KSOrderPrint.Service
{
    /// <summary>
    /// 批量修改打印信息服务
    /// </summary>
    public class BatchEditPrintInfoService : IBatchEditPrintInfoService, Renrafen.ToolBox.Common.IServiceBase
    {
        #region 字段

        private readonly IBatchEditPrintInfoDao _dao;

        /// <summary>
        /// Scratch values reset or overwritten for each order inside GetBillOrders.
        /// </summary>
        private IList<Bill_orderProduct> billOrderProductsList;
        private string productName = "";

        #endregion 字段

        #region 构造函数

        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }

        #endregion 构造函数

        /// <summary>
        /// 获取订单商品数据列表
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return _dao.GetOrderProductList(orderId);
        }

        /// <summary>
        /// 根据订单号获取订单集合
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders = _dao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }

            if (billOrders == null)
            {
                return null;
            }

            foreach (var item in billOrders)
            {
                // Cleared first so a failed lookup cannot reuse the previous order's products.
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _dao.GetBillOrderProduct(item.Id);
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
                        productName = "[多件] ";
                        foreach (var orderProduct in billOrderProductsList)
                        {
                            productName = productName + orderProduct.Productname + " ;";
                        }
                    }

                    dicInfo[item.Id] = productName.TrimEnd(';');
                }
                else
                {
                    // No products, or a failed lookup, still gives the order a key with an empty
                    // summary.
                    dicInfo[item.Id] = "";
                }
            }

            return billOrders;
        }

        /// <summary>
        /// 获取模板数据列表
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return _dao.GetSysShipTemplatesList();
        }

        /// <summary>
        /// 修改订单
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            // A failed update is logged with its message and rethrown, so callers see that it
            // failed.
            try
            {
                _dao.UpdateBill(billOrders);
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改 billOrders 失败" + ex.Message);
                throw;
            }
        }
    }
}
