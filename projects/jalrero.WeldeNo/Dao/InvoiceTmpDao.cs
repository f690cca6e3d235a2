/*
 * Exposes the shared Jalrero.OrderCommon invoice-template DAO through IInvoiceTmpDao, and creates
 * a new instance of that DAO for each call.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.Dao
{
    public class InvoiceTmpDao : CommonBaseDao, IInvoiceTmpDao
    {
        /// <summary>
        /// 返回所有打印机输出模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            // Passes the condition "del=0", so the list is filtered on the del column.
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0");
        }

        /// <summary>
        /// 保存发票模板
        /// </summary>
        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            // Save and Delete pass the template through unchanged.
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Save(invoiceTmp);
        }

        /// <summary>
        /// 删除发票模板
        /// </summary>
        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Delete(invoiceTmp);
        }


    }
}
