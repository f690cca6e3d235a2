// IInvoiceTmpDao: the interface of InvoiceTmpDao, which no part of this tool holds; its members are those InvoiceTmpDao implements and its callers use.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using System.Collections.Generic;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.IDao
{
    public interface IInvoiceTmpDao
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
    }
}
