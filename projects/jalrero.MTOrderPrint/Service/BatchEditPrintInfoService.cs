/*
 * Orders are loaded for batch editing of print info, with a display product name built for each
 * order and returned through an out dictionary keyed by order Id. GetBillOrders reads the orders,
 * then asks the dao for each order's products; both lookups log failures instead of throwing,
 * while UpdateBill logs and rethrows. The product name and product list are held in instance
 * fields that each loop pass overwrites, so concurrent calls on one instance share them.
 */
using System;
using System.Collections.Generic;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.MTOrderPrint.Service
{
    public class BatchEditPrintInfoService : IBatchEditPrintInfoService, Renrafen.ToolBox.Common.IServiceBase
    {
        private readonly IBatchEditPrintInfoDao _dao;

        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }


        #region 获取包含商品的订单集合信息

        /// <summary>
        /// 根据订单获取包含商品的订单集合信息
        /// </summary>
        /// <param name="orderId">原始订单Id</param>
        /// <returns>返回该订单</returns>
        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return _dao.GetOrderProductList(orderId);
        }

        #endregion

        #region 获取订单集合信息

        /// <summary>
        /// 获取订单集合信息
        /// </summary>
        /// <returns>返回订单集合信息</returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            // The dictionary is created before anything can fail, so callers get a non-null,
            // possibly empty, map even when null is returned.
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

            // A failed or null order read returns null without filling dicInfo.
            if (billOrders == null)
                return null;

            foreach (Bill_order billOrder in billOrders)
            {
                #region 获取商品名称

                // A failed product lookup is only logged; the field was cleared before it, so
                // this order gets an empty name.
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _dao.GetBillOrderProduct(billOrder.Id);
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
                        // Two or more products give a list form: products A and B build "[多件] A ;B
                        // ;", and TrimEnd(';') below turns it into "[多件] A ;B " with the space
                        // before the last semicolon kept.
                        productName = "[多件] ";
                        foreach (Bill_orderProduct billOrderProducts in billOrderProductsList)
                        {
                            productName += billOrderProducts.Productname + " ;";
                        }
                    }

                    // The indexer overwrites, so an Id that appears twice in billOrders keeps the
                    // name from its last pass.
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    // Orders with no products, or whose product read failed, map to an empty
                    // string rather than being left out of dicInfo.
                    dicInfo[billOrder.Id] = "";
                }

                #endregion
            }

            return billOrders;
        }

        #endregion

        #region 获取系统订单模板信息

        /// <summary>
        /// 获取系统订单模板集合信息
        /// </summary>
        /// <returns>返回系统订单模板集合信息</returns>
        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return _dao.GetSysShipTemplatesList();
        }

        #endregion

        #region 修改订单信息表

        /// <summary>
        /// 修改订单信息表
        /// </summary>
        /// <param name="billOrders">实体</param>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            try
            {
                _dao.UpdateBill(billOrders);
            }
            catch (Exception ex)
            {
                // Update failures are logged and rethrown, so the caller sees that the update was
                // not saved.
                Log.WriteLog("修改 billOrders 失败" + ex.Message);
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Scratch state for GetBillOrders, rewritten for every order; its value outside that loop
        /// has no meaning.
        /// </summary>
        string productName = "";
        private IList<Bill_orderProduct> billOrderProductsList = null;
    }
}
