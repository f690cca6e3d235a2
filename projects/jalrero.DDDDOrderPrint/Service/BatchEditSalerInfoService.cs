/*
 * Builds the data for a batch edit view: it loads orders by id through the DAO, then looks up each
 * order's products and delivery address. The order list is returned, and two out dictionaries
 * carry the rest: order id to a product text, and delivery-address id to the address. Every DAO
 * failure is logged and swallowed. A failed order query makes the method return null, while a
 * failed per-order query only leaves that order's entry empty or missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.DDDDOrderPrint.Service
{
    public class BatchEditSalerInfoService : IBatchEditSalerInfoService, IServiceBase
    {
        private readonly IBatchEditSalerInfoDao _batchEditSalerInfoDao;
        #region 构造
        public BatchEditSalerInfoService(IBatchEditSalerInfoDao batchEditSalerInfoDao)
        {
            _batchEditSalerInfoDao = batchEditSalerInfoDao;
        }
        #endregion

        #region IBatchEditSalerInfoService 接口实现

        /// <summary>
        /// 获取批量编辑表中的订单列表
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <param name="dicInfo"></param>
        /// <param name="billDeliveryAddresses"></param>
        /// <returns>列表</returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode,out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses)
        {
            // Both out dictionaries are created before anything can fail, so callers get empty,
            // non-null dictionaries even when the method returns null.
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
            if (billOrders == null)
            {
                return null;
            }
            foreach (Bill_order item in billOrders)
            {
                billOrderProductsList = null;
                try
                {
                    // These fields are cleared before each query, so when a query throws the
                    // order shows no product list or address.
                    billOrderProductsList = _batchEditSalerInfoDao.GetBillOrderProduct(item.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }
                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    // One product gives its bare name. Several products get the prefix, then each
                    // name followed by " ;", and the last ';' is trimmed: products A and B build
                    // "[多件] A ;B ;", which ends as "[多件] A ;B " with the trailing space kept.
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }
                    if (billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (Bill_orderProduct billOrderProduct in billOrderProductsList)
                        {
                            productName += billOrderProduct.Productname + " ;";
                        }
                    }
                    dicInfo[item.Id] = productName.TrimEnd(new char[] {';'});
                }
                else
                {
                    // Orders with no products, or whose product query failed, still get an entry,
                    // set to an empty string.
                    dicInfo[item.Id] = "";
                }
                billDeliveryAddress = null;
                try
                {
                    billDeliveryAddress = _batchEditSalerInfoDao.GetBillDeliveryAddress(item.Deliveryaddressid);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取发货人信息失败:" + ex);
                }
                if (billDeliveryAddress != null)
                {
                    // Keyed by address id, not order id, so orders sharing an address share one
                    // entry and the last fetched one wins.
                    billDeliveryAddresses[item.Deliveryaddressid] = billDeliveryAddress;
                }
            }
            return billOrders;
        }

        /// <summary>
        /// Per-order scratch values kept as instance fields and overwritten on each loop pass;
        /// productName is read only after one of the two count branches has set it.
        /// </summary>
        private IList<Bill_orderProduct> billOrderProductsList;
        private Bill_deliveryAddress billDeliveryAddress;
        private string productName = "";
        #endregion
    }
}
