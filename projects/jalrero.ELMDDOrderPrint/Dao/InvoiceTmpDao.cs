/*
 * Forwards invoice template listing, saving and deleting to the InvoiceTmpDao in
 * Jalrero.OrderCommon.DeliveryTmp.Dao. Each call creates a new instance of that class, so this
 * wrapper keeps no state between calls.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.ELMDDOrderPrint.Dao
{
   public class InvoiceTmpDao : CommonBaseDao, IDao.IInvoiceTmpDao
    {
       #region IInvoiceTmpDao 成员

       /// <summary>
       /// 获得全部的发货单模板
       /// </summary>
       /// <returns></returns>
       public IList<Sys_invoiceTmp> GetAllInvoiceTem()
       {
           Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao invoiceTmpDao = new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao();
           // del=0 is passed as the condition, so only templates whose del column is 0 are listed.
           return invoiceTmpDao.GetAllInvoiceTem("del=0");
       }

       /// <summary>
       /// 保存发货单模板
       /// </summary>
       /// <param name="invoiceTmp"></param>
       public void Save(Sys_invoiceTmp invoiceTmp)
       {
           Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao invoiceTmpDao = new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao();
           invoiceTmpDao.Save((invoiceTmp));
       }

       /// <summary>
       /// 删除发货单模板
       /// </summary>
       /// <param name="invoiceTmp"></param>
       public void Delete(Sys_invoiceTmp invoiceTmp)
       {
           Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao invoiceTmpDao = new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao();
           invoiceTmpDao.Delete((invoiceTmp));
       }

       #endregion
    }
}
