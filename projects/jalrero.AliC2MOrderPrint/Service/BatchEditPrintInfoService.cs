// BatchEditPrintInfoService: no part of this tool holds it; written after the Taobao order tool's BatchEditPrintInfoService (projects/jalrero.OrderPrint/Service/BatchEditPrintInfoService.cs), in this tool's namespace.
using System;
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.AliC2MOrderPrint.Service
{
    /// <summary>
    /// 批量编辑打印配置
    /// </summary>
    public class BatchEditPrintInfoService : IBatchEditPrintInfoService, IServiceBase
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

        #endregion

        #region 构造
        private readonly IBatchEditPrintInfoDao _dao;

        /// <summary>
        /// 批量编辑Dao
        /// </summary>
        /// <param name="dao"></param>
        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }
        #endregion

        #region 公域方法

        /// <summary>
        /// 获取订单商品列表
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return _dao.GetBillOrderProduct(orderId);
        }

        /// <summary>
        /// 获取订单明细列表
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return _dao.GetOrderProductList(orderId);
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="orderCode">订单号列表</param>
        /// <param name="dicInfo">转入商品名称</param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrdersList = null;
            try
            {
                //从数据库获取订单列表
                billOrdersList = _dao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }

            if (billOrdersList == null)
            {
                return null;
            }


            // The fields billOrderProductsList and productName carry over between iterations; the
            // list is cleared before each lookup, so a lookup that throws gives an empty name.
            foreach (Bill_order billOrder in billOrdersList)
            {
                billOrderProductsList = null;
                try
                {
                    //获取订单明细列表
                    billOrderProductsList = _dao.GetBillOrderProduct(billOrder.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }

                // One product gives its own name. Several give "[多件] A ;B ;" with the trailing ';'
                // trimmed. No products gives an empty string.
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
                    // Keyed by order Id. A duplicate Id in the input overwrites the earlier entry.
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[billOrder.Id] = "";
                }
            }
            return billOrdersList;
        }


        /// <summary>
        /// 获取物流模板信息
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return _dao.GetSysShipTemplatesList();
        }

        /// <summary>
        /// 修改订单列表
        /// </summary>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            try
            {
                // Failures are logged and rethrown, so callers see that the update did not happen.
                _dao.UpdateBill(billOrders);
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改 billOrders 失败" + ex.Message);
                throw;
            }
        }
        #endregion
    }
}
