/*
 * Declares data access for invoice template records: a query filtered by where-clause text, and
 * save, delete and insert of one record.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DeliveryTmp.IDao
{
    public interface IInvoiceTmpDao
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem(string strWhere);
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
        void Insert(Sys_invoiceTmp invoiceTmp);
    }
}
