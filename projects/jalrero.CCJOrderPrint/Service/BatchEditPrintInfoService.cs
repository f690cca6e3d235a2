/*
 * Fetches orders for batch editing of print information and pairs each order with a one-line
 * product summary, with all data access going through the injected DAO. GetBillOrders loads the
 * orders, then queries the products of each order in turn and fills an out dictionary keyed by
 * order Id. Query failures there are logged, not thrown, while UpdateBill logs and rethrows. The
 * product list and summary text live in instance fields that each loop iteration overwrites.
 */
using System;
using System.Collections.Generic;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.CCJOrderPrint.Service
{
    public class BatchEditPrintInfoService : IBatchEditPrintInfoService, IServiceBase
    {
        private readonly IBatchEditPrintInfoDao _dao;
        IList<Bill_orderProduct> billOrderProductsList = null;
        private string productName = "";
        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return _dao.GetOrderProductList(orderId);
        }


        /// <summary>
        /// The out dictionary is created before any query, so callers get an empty one even when
        /// null is returned. An order with no products, or whose product query failed, maps to an
        /// empty string, and a repeated order Id overwrites its earlier entry.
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
                Log.WriteLog("获取订单表失败:" + ex);

            }
            // A failed or null order query ends here, with null returned and the dictionary left
            // empty.
            if (billOrders == null)
            {
                return null;
            }
            foreach (Bill_order entity in billOrders)
            {
                // Reset for each order so that a failed product query falls into the empty-summary
                // branch instead of reusing the previous order's list.
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _dao.GetBillOrderProduct(entity.Id);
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
                        foreach (Bill_orderProduct product in billOrderProductsList)
                        {
                            productName = productName + product.Productname + " ;";
                        }
                    }
                    // TrimEnd strips only the trailing semicolon, not the space before it:
                    // products A and B build "[多件] A ;B ;", which is stored as "[多件] A ;B ".
                    dicInfo[entity.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[entity.Id] = "";
                }
            }
            return billOrders;
        }

        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return _dao.GetSysShipTemplatesList();
        }

        /// <summary>
        /// Errors are logged with the message only and rethrown, so the caller sees that the
        /// update failed.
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
                // A bare throw rethrows the caught exception with its original stack trace, after
                // only its message has been logged.
                throw;
            }
        }
    }

}
