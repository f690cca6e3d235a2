// ChoosePrinterAndTmpService: no part of this tool holds it; copied after the KS tool's (part 109), in this tool's namespace.
using System.Collections.Generic;
using System.Collections;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.Service
{
    /// <summary>
    /// Passes the invoice template list and order updates straight to its DAO, without checking
    /// them.
    /// </summary>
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
