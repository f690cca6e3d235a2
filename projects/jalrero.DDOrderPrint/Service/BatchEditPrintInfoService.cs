/*
 * Loads orders with their products for batch editing of print info, and writes edited orders back
 * through the injected DAO. GetBillOrders fetches the orders, then queries each order's products
 * one at a time and builds a product summary per order, returned through dicInfo keyed by order
 * id. The working list and summary text live in the instance fields billOrderProductsList and
 * productName, so one instance carries them from order to order. Read failures are logged and
 * swallowed, while UpdateBill logs and then rethrows.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IDao;
using jalrero.DDOrderPrint.IService;

namespace jalrero.DDOrderPrint.Service
{
    public class BatchEditPrintInfoService : IBatchEditPrintInfoService, IServiceBase
    {
        private readonly IBatchEditPrintInfoDao _dao;
        private IList<Bill_orderProduct> billOrderProductsList;
        string productName = "";

        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return _dao.GetOrderProductList(orderId);
        }

        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            // dicInfo is assigned before anything can fail, so the caller always gets a
            // dictionary, empty when null is returned.
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders = _dao.GetBillOrders(orderCode);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }

            // Only a failed or null order query returns null; an empty list skips the loop and
            // comes back empty.
            if (billOrders == null)
            {
                return null;
            }
           
            foreach (Bill_order bill_order in billOrders)
            {
                billOrderProductsList = null;
                try
                {
                    // billOrderProductsList is a field, cleared before this call, so if it throws
                    // this order's summary is empty.
                    billOrderProductsList = _dao.GetBillOrderProduct(bill_order.Id);
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }


                // Summary example: one product "A" gives "A"; products "A" and "B" build "[多件] A
                // ;B ;", which TrimEnd cuts to "[多件] A ;B ", keeping the space before the last
                // semicolon. No products, or a failed product query, map the order id to "".
                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;

                    }
                    if (billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (Bill_orderProduct orderProduct in billOrderProductsList)
                        {
                            productName += orderProduct.Productname + " ;";
                        }


                    }
                    dicInfo[bill_order.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[bill_order.Id] = "";
                }

            }
            return billOrders;


        }
        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return _dao.GetSysShipTemplatesList();
        }

        /// <summary>
        /// Failures are logged and rethrown, so the caller sees that the update did not happen.
        /// </summary>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            try
            {
                _dao.UpdateBill(billOrders);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("修改 billOrders 失败" + ex.Message);
                throw;
            }
        }
    }
}
