// IInvoiceTmpDao: the interface of InvoiceTmpDao (projects/jalrero.YHDOrderPrint/Dao/InvoiceTmpDao.cs), written from that implementer; no part holds it.
using System;
using System.Data;
using jalrero.YHDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using System.Collections.Generic;
using jalrero.YHDOrderPrint.IDao;

namespace jalrero.YHDOrderPrint.IDao
{
    public interface IInvoiceTmpDao
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
    }
}
