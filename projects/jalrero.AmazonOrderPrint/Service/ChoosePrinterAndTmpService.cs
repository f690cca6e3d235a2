/*
 * Forwards invoice-template reads and batch order updates to IChoosePrinterAndTmpDao without
 * adding any logic.
 */
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Service
{
   public class ChoosePrinterAndTmpService:IChoosePrinterAndTmpService, IServiceBase
    {
        private readonly IChoosePrinterAndTmpDao _choosePrinterAndTmpDao;

        public ChoosePrinterAndTmpService(IChoosePrinterAndTmpDao choosePrinterAndTmpDao)
        {
            _choosePrinterAndTmpDao = choosePrinterAndTmpDao;
        } 
        #region IChoosePrinterAndTmpService 成员

        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _choosePrinterAndTmpDao.GetAllSysInvoiceTmp();
        }

        /// <summary>
        /// The whole list goes to the DAO in one call; how an empty or null list is handled is up
        /// to the DAO.
        /// </summary>
        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            _choosePrinterAndTmpDao.UpdateOrders(billOrders);
        }

        #endregion
    }
}
