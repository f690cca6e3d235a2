/*
 * Supports batch editing of print info: it loads orders by id, builds a product-name summary for
 * each, reads shipping templates and writes orders back, each through the injected DAO.
 * GetBillOrders returns the orders and fills an out map from order id to summary text. Its lookup
 * failures are logged, not thrown, while UpdateBill rethrows. The product-list and name fields are
 * reused as scratch space across loop iterations, so one instance carries state between calls.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleCount.IDao;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.OrderSaleCount.Service
{
    public class BatchEditPrintInfoService : IBatchEditPrintInfoService, IServiceBase
    {
        private readonly IBatchEditPrintInfoDao _dao;
        /// <summary>
        /// Overwritten for each order inside GetBillOrders, so afterwards it holds only the last
        /// order's products.
        /// </summary>
        private IList<Bill_orderProduct> billOrderProductsList;
        private string productName = string.Empty;

        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return _dao.GetOrderProductList(orderId);
        }


        /// <summary>
        /// dicInfo is always created fresh, so when the order lookup fails and null is returned it
        /// is empty rather than null.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            dicInfo = new Dictionary<int, string>();
            //查找订单表
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders = _dao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }

            if (billOrders == null)
            {
                return null;
            }
            foreach (Bill_order billOrder in billOrders)
            {
                //查找订单商品表
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _dao.GetBillOrderProduct(billOrder.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }

                // Example: products A and B give "[多件] A ;B ;", and TrimEnd leaves "[多件] A ;B "
                // with its trailing space. A single product gives its plain name.
                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    if(billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }
                    
                    if(billOrderProductsList.Count>1)
                    {
                        productName = "[多件] ";
                        foreach(Bill_orderProduct data in billOrderProductsList)
                        {
                            productName = productName + data.Productname + " ;";
                        }
                    }

                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    // An order whose products could not be read, or that has none, still gets an
                    // entry, so every returned order has a key.
                    dicInfo[billOrder.Id] = "";
                }

            }
            return billOrders;
        }

        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return _dao.GetSysShipTemplatesList();
        }

        /// <summary>
        /// Failures are logged and rethrown, so callers see that the update did not happen.
        /// </summary>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            try
            {
                _dao.UpdateBill(billOrders);
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改 billOrders 失败" + ex.Message);
                throw;
            }
        }


    }
}
