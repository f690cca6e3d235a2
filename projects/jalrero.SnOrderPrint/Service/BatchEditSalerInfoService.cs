/*
 * Loads a set of orders and, for each one, builds a display string of its product names and
 * collects its delivery address. GetBillOrders first reads the orders, then queries each order's
 * products and address through the DAO, logging any exception and moving on. Results come back
 * through two out dictionaries that are created before anything else. Callers therefore get empty
 * dictionaries, not null ones, even when the method itself returns null.
 */
using System.Collections.Generic;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    /// 修改订单信息服务类
    /// </summary>
    public class BatchEditSalerInfoService : IBatchEditSalerInfoService, IServiceBase
    {
        /// <summary>
        /// Holds the product label of the order being processed. Every order with at least one
        /// product assigns it afresh, so no earlier order's text carries over.
        /// </summary>
        private string productName = "";
        /// <summary>
        /// 批量修改发货人信息dao
        /// </summary>
        private readonly IBatchEditSalerInfoDao _batchEditSalerInfoDao;
        /// <summary>
        /// 订单商品
        /// </summary>
        private IList<Bill_orderProduct> billOrderProductsList;
        /// <summary>
        /// 发货地址
        /// </summary>
        private Bill_deliveryAddress billDeliveryAddress;

        public BatchEditSalerInfoService(IBatchEditSalerInfoDao batchEditSalerInfoDao)
        {
            _batchEditSalerInfoDao = batchEditSalerInfoDao;
        }
        /// <summary>
        /// 获取订单结果集
        /// </summary>
        /// <param name="orderCode">订单id</param>
        /// <param name="dicInfo">订单id-订单信息名称集合</param>
        /// <param name="billDeliveryAddresses">发送地址id-发送地址集合</param>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses)
        {
            dicInfo = new Dictionary<int, string>();
            billDeliveryAddresses = new Dictionary<int, Bill_deliveryAddress>();

            IList<Bill_order> billOrders = null;

            try
            {
                billOrders = _batchEditSalerInfoDao.GetBillOrders(orderCode);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex.ToString());
            }
            // A query that threw or returned null ends the method with null, and both out
            // dictionaries stay empty.
            if (billOrders == null)
            {
                return null;
            }
            // The product list, delivery address and product name are fields, not locals. The
            // list and the address are cleared before each DAO call, so if one throws, the
            // following check reads an empty value.
            foreach (Bill_order billOrder in billOrders)
            {
                #region 提取订单商品信息
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _batchEditSalerInfoDao.GetBillOrderProduct(billOrder.Id);
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex.ToString());
                }
                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    //获取商品的名称
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }
                    // For two products named A and B, the loop builds "[多件] A ;B ;". TrimEnd(';')
                    // then removes only the final semicolons, leaving "[多件] A ;B ".
                    if (billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (Bill_orderProduct billOrderProduct in billOrderProductsList)
                        {
                            productName += billOrderProduct.Productname + " ;";
                        }
                    }
                    // Keyed by order Id, so if the same Id appears twice in the result, the later
                    // entry overwrites the earlier one.
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else  //获取订单商品信息,如果订单中没有订单商品,则设置其修改信息为""
                {
                    dicInfo[billOrder.Id] = "";
                }
                #endregion

                #region 获取发货地址
                billDeliveryAddress = null;
                try
                {
                    billDeliveryAddress = _batchEditSalerInfoDao.GetBillDeliveryAddress(billOrder.Deliveryaddressid);
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog("获取发货人信息失败:" + ex.ToString());
                }
                if (billDeliveryAddress != null)
                {
                    // Keyed by address id, so orders that share an address share one entry. An
                    // order whose lookup threw or returned null gets no entry, and readers should
                    // check ContainsKey before indexing.
                    billDeliveryAddresses[billOrder.Deliveryaddressid] = billDeliveryAddress;
                }
                #endregion
            }
            return billOrders;
        }
    }
}
