// ManageDeleveryDao: a Dao of this tool's print choosers (no part of this tool holds it), after the Taobao order tool's copy (part 174) in this tool's namespaces.
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using jalrero.CCJOrderPrint.Common;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;

namespace jalrero.CCJOrderPrint.Dao
{
    /// <summary>
    /// Plain data holder; every field except the two flags is kept as a string.
    /// </summary>
    
    public class ManageDeleveryDao : CommonBaseDao,IManageDeleveryDao
    {
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return Session.GetAllEntity<Bill_deliveryAddress>();
        }

        /// <summary>
        /// Failures are logged and swallowed; callers get no signal that the row still exists.
        /// </summary>
        public void Delete(int id)
        {
            try
            {
                Session.DeleteByKey<Bill_deliveryAddress>(id);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("执行删除:" + id + " 失败。" + ex);
            }
        }

        /// <summary>
        /// Clears every default flag before setting the new one, so at most one row stays default
        /// across all shops, not per shop. If the second statement fails, the log line is written
        /// and no row is left default.
        /// </summary>
        public void SetDefult(int id)
        {
            // Runs before setDefult; swapping the two would clear the row just marked.
            string cancelDefult = "update  Bill_deliveryAddress set isDefault=0 where isDefault=1";
            string setDefult = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}", id);
            try
            {
                Session.ExecuteNonQuery(cancelDefult);
                Session.ExecuteNonQuery(setDefult);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("执行修改:Bill_deliveryAddress " + id + " 失败。" + ex);
            }
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(id);
        }

        /// <summary>
        /// A null argument is ignored silently. Insert or update is decided by the entity key, and
        /// errors are only logged.
        /// </summary>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            if (billDeliveryAddress == null)
            {
                return;
            }
            try
            {
                Session.InsertOrUpdateByKey(billDeliveryAddress);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("执行修改: " + billDeliveryAddress.Id + " 失败。" + ex);
            }
        }

    }
}
