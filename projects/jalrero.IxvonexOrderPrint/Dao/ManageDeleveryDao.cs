/*
 * Reads and writes Bill_deliveryAddress rows through the inherited Session. SetDefult clears the
 * default flag and then sets it on one row. GetDeliveryInfoByShopId prefers a shop's default row
 * and falls back to any row of that shop. Delete, SetDefult and UpdateOrInsertDeliveryAddresses
 * log database exceptions rather than rethrowing them.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;


namespace jalrero.IxvonexOrderPrint.Dao
{
    public class ManageDeleveryDao : CommonBaseDao, IManageDeleveryDao
    {
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            // Returns rows with shopid 0 plus every row whose isdefault is 0 or 1, so a row with
            // any other isdefault value is returned only when its shopid is 0.
            return Session.GetEntityListByWhere<Bill_deliveryAddress>("shopid=0 or isdefault=0 or isdefault=1", null);
        }

        public void Delete(int id)
        {
            try
            {
                Session.DeleteByKey<Bill_deliveryAddress>(id);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller cannot tell a failed delete
                // from a successful one.
                Log.WriteLog("执行删除:" + id + " 失败。" + ex);
            }
        }

        public void SetDefult(int id)
        {
            string cancelSql = "update  Bill_deliveryAddress set isDefault=0 where isDefault=1";
            string updateSql = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}", id);
            try
            {
                // The clearing statement runs first and touches every row regardless of shop, so
                // afterwards only the chosen id carries isDefault=1; if the second statement
                // throws, no row is left as default and the failure is only logged.
                Session.ExecuteNonQuery(cancelSql);
                Session.ExecuteNonQuery(updateSql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行修改:Bill_deliveryAddress " + id + " 失败。" + ex);
            }
            
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(id);
        }

        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            // A null argument returns silently without logging.
            if (billDeliveryAddress == null) return;
            try
            {
                Session.InsertOrUpdateByKey<Bill_deliveryAddress>(billDeliveryAddress);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行修改: " + billDeliveryAddress.Id + " 失败。" + ex);
            }
            
        }

        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            // When the shop has no default row, the first row of that shop is returned instead,
            // and null when the shop has no rows at all.
            Bill_deliveryAddress billDelivery= Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0} and isDefault=1", shopId);
            if (billDelivery == null)
            {
                 billDelivery= Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0}", shopId);
            }
            return billDelivery;
        }
    }
}
