/*
 * Wraps the print-info data access, adding error logging and building a product summary for each
 * order. GetBillOrders loads the orders for the given ids, then fetches each order's products one
 * order at a time. It writes a text summary of those products into the out dictionary, keyed by
 * order id. The per-order product list and the summary text are kept in instance fields and
 * overwritten for each order, so one instance should not run two GetBillOrders calls at the same
 * time.
 */
using System;
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.Service
{
    public class BatchEditPrintInfoService:IBatchEditPrintInfoService
    {
        private readonly IBatchEditPrintInfoDao _dao;
        /// <summary>
        /// Holds the product list of the order currently being summarized in GetBillOrders; it is
        /// set to null before each fetch.
        /// </summary>
        private IList<Bill_orderProduct> billOrderProductsList;

        /// <summary>
        /// Holds the summary text being built for the current order. It is reassigned for every
        /// order that has at least one product.
        /// </summary>
        private string productName = "";

        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }
        /// <summary>
        /// 根据订单ID获取订单商品记录对象集合
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return _dao.GetOrderProductList(orderId);
        }

        /// <summary>
        /// 根据订单编号获取订单对象集合
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            // The out dictionary is assigned first, so callers get an empty dictionary rather than
            // an unassigned one when the method returns null.
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders = _dao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                // The error is only logged; billOrders stays null, so the method returns null with
                // an empty dicInfo.
                Log.WriteLog("获取订单表失败:" + ex);
            }
            if (null == billOrders)
            {
                return null;
            }
            foreach (var oc in billOrders)
            {
                billOrderProductsList = null;
                try
                {
                    // This field is reset per order, so if this fetch throws, this order's
                    // summary is empty.
                    billOrderProductsList = _dao.GetBillOrderProduct(oc.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }
                // The summary is the product name alone for one product, and a "[多件] " prefix plus
                // each name followed by " ;" for several. For example, A and B give "[多件] A ;B ;",
                // which TrimEnd(';') turns into "[多件] A ;B ". An order with no products, or whose
                // fetch failed, maps to "".
                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }
                    if (billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (var p in billOrderProductsList)
                        {
                            productName = productName + p.Productname + " ;";
                        }
                    }
                    // The indexer is used instead of Add, so a repeated order id overwrites the
                    // earlier entry instead of throwing.
                    dicInfo[oc.Id] = productName.TrimEnd(';');
                }
                else
                    dicInfo[oc.Id] = "";
            }
            // Returns the list from the data layer as it is, including orders whose product fetch
            // failed.
            return billOrders;
        }

        /// <summary>
        /// 获取快递模板集合
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return _dao.GetSysShipTemplatesList();
        }

        /// <summary>
        /// Errors from the update are logged with the message only and rethrown, so callers see
        /// that the update failed.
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
                throw;
            }
        }
    }
}
