/*
 * Manages Bill_deliveryAddress rows: listing them, reading one by key, inserting or updating,
 * deleting, and choosing a shop's default. Delete, SetDefult and UpdateOrInsertDeliveryAddresses
 * catch and log their exceptions instead of rethrowing, so callers see no failure.
 * GetDeliveryInfoByShopId relies on the per-shop isDefault flag that SetDefult maintains.
 */
using Renrafen.CommonUtil;


using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

using System;
using System.Collections.Generic;


namespace jalrero.SnOrderPrint.Dao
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
            catch (Exception ex)
            {
                Log.WriteLog("执行删除:" + id + " 失败。" + ex);
            }
        }

        //设置默认地址
        public void SetDefult(int id)
        {
            // The first statement clears the current default of the same shop and the second marks one,
            // keeping at most one default per shop. They run without a transaction, so if the second fails
            // no address of that shop is left marked default.
            string sql1 = "update  Bill_deliveryAddress set isDefault=0 where isDefault=1 and shopId=(select shopId from Bill_deliveryAddress where id={0})";
            // id is an int, so formatting it straight into the text yields a plain number. sql1
            // instead passes it as a {0} argument to ExecuteNonQuery.
            string sql2 = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}", id);
            try
            {
                Session.ExecuteNonQuery(sql1, id);
                Session.ExecuteNonQuery(sql2);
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
            if (billDeliveryAddress == null)
            {
                return;
            }
            try
            {
                Session.InsertOrUpdateByKey<jalrero.SnOrderPrint.DbEntity.Bill_deliveryAddress>(billDeliveryAddress);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行修改: " + billDeliveryAddress.Id + " 失败。" + ex);
            }
        }

        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            // Prefers the shop's default address and falls back to the first address of the shop,
            // so a shop that has addresses but no default still gets one.
            Bill_deliveryAddress deliveryAddress = Session.GetFristEntityByWhere<Bill_deliveryAddress>(
                "shopId={0} and isDefault=1", shopId);
            if (deliveryAddress == null)
            {
                deliveryAddress = Session.GetFristEntityByWhere<jalrero.SnOrderPrint.DbEntity.Bill_deliveryAddress>(
                    "shopId={0}", shopId);
            }
            return deliveryAddress;
        }
    }
}
