// IInvoiceTmpDao: the dao interface that this tool's services call (no part holds it, nor its implementer); the members of the Mengtui order tool's IInvoiceTmpDao that they call.
using Jalrero.OrderCommon.Common.DbEntity;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.SelveFenOrderPrint.IDao;

namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IInvoiceTmpDao
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
    }
}
