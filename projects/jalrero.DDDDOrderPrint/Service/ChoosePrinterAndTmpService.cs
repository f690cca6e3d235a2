/*
 * Forwards two calls straight to IChoosePrinterAndTmpDao: one reads every Sys_invoiceTmp record,
 * and the other passes a list of Bill_order objects to the DAO's UpdateOrders. Nothing is checked
 * or changed in between.
 */
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DDDDOrderPrint.Service
{
    public class ChoosePrinterAndTmpService:IChoosePrinterAndTmpService, IServiceBase
    {
        #region 构造
        private readonly IChoosePrinterAndTmpDao _choosePrinterAndTmpDao;

        public ChoosePrinterAndTmpService(IChoosePrinterAndTmpDao choosePrinterAndTmpDao)
        {
            _choosePrinterAndTmpDao = choosePrinterAndTmpDao;
        }

        #endregion
        /// <summary>
        /// 获取模板信息
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _choosePrinterAndTmpDao.GetAllSysInvoiceTmp();
        }
        /// <summary>
        /// 同步订单的模板名称
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            // The list reaches the DAO exactly as given, whether null or empty.
            _choosePrinterAndTmpDao.UpdateOrders(billOrders);
        }
    }
}
