/*
 * Thin service over the injected printer-and-template data-access object. It reads every invoice
 * template and writes back a batch of orders, both unchanged.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.Service
{
    public class ChoosePrinterAndTmpService : IChoosePrinterAndTmpService
    {
        private readonly IChoosePrinterAndTmpDao _choosePrinterAndTmpDao;

        public ChoosePrinterAndTmpService(IChoosePrinterAndTmpDao choosePrinterAndTmpDao)
        {
            _choosePrinterAndTmpDao = choosePrinterAndTmpDao;
        }

        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _choosePrinterAndTmpDao.GetAllSysInvoiceTmp();
        }

        /// <summary>
        /// The whole list goes to the data-access layer in one call, with no filtering or null
        /// check here.
        /// </summary>
        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            _choosePrinterAndTmpDao.UpdateOrders(billOrders);
        }
    }
}
