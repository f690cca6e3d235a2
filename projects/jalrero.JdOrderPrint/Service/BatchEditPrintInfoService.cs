// BatchEditPrintInfoService: the orders of the dialog 批量修改 → 打印信息 and their saving; no part of this tool holds it, written after the
// Kuaishou tool's (part 109) with the members its presenter calls.
using System;
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.Service
{
    /// <summary>
    /// 批量修改打印信息服务
    /// </summary>
    public class BatchEditPrintInfoService : IBatchEditPrintInfoService, Renrafen.ToolBox.Common.IServiceBase
    {
        private readonly IBatchEditPrintInfoDao _dao;

        private IList<Bill_orderProduct> billOrderProductsList;
        private string productName = "";

        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 根据订单号获取订单集合（dicInfo：每个订单的商品名称）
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
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _dao.GetBillOrderProduct(item.Id);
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
            }
            return billOrders;
        }

        /// <summary>
        /// 修改订单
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
