/*
 * Loads orders through the DAO and builds a one-line product summary for each order, keyed by
 * order id. Overloads also pass a sysId to both DAO calls. Order and product lookups that throw
 * are logged and swallowed, so callers get null orders or empty summaries rather than exceptions;
 * only UpdateBill lets a failure reach them. The summary loop reuses two instance fields across
 * orders and calls, so concurrent calls on one instance share them.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.OrderSaleQuery.Service
{
    public class BatchEditPrintInfoService : IBatchEditPrintInfoService, IServiceBase
    {
        private readonly IBatchEditPrintInfoDao _dao;
        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return _dao.GetOrderProductList(orderId);
        }

        /// <summary>
        /// Used by both GetBillOrders overloads; holds the product list of the order currently
        /// being summarised.
        /// </summary>
        private IList<Bill_orderProduct> _billOrderProductsList;
        /// <summary>
        /// Working buffer for the summary text. It keeps its last value between orders and is
        /// overwritten whenever an order has products.
        /// </summary>
        private string productName = "";

        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            // dicInfo is created before any lookup, so it is non-null even when the method returns
            // null.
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
            // Null here means the order query threw or the DAO returned null. An empty list passes
            // through and yields an empty dictionary.
            if (billOrders == null)
            {
                return null;
            }

            foreach (var billOrder in billOrders)
            {
                _billOrderProductsList = null;
                try
                {
                    // The product list is a shared field, cleared before this call. When it
                    // fails, the summary is empty.
                    _billOrderProductsList = _dao.GetBillOrderProduct(billOrder.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }

                if (_billOrderProductsList != null && _billOrderProductsList.Count > 0)
                {
                    if (_billOrderProductsList.Count == 1)
                    {
                        productName = _billOrderProductsList[0].Productname;
                    }
                    if (_billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (var item in _billOrderProductsList)
                        {
                            productName = productName + item.Productname + " ;";
                        }
                    }
                    // Example: products A and B build "[多件] A ;B ;". TrimEnd(';') removes only the
                    // final semicolon, leaving "[多件] A ;B " with its trailing space.
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    // Orders with no products, or whose product query threw, still get an entry,
                    // so every returned order id has a key.
                    dicInfo[billOrder.Id] = "";
                }
            }
            return billOrders;
        }

        /// <summary>
        /// Same flow as the overload above, with sysId passed to both the order query and each
        /// product query.
        /// </summary>
        public IList<Bill_order> GetBillOrders(int sysId, IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders =_dao.GetBillOrders(sysId, orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }
            if (billOrders == null)
            {
                return null;
            }

            foreach (var billOrder in billOrders)
            {
                _billOrderProductsList = null;
                try
                {
                    _billOrderProductsList = _dao.GetBillOrderProduct(sysId, billOrder.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }

                if (_billOrderProductsList != null && _billOrderProductsList.Count > 0)
                {
                    if (_billOrderProductsList.Count == 1)
                    {
                        productName = _billOrderProductsList[0].Productname;
                    }
                    if (_billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (var item in _billOrderProductsList)
                        {
                            productName = productName + item.Productname + " ;";
                        }
                    }
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[billOrder.Id] = "";
                }
            }
            return billOrders;

            
        }

        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return _dao.GetSysShipTemplatesList();
        }
        /// <summary>
        /// Any failure is logged and passed on to the caller.
        /// </summary>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            try
            {
                _dao.UpdateBill(billOrders);
            }
            catch (Exception e)
            {
                Log.WriteLog("修改 billOrders 失败" + e.Message);
                // throw; rethrows the caught exception with its original stack trace after
                // logging.
                throw;
            }
        }
    }
}
