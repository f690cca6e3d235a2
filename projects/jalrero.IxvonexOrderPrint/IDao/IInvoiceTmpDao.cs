// IInvoiceTmpDao: written from its implementer InvoiceTmpDao (its public members).
using System.Collections.Generic;
using System.Collections;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.IxvonexOrderPrint.IDao
{
    public interface IInvoiceTmpDao
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
    }
}
