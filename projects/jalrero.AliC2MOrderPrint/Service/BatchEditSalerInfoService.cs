// BatchEditSalerInfoService: no part of this tool holds it; written after the Taobao order tool's BatchEditSalerInfoService (projects/jalrero.OrderPrint/Service/BatchEditSalerInfoService.cs), in this tool's namespace.
using System;
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.AliC2MOrderPrint.Service
{
    /// <summary>
    /// 批量编辑发件人
    /// </summary>
    public class BatchEditSalerInfoService : IBatchEditSalerInfoService, IServiceBase
    {
        #region 私有字段

        /// <summary>
        /// 订单明细列表
        /// </summary>
        private IList<Bill_orderProduct> billOrderProductsList;

        /// <summary>
        /// 订单明细中商品名称
        /// </summary>
        private string productName = "";

        //发件人信息
        private Bill_deliveryAddress billDeliveryAddress;

        #endregion

        #region 构造
        private readonly IBatchEditSalerInfoDao _batchEditSalerInfoDao;

        /// <summary>
        /// 批量编辑Dao
        /// </summary>
        /// <param name="batchEditSalerInfoDao"></param>
        public BatchEditSalerInfoService(IBatchEditSalerInfoDao batchEditSalerInfoDao)
        {
            _batchEditSalerInfoDao = batchEditSalerInfoDao;
        }
        #endregion

        #region 公域方法

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="orderCode">订单编号列表</param>
        /// <param name="dicInfo"></param>
        /// <param name="billDeliveryAddresses"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses)
        {
            dicInfo = new Dictionary<int, string>();
            billDeliveryAddresses = new Dictionary<int, Bill_deliveryAddress>();
            IList<Bill_order> billOrdersList = null;
            try
            {
                //从数据库获取订单列表
                billOrdersList = _batchEditSalerInfoDao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }

            if (billOrdersList == null)
            {
                return null;
            }


            // The product summary follows the same rules as in the print-info service: one name, a
            // "[多件]" list, or empty.
            foreach (Bill_order billOrder in billOrdersList)
            {
                billOrderProductsList = null;
                try
                {
                    //获取订单明细列表
                    billOrderProductsList = _batchEditSalerInfoDao.GetBillOrderProduct(billOrder.Id);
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
                        foreach (Bill_orderProduct Product in billOrderProductsList)
                        {
                            productName = productName + Product.Productname + " ;";
                        }
                    }
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[billOrder.Id] = "";
                }

                //发件人
                billDeliveryAddress = null;
                try
                {
                    // billDeliveryAddress is cleared first, so if this lookup throws no address
                    // is stored under this order's address id.
                    billDeliveryAddress = _batchEditSalerInfoDao.GetBillDeliveryAddress(billOrder.Deliveryaddressid);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取发货人信息失败:" + ex);
                }

                if (billDeliveryAddress != null)
                {
                    // Keyed by delivery address id, so orders sharing a sender address produce a
                    // single entry.
                    billDeliveryAddresses[billOrder.Deliveryaddressid] = billDeliveryAddress;
                }
            }
            return billOrdersList;
        }
        #endregion
    }
}
