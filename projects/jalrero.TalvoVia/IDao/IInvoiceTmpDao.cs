// IInvoiceTmpDao: the dao interface of InvoiceTmpDao, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using System.Collections.Generic;

namespace jalrero.TalvoVia.IDao
{
    public interface IInvoiceTmpDao
    {
        void Delete(Sys_invoiceTmp invoiceTmp);
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        void Save(Sys_invoiceTmp invoiceTmp);
    }
}
