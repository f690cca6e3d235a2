/*
 * Exposes the invoice template list and a bulk order update by delegating each call to the
 * injected printer-and-template DAO. The orders are passed on unchanged, and any validation or
 * persistence rules are the DAO's.
 */
using System.Collections.Generic;
using System.Collections;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Interface;

namespace jalrero.KSOrderPrint.Service
{
    public class ChoosePrinterAndTmpService : IChoosePrinterAndTmpService, IServiceBase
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

        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            _choosePrinterAndTmpDao.UpdateOrders(billOrders);
        }
    }
}
