/*
 * Loads a batch of orders for the seller-info batch edit page and, for each order, builds a
 * product-name summary and fetches its delivery address. Both overloads take the same path: fetch
 * the orders through the DAO, then fetch each order's products and address, filling two out
 * dictionaries that the caller reads alongside the returned list. The per-order lookups go through
 * three private fields that are reused as scratch space across iterations and across both
 * overloads. Each DAO failure is logged and swallowed, so callers see missing data rather than
 * exceptions.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using Jalrero.OrderCommon.LogisticsTmp;
using jalrero.Tool;
using jalrero.OrderSaleQuery.Common;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace jalrero.OrderSaleQuery.Service
{
    /// <summary>
    /// 批量编辑卖家信息页面的业务逻辑层
    /// </summary>
    public class BatchEditSalerInfoService : IBatchEditSalerInfoService
    {
        /// <summary>
        /// Every database read here goes through this DAO; the service itself only aggregates
        /// results and logs errors.
        /// </summary>
        private readonly IBatchEditSalerInfoDao _batchEditSalerInfoDao;

        public BatchEditSalerInfoService(IBatchEditSalerInfoDao batchEditSalerInfoDao)
        {
            this._batchEditSalerInfoDao = batchEditSalerInfoDao;
        }

        /// <summary>
        /// Both out dictionaries are created before any query, so they are empty rather than null
        /// even when null is returned. dicInfo gets one entry per order id. billDeliveryAddresses
        /// is keyed by the order's Deliveryaddressid, so orders that share an address produce one
        /// entry, and the last lookup wins.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses)
        {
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
            // A failed order query and a query that returns null both end here with null, not an
            // empty list.
            if (billOrders == null)
            {
                return null;
            }
            foreach (Bill_order temporder in billOrders)
            {
                // Reset so that the product list from the previous order cannot be reused if this
                // lookup throws.
                billOrderProductsList = null;
                try
                {
                    // These results go into fields, not locals; they are cleared first, so if the
                    // lookup throws, the list stays empty.
                    billOrderProductsList = _batchEditSalerInfoDao.GetBillOrderProduct(temporder.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }
                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {

                    // productName is a field. Count is positive here, so one of the two branches
                    // below always assigns it before it is read.
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }
                    if (billOrderProductsList.Count > 1)
                    {
                        // For products named "A" and "B", the loop builds "[多件] A ;B ;", and
                        // TrimEnd(';') leaves "[多件] A ;B " with the trailing space still in place.
                        productName = "[多件] ";
                        foreach (Bill_orderProduct tempOrderPro in billOrderProductsList)
                        {
                            productName = productName + tempOrderPro.Productname + " ;";
                        }
                    }

                    dicInfo[temporder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    // Orders with no products, or whose product lookup failed, still get an entry,
                    // so the caller can index dicInfo by every returned order id.
                    dicInfo[temporder.Id] = "";
                }
                // Reset for the same reason as the product list; if the lookup fails, no address
                // entry is added for this id.
                billDeliveryAddress = null;
                try
                {
                    billDeliveryAddress = _batchEditSalerInfoDao.GetBillDeliveryAddress(temporder.Deliveryaddressid);
                }
                catch (Exception ex)
                {

                    Log.WriteLog("获取发货人信息失败:" + ex);
                }
                if (billDeliveryAddress != null)
                {
                    billDeliveryAddresses[temporder.Deliveryaddressid] = billDeliveryAddress;
                }
            }

            return billOrders;
        }

        /// <summary>
        /// Same flow as the overload above, except that the order and product queries are scoped by
        /// sysId; the address lookup is not.
        /// </summary>
        public IList<Bill_order> GetBillOrders(int sysId, IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses)
        {
            dicInfo = new Dictionary<int, string>();
            billDeliveryAddresses = new Dictionary<int, Bill_deliveryAddress>();
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders = _batchEditSalerInfoDao.GetBillOrders(sysId, orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }
            if (billOrders == null)
            {
                return null;
            }
            foreach (Bill_order temporder in billOrders)
            {
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _batchEditSalerInfoDao.GetBillOrderProduct(sysId, temporder.Id);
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
                        foreach (Bill_orderProduct tempOrderPro in billOrderProductsList)
                        {
                            productName = productName + tempOrderPro.Productname + " ;";
                        }
                    }

                    dicInfo[temporder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[temporder.Id] = "";
                }
                billDeliveryAddress = null;
                try
                {
                    billDeliveryAddress = _batchEditSalerInfoDao.GetBillDeliveryAddress(temporder.Deliveryaddressid);
                }
                catch (Exception ex)
                {

                    Log.WriteLog("获取发货人信息失败:" + ex);
                }
                if (billDeliveryAddress != null)
                {
                    billDeliveryAddresses[temporder.Deliveryaddressid] = billDeliveryAddress;
                }
            }

            return billOrders;
        }


        /// <summary>
        /// Scratch fields shared by both overloads; each is overwritten for every order before it
        /// is read.
        /// </summary>
        private Bill_deliveryAddress billDeliveryAddress;


        private IList<Bill_orderProduct> billOrderProductsList;

        private string productName="";
    }
}
