/*
 * Passes order, order-product, ship-template and order-update calls through to the injected dao,
 * adding error handling around them. GetBillOrders loads the requested orders, then fetches each
 * order's products and builds a one-line product summary per order, returned through dicInfo keyed
 * by order Id. The two private fields at the end serve only as scratch state for that loop.
 */
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.Service
{
    public class BatchEditPrintInfoService : IBatchEditPrintInfoService, IServiceBase
    {
        private readonly IBatchEditPrintInfoDao _dao;

        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取订单商品列表
        /// </summary>
        public IList<DbEntity.Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return _dao.GetOrderProductList(orderId);
        }
        /// <summary>
        /// 获取订单表
        /// </summary>
        public IList<DbEntity.Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            // dicInfo is created before anything can fail, so callers get an empty dictionary, not
            // null, even when the method returns null.
            dicInfo = new Dictionary<int, string>();
            IList<DbEntity.Bill_order> billOrdersList = null;
            try
            {
              billOrdersList = _dao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {

                Log.WriteLog("获取订单表失败:" + ex);
            }
            // A failed order load is logged and reported as null rather than thrown; an empty
            // result skips the loop and returns the empty list.
            if(billOrdersList==null)
            {
                return null;
            }
            foreach (var billOrder in billOrdersList)
            {
                billOrderProductsList = null;
                try
                {
                    // The shared field is cleared before this lookup. If it throws, this order
                    // gets an empty summary.
                    billOrderProductsList = _dao.GetBillOrderProduct(billOrder.Id);
                }
                catch (Exception ex)
                {

                    Log.WriteLog("获取订单商品表失败:" + ex);
                }
                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    // A single product gives its name unchanged as the summary.
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }
                    if (billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (var billOrderProduct in billOrderProductsList)
                        {
                            productName = productName + billOrderProduct.Productname + " ;";
                        }
                    }
                    // TrimEnd removes only trailing semicolons: products A and B build "[多件] A ;B
                    // ;", which is stored as "[多件] A ;B " with the trailing space kept; a single
                    // name ending in ';' loses it too.
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    // No products, or a failed product lookup, still gives the order an entry, so
                    // every returned order has a key in dicInfo.
                    dicInfo[billOrder.Id] = "";
                }
            }
            return billOrdersList;
        }

        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return _dao.GetSysShipTemplatesList();
        }

        public void UpdateBill(IList<DbEntity.Bill_order> billOrders)
        {
            // Errors are logged with the message only and rethrown, so callers see that the save
            // failed.
            try
            {
                _dao.UpdateBill(billOrders);
            }
            catch (Exception exp)
            {

                Log.WriteLog("修改 billOrders 失败" + exp.Message);
                throw;
            }
           
        }

        /// <summary>
        /// Scratch value for GetBillOrders; each order that has products overwrites it before it is
        /// read.
        /// </summary>
        private string productName = "";

        private IList<DbEntity.Bill_orderProduct> billOrderProductsList;
         
    }
}
