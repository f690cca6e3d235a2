/*
 * Lists, reads, saves and deletes delivery address rows, and marks one of them as the default.
 * Failures in delete, setting the default, and saving are written to the log and not thrown.
 */
using System;
using System.Collections.Generic;
using jalrero.YHDOrderPrint.IDao;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.YHDOrderPrint.Dao
{
    public class ManageDeleveryDao : CommonBaseDao, IManageDeleveryDao
    {

        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return Session.GetAllEntity<Bill_deliveryAddress>();
        }

        public void Delete(int id)
        {
            try
            {
                Session.DeleteByKey<Bill_deliveryAddress>(id);
            }
            catch(Exception ex) { Log.WriteLog("执行删除:" + id + " 失败。" + ex); }
        }

        /// <summary>
        /// First clears the default flag on every row, then sets it on the given id. The two
        /// statements run separately, so a failure after the first, or an id that matches no row,
        /// leaves no address marked default.
        /// </summary>
        public void SetDefult(int id)
        {
            string uptade0 = "update  Bill_deliveryAddress set isDefault=0 where isDefault=1";
            string uptade1 = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}", id);
            try
            {
                Session.ExecuteNonQuery(uptade0);
                Session.ExecuteNonQuery(uptade1);
            }
            catch (Exception ex){ Log.WriteLog("执行修改:Bill_deliveryAddress " + id + " 失败。" + ex); }
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(id);
        }

        /// <summary>
        /// 修改或添加地址信息
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            // A null address is ignored, and nothing is logged.
            if (null == billDeliveryAddress) return;
            try
            {
                Session.InsertOrUpdateByKey<Bill_deliveryAddress>(billDeliveryAddress);
            }
            catch (Exception ex) { Log.WriteLog("执行修改: " + billDeliveryAddress.Id + " 失败。" + ex); }
        }
    }
}
