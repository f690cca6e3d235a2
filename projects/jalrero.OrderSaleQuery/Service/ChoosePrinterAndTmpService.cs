/*
 * Service for the logistics template selection form. It reads every invoice template and saves
 * orders after batch printing or template assignment. Both calls go straight to the injected DAO,
 * with no checks, logging or exception handling.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.OrderSaleQuery.Service
{
    /// <summary>
    /// 选择物流模版界面逻辑处理层
    ///     2013-04-10
    /// </summary>
    public class ChoosePrinterAndTmpService : IChoosePrinterAndTmpService
    {
        private readonly IChoosePrinterAndTmpDao _choosePrinterAndTmpDao;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="choosePrinterAndTmpDao">选择打印机和模版</param>
        public ChoosePrinterAndTmpService(IChoosePrinterAndTmpDao choosePrinterAndTmpDao)
        {
            this._choosePrinterAndTmpDao = choosePrinterAndTmpDao;
        }

        /// <summary>
        /// 获取全部的模版
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _choosePrinterAndTmpDao.GetAllSysInvoiceTmp();
        }

        /// <summary>
        /// 批量打印、批量物流模版后订单信息更新
        /// </summary>
        /// <param name="billOrders">订单信息</param>
        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            // The whole list goes to the DAO in a single call, and the DAO decides how it is
            // written.
            _choosePrinterAndTmpDao.UpdateOrders(billOrders);
        }
    }
}
