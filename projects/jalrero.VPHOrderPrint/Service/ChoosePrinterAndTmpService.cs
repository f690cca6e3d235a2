// ChoosePrinterAndTmpService: the service of the delivery-note printer and template chooser (ChoosePrinterAndTmpPresenter, part 141); no part
// of this tool holds it, written after the Kuaishou tool's (part 109) over ChoosePrinterAndTmpDao.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.VPHOrderPrint.Service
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

        /// <summary>
        /// 订单记为发货单已打印
        /// </summary>
        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            _choosePrinterAndTmpDao.UpdateOrders(billOrders);
        }
    }
}
