// ChoosePrinterAndTmpService: no part of this tool holds it; written after the FCC tool's ChoosePrinterAndTmpService (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using System.Collections.Generic;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.Service
{
   /// <summary>
   /// Thin pass-through to the DAO for invoice templates and saving orders.
   /// </summary>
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

        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            // Persists the whole list in one DAO call.
            _choosePrinterAndTmpDao.UpdateOrders(billOrders);
        }

        #endregion
    }
}
