/*
 * Thin service that passes invoice template reads and batch order updates straight to the injected
 * IChoosePrinterAndTmpDao.
 */
using System.Collections.Generic;
using jalrero.CCJOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.DbEntity;

namespace jalrero.CCJOrderPrint.Service
{
   public  class ChoosePrinterAndTmpService:IChoosePrinterAndTmpService
    {
       private readonly IChoosePrinterAndTmpDao _choosePrinterAndTmpDao;
       public ChoosePrinterAndTmpService(IChoosePrinterAndTmpDao choosePrinterAndTmpDao)
       {
           this._choosePrinterAndTmpDao = choosePrinterAndTmpDao;
       }

       /// <summary>
       /// The fully qualified return type pins the template entity to the OrderCommon namespace.
       /// </summary>
       public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _choosePrinterAndTmpDao.GetAllSysInvoiceTmp();
        }

       /// <summary>
       /// The whole list goes to the DAO in one call. No per-order checks happen here.
       /// </summary>
       public void UpdateOrders(IList<Bill_order> billOrders)
       {
              _choosePrinterAndTmpDao.UpdateOrders(billOrders);
       }
    }
}
