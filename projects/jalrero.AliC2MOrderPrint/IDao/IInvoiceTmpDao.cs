// IInvoiceTmpDao: no part of this tool holds it; written after the 1688 order tool's IInvoiceTmpDao (projects/jalrero.IxvonexOrderPrint/IDao/IInvoiceTmpDao.cs), in this tool's namespace.
// IInvoiceTmpDao: written from its implementer InvoiceTmpDao (its public members).
using System.Collections.Generic;
using System.Collections;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IInvoiceTmpDao
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
    }
}
