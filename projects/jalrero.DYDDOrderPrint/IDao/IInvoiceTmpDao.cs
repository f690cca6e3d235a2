// IInvoiceTmpDao: the dao interface of InvoiceTmpDao, written from it (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.Dao;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IDao;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IInvoiceTmpDao
    {
        IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> GetAllInvoiceTem();
        void Save(Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp invoiceTmp);
        void Delete(Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp invoiceTmp);
    }
}
