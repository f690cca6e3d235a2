/*
 * Forwards invoice template reads and order updates to the DAO given to the constructor.
 */
namespace jalrero.OrderPrint.Service
{
    using Jalrero.OrderCommon.Common.DbEntity;
    using jalrero.OrderPrint.DbEntity;
    using jalrero.OrderPrint.IDao;
    using jalrero.OrderPrint.IService;
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;

    public class ChoosePrinterAndTmpService : IChoosePrinterAndTmpService, IServiceBase
    {
        /// <summary>
        /// Marked readonly, so the DAO given at construction is used for the object's whole life.
        /// </summary>
        private readonly IChoosePrinterAndTmpDao _choosePrinterAndTmpDao;

        public ChoosePrinterAndTmpService(IChoosePrinterAndTmpDao choosePrinterAndTmpDao)
        {
            this._choosePrinterAndTmpDao = choosePrinterAndTmpDao;
        }

        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return this._choosePrinterAndTmpDao.GetAllSysInvoiceTmp();
        }

        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            this._choosePrinterAndTmpDao.UpdateOrders(billOrders);
        }
    }
}
