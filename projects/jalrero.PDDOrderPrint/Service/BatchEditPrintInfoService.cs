// BatchEditPrintInfoService: this tool's copy of the Kuaishou order tool's (109_jalreroKSOrderPrintService); no part of this tool holds it (the ship presenter and service take it and its dao).
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.Service
{
    /// <summary>
    /// 批量修改打印信息服务
    /// </summary>
    public class BatchEditPrintInfoService : IBatchEditPrintInfoService, IServiceBase
    {
        private readonly IBatchEditPrintInfoDao _dao;

        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return _dao.GetBillOrderProduct(orderId);
        }

        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return _dao.GetOrderProductList(orderId);
        }

        /// <summary>
        /// The orders with each one's products in one text (one product: its name; several: "[多件] A ;B ").
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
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
            if (billOrders == null)
            {
                return null;
            }
            foreach (var item in billOrders)
            {
                IList<Bill_orderProduct> products = _dao.GetBillOrderProduct(item.Id);
                string productName = "";
                if (products != null && products.Count == 1)
                {
                    productName = products[0].Productname;
                }
                else if (products != null && products.Count > 1)
                {
                    productName = "[多件] ";
                    foreach (var orderProduct in products)
                    {
                        productName = productName + orderProduct.Productname + " ;";
                    }
                }
                dicInfo[item.Id] = productName.TrimEnd(';');
            }
            return billOrders;
        }

        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return _dao.GetSysShipTemplatesList();
        }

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
