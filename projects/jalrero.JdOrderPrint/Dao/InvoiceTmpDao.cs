/*
 * Delivery-note templates are read, saved and deleted by passing each call to the shared
 * InvoiceTmpDao from the OrderCommon DeliveryTmp library. A new instance of that class is created
 * for every call, so this class keeps no state between calls.
 */
using jalrero.JdOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using System.Collections.Generic;

namespace jalrero.JdOrderPrint.Dao
{
    /// <summary>
    /// 发货单打印模板
    ///</summary>
    public class InvoiceTmpDao : CommonBaseDao, IDao.IInvoiceTmpDao
    {
        /**
         * 
         * 获取所有发货单模板
         * 
         * */
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            // The condition string "del=0" limits the result to templates whose del column equals
            // 0.
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0");
        }

        /**
         * 
         * 保存发货单模板
         * 参数 invoiceTmp 模板对象
         * */
        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            // The template object is passed through unchanged.
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Save(invoiceTmp);
        }

        /**
        * 
        * 删除发货单模板
        * 参数 invoiceTmp 模板对象
        * */
        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            // The whole template object is passed, not just an id.
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Delete(invoiceTmp);
        }
    }
}
