/*
 * Loads orders for batch editing of sender info, returning a product summary per order and the
 * delivery addresses they refer to. Each lookup goes through IBatchEditSalerInfoDao, and a failure
 * is logged and skipped rather than aborting the batch.
 */
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;

namespace jalrero.KSOrderPrint.Service
{
    /// <summary>
    /// 批量修改发货人信息服务
    /// </summary>
    public class BatchEditSalerInfoService : IBatchEditSalerInfoService, Renrafen.ToolBox.Common.IServiceBase
    {
        #region 字段

        private readonly IBatchEditSalerInfoDao _batchEditSalerInfoDao;

        /// <summary>
        /// Per-order scratch values overwritten inside GetBillOrders.
        /// </summary>
        private IList<Bill_orderProduct> billOrderProductsList;
        private Bill_deliveryAddress billDeliveryAddress;
        private string productName = "";

        #endregion 字段

        #region 构造函数

        public BatchEditSalerInfoService(IBatchEditSalerInfoDao batchEditSalerInfoDao)
        {
            _batchEditSalerInfoDao = batchEditSalerInfoDao;
        }

        #endregion 构造函数

        /// <summary>
        /// 根据订单号获取订单集合
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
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

            if (billOrders == null)
            {
                return null;
            }

            foreach (var item in billOrders)
            {
                // Reset so a failed lookup does not carry over the previous order's products.
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _batchEditSalerInfoDao.GetBillOrderProduct(item.Id);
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
                    dicInfo[item.Id] = "";
                }

                // Reset for the same reason; a failed or null address lookup leaves no entry for
                // that id.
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
                    billDeliveryAddresses[item.Deliveryaddressid] = billDeliveryAddress;
                }
            }
            return billOrders;
        }
    }
}
