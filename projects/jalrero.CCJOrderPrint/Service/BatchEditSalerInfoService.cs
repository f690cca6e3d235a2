/*
 * Loads orders by ID through the DAO, then builds a product title and looks up the delivery
 * address for each order. The orders are returned, and two out dictionaries are filled: titles
 * keyed by order ID, and addresses keyed by delivery-address ID. Every DAO failure is logged and
 * swallowed. A failed order query makes the method return null. A failed per-order query leaves an
 * empty title or no address entry for that order.
 */
using System;
using System.Collections.Generic;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CCJOrderPrint.Service
{
    /// <summary>
    /// 描述:批量修改订单的发货人信息服务
    /// </summary>
    public class BatchEditSalerInfoService : IBatchEditSalerInfoService
    {
        /// <summary>
        /// Supplies orders, order products and delivery addresses; assigned once in the constructor
        /// and used only by GetBillOrders.
        /// </summary>
        private readonly IBatchEditSalerInfoDao _batchEditSalerInfoDao;
        /// <summary>
        /// These fields outlive each loop pass; they are cleared before each lookup, so a lookup
        /// that throws leaves them empty.
        /// </summary>
        private Bill_deliveryAddress billDeliveryAddress;
        private IList<Bill_orderProduct> billOrderProductsList;
        private string productName="";

        public BatchEditSalerInfoService(IBatchEditSalerInfoDao batchEditSalerInfoDao)
        {
            _batchEditSalerInfoDao = batchEditSalerInfoDao;
        }
        /// <summary>
        /// 获取订单表数据
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses)
        {
            // Both out dictionaries are created before any DAO call, so callers get empty
            // dictionaries even when the method returns null.
            dicInfo = new Dictionary<int, string>();
            billDeliveryAddresses = new Dictionary<int, Bill_deliveryAddress>();
            IList<Bill_order> iList = null;
            try
            {
                iList = _batchEditSalerInfoDao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }
            // iList stays null only when the order query threw; the caller then gets null with
            // both dictionaries empty.
            if (iList == null) return null;
            foreach (var order in iList)
            {
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _batchEditSalerInfoDao.GetBillOrderProduct(order.Id);
                }
                catch (Exception ex)
                {

                    Log.WriteLog("获取订单商品表失败:" + ex);
                }

                // A failed or empty product lookup still adds an empty-string entry, so every
                // returned order has a key in dicInfo.
                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }
                    //如果商品数大于一个title加上 多件
                    if (billOrderProductsList.Count > 1)
                    {
                        // Example: products "A" and "B" give "[多件] A ;B ;", which the TrimEnd
                        // below turns into "[多件] A ;B ".
                        productName = "[多件] ";
                        foreach (var billOrderProduct in billOrderProductsList)
                        {
                            productName += billOrderProduct.Productname + " ;";
                        }
                    }
                    // TrimEnd removes only trailing ';' characters, so a single-product name
                    // ending in ';' loses it too.
                    dicInfo[order.Id] = productName.TrimEnd(new char[] { ';' });

                }
                else
                {
                    dicInfo[order.Id] = "";
                }

                billDeliveryAddress = null;
                try
                {
                    billDeliveryAddress = _batchEditSalerInfoDao.GetBillDeliveryAddress(order.Deliveryaddressid);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取发货人信息失败:" + ex);
                }
                if (billDeliveryAddress != null)
                {
                    // Keyed by address ID, not order ID, so orders sharing an address produce one
                    // entry; the last lookup wins.
                    billDeliveryAddresses[order.Deliveryaddressid] = billDeliveryAddress;
                }
            }
            

            return iList;
        }
    }
}
