/*
 * Supports choosing a printer and an invoice template by forwarding each call unchanged to the DAO
 * given to the constructor. Arguments and results are neither checked nor cached.
 */
using System.Collections.Generic;
using jalrero.SnOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    /// 选择打印机和发货单模板服务
    /// </summary>
    public class ChoosePrinterAndTmpService : IChoosePrinterAndTmpService
    {
        #region 变量

        /// <summary>
        /// 选择打印机和发货单模板数据层
        /// </summary>
        private readonly IChoosePrinterAndTmpDao _choosePrinterAndTmpDao;

        #endregion

        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="choosePrinterAndTmpDao">选择打印机和发货单模板数据层</param>
        public ChoosePrinterAndTmpService(IChoosePrinterAndTmpDao choosePrinterAndTmpDao)
        {
            _choosePrinterAndTmpDao = choosePrinterAndTmpDao;
        }
        #endregion

        #region 实现 IChoosePrinterAndTmpService 接口

        /// <summary>
        /// 获取所有发货单模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            // Templates come straight from the DAO with no filtering or ordering applied here.
            return _choosePrinterAndTmpDao.GetAllSysInvoiceTmp();
        }

        /// <summary>
        /// 修改发货单
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            // No check is made here for a null or empty list before it goes to the DAO.
            _choosePrinterAndTmpDao.UpdateOrders(billOrders);
        }

        #endregion
    }
}
