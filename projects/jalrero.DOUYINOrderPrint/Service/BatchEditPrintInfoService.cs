/*
 * Loads orders by id for bulk editing of print details and builds a short product-name label for
 * each, and passes through template and update calls to the DAO. GetBillOrders fetches the orders,
 * then queries each order's products one by one and fills the out dictionary with one label per
 * order id; failed queries are logged, not thrown. Updates are logged and rethrown so callers can
 * react.
 */
using System;
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DOUYINOrderPrint.Service
{
    public class BatchEditPrintInfoService : IBatchEditPrintInfoService, IServiceBase
    {
        private readonly IBatchEditPrintInfoDao _dao;

        /// <summary>
        /// Stored in fields rather than locals; the list is cleared before each product query, so
        /// when one throws the current order gets an empty name.
        /// </summary>
        private IList<Bill_orderProduct> billOrderProductsList;
        /// <summary>
        /// Kept across orders: it is only overwritten when an order has at least one product.
        /// </summary>
        private string productName = "";

        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }

        #region 逻辑
        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return _dao.GetOrderProductList(orderId);
        }

        /// <summary>
        /// Returns null when the order query throws or returns null; dicInfo is then empty but
        /// never null.
        /// </summary>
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
                Renrafen.CommonUtil.Log.WriteLog("获取订单表失败:" + ex);
            }
            if (billOrders == null)
                return null;

            foreach (Bill_order bill in billOrders)
            {
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _dao.GetBillOrderProduct(bill.Id);
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取订单商品表失败:" + ex);
                }
                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    // One product gives its name alone; more than one gives "[多件] " followed by
                    // each name and " ;", e.g. products X and Y give "[多件] X ;Y ;".
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }
                    if (billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (Bill_orderProduct orderProduct in billOrderProductsList)
                        {
                            productName = productName + orderProduct.Productname+" ;";
                        }
                    }
                    // TrimEnd removes only trailing semicolons, so the example becomes "[多件] X ;Y
                    // " with its trailing space kept; the indexer overwrites any earlier entry for
                    // the same id.
                    dicInfo[bill.Id] = productName.TrimEnd(';');
                }
                else
                {
                    // Orders with no products, or whose product query failed, get an empty label
                    // instead of a missing key.
                    dicInfo[bill.Id] = "";
                }
            }
            return billOrders;
        }
        #endregion

        #region 数据
        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return _dao.GetSysShipTemplatesList();
        }

        /// <summary>
        /// Failures are logged and rethrown, so the caller sees that the update was not saved.
        /// </summary>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            try
            {
                _dao.UpdateBill(billOrders);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("修改 billOrders 失败" + ex.Message);
                throw;
            }
        }
        #endregion
    }
}
