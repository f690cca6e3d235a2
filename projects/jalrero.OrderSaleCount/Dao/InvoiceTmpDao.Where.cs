// InvoiceTmpDao.GetAllInvoiceTem(string): the delivery-note templates of a condition, as ChoosePrinterAndTmpDao (part 064) calls this tool's
// InvoiceTmpDao (part 064 holds only the form without one); passed through to the order module's dao, as the tool's other members are.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.OrderSaleCount.Dao
{
    public partial class InvoiceTmpDao
    {
        public IList<Sys_invoiceTmp> GetAllInvoiceTem(string strWhere)
        {
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem(strWhere);
        }
    }
}
