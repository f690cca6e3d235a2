// ChoosePrinterAndTmpService: no part of this tool holds it; written after the Taobao order tool's ChoosePrinterAndTmpService (projects/jalrero.OrderPrint/Service/ChoosePrinterAndTmpService.cs), in this tool's namespace.
namespace jalrero.AliC2MOrderPrint.Service
{
    using Jalrero.OrderCommon.Common.DbEntity;
    using jalrero.AliC2MOrderPrint.DbEntity;
    using jalrero.AliC2MOrderPrint.IDao;
    using jalrero.AliC2MOrderPrint.IService;
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;

    /// <summary>
    /// Passes print template reads and order saves straight through to the DAO.
    /// </summary>
    public class ChoosePrinterAndTmpService : IChoosePrinterAndTmpService, IServiceBase
    {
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
