// InvoiceTmpDao: no part of this tool holds it; written after the 1688 order tool's InvoiceTmpDao (projects/jalrero.IxvonexOrderPrint/Dao/InvoiceTmpDao.cs), in this tool's namespace.
using System.Collections.Generic;
using System.Collections;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.AliC2MOrderPrint.Dao
{
    /// <summary>
    /// Forwards to the shared invoice template DAO. A new instance is created for each call.
    /// </summary>
    public class InvoiceTmpDao : CommonBaseDao,IInvoiceTmpDao
    {
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            // The "del=0" filter excludes templates flagged as deleted.
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0");
        }


        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Save(invoiceTmp);
        }
        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Delete(invoiceTmp);
        }
    }
}
