/*
 * Forwards each delivery-note template call to a new instance of the shared OrderCommon
 * InvoiceTmpDao, so that class does the actual storage work.
 */
using System.Collections.Generic;
using jalrero.OrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.OrderPrint.Dao
{
    public class InvoiceTmpDao : CommonBaseDao,IInvoiceTmpDao
    {
        #region 发货单模板
        /// <summary>
        /// 获取所有发货单模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            // The "del=0" filter returns only templates whose del column is 0, so rows with any
            // other del value are left out of the list.
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0");
        }
        /// <summary>
        /// 保存发货单模板
        /// </summary>
        /// <param name="invoiceTmp"></param>
        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            // Save and Delete each create a fresh shared DAO, and no state is kept between calls.
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Save(invoiceTmp);
        }
        /// <summary>
        /// 删除发货单模板
        /// </summary>
        /// <param name="invoiceTmp"></param>
        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Delete(invoiceTmp);
        }
        #endregion
    }
}
