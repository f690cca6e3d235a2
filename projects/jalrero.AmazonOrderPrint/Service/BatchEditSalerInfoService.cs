/*
 * Loads a set of orders and, for each one, builds a display string of its product names and looks
 * up its delivery address. Both are returned through out dictionaries, names keyed by order id and
 * addresses keyed by delivery address id. Exceptions from the DAO are logged and swallowed. A
 * failed order load returns null; a failed product or address load leaves that order's name empty
 * or its address absent. Per-order working values are kept in instance fields and cleared before
 * each lookup.
 */
using System;
using System.Collections.Generic;

using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Service
{
    /// <summary>
    /// 获取批量修改订单里面的发货人信息
    /// </summary>
    public class BatchEditSalerInfoService : IBatchEditSalerInfoService, IServiceBase
    {
         private readonly IBatchEditSalerInfoDao _batchEditSalerInfoDao;
        /// <summary>
        /// Scratch field for the current order's address, set to null before each lookup so a
        /// previous order's address cannot carry over.
        /// </summary>
        private  Bill_deliveryAddress billDeliveryAddress;
        private IList<Bill_orderProduct> billOrderProductsList;
        /// <summary>
        /// Scratch text for the current order's names; it is overwritten before every use, so no
        /// earlier value leaks into the result.
        /// </summary>
        private string productName = "";

        public BatchEditSalerInfoService(IBatchEditSalerInfoDao batchEditSalerInfoDao)
        {
            _batchEditSalerInfoDao = batchEditSalerInfoDao;
        }

        /// <summary>
        /// 获取批量修改订单里面的发货人信息
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="dicInfo">传出商品名称</param>
        /// <param name="billDeliveryAddresses">传出发货人地址列表</param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses)
        {

            // The out dictionaries are created before anything can fail, so callers get empty
            // dictionaries even when null is returned.
            dicInfo = new Dictionary<int, string>();
            billDeliveryAddresses = new Dictionary<int, Bill_deliveryAddress>();
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders = _batchEditSalerInfoDao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取订单表失败:" + ex);
            }

            if (billOrders == null)
            {
                // A null result means the order load threw or the DAO returned null; an empty list
                // instead returns an empty list.
                return null;
            }

            foreach (Bill_order billOrder in billOrders)
            {
                //根据订单ID遍历订单商品表，获取订单商品表数据
                billOrderProductsList = null;
                try
                {
                    // The list is cleared first, so if this throws the order shows no product
                    // names.
                    billOrderProductsList = _batchEditSalerInfoDao.GetBillOrderProduct(billOrder.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }

                //拼接之，按照亚马逊后台显示方式进行拼接
                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    //如果只有一件的话，将这件商品的名称显示出来
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }
                    //如果多件，首先显示多件，之后逐笔拼接商品名称
                    if (billOrderProductsList.Count > 1)
                    {
                        // With products A and B this builds "[多件] A ;B ;". The TrimEnd below
                        // removes only the final ';', giving "[多件] A ;B ".
                        productName = "[多件] ";
                        foreach (Bill_orderProduct billOrderProduct in billOrderProductsList)
                        {
                            productName += billOrderProduct.Productname + " ;";
                        }
                    }

                    // The indexer overwrites instead of throwing, so a repeated order id keeps the
                    // last value.
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[billOrder.Id] = "";
                }

                //根据发货人信息ID获取发货人信息
                billDeliveryAddress = null;
                try
                {
                    // The field is cleared first, so on an exception or a null result no address
                    // is stored for this order.
                    billDeliveryAddress = _batchEditSalerInfoDao.GetBillDeliveryAddress(billOrder.Deliveryaddressid);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取发货人信息失败:" + ex);
                }
                if (billDeliveryAddress != null)
                {
                    // Keyed by delivery address id, so orders that share an address share one
                    // entry.
                    billDeliveryAddresses[billOrder.Deliveryaddressid] = billDeliveryAddress;
                }
            }

            return billOrders;
        }
    }
}
