/*
 * Reads and writes delivery address rows through the shared Session: listing, fetching by key,
 * deleting, inserting or updating, and choosing a shop's default. The write methods catch
 * exceptions and only log them, so callers get no signal that a write failed.
 * GetDeliveryInfoByShopId prefers the row SetDefult marks as default and otherwise returns any row
 * of the shop.
 */
using System;
using System.Collections.Generic;
using jalrero.PelvaRix.IDao;
using jalrero.PelvaRix.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
namespace jalrero.PelvaRix.Dao
{
    public class ManageDeleveryDao : CommonBaseDao, IManageDeleveryDao
    {

        #region IManageDeleveryDao 成员

        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return Session.GetAllEntity<Bill_deliveryAddress>();
        }

        public void Delete(int id)
        {

            try
            {
                // A failed delete is logged and swallowed.
                Session.DeleteByKey<Bill_deliveryAddress>(id);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行删除:" + id + " 失败。" + ex);
            }
        }
        #endregion

        #region IManageDeleveryDao 成员


        /// <summary>
        /// Clears the default flag on the rows of the same shop as the given id (no shop counts as 0), and then sets it on that id. The
        /// two statements run without a transaction. Failures are only logged.
        /// </summary>
        public void SetDefult(int id)
        {
            try
            {
                string strCancel = "update  Bill_deliveryAddress set isDefault=0 where isDefault=1 and coalesce(shopId,0) in (select coalesce(t.shopId,0) from (select shopId from Bill_deliveryAddress where id={0}) t)";
                string str = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}",id);
                // The clearing statement runs first; if it throws, the second statement is never
                // run and the chosen row stays unflagged.
                Session.ExecuteNonQuery(strCancel, id);
                Session.ExecuteNonQuery(str);
            }
                            catch (Exception ex)
                            {
                                Log.WriteLog("执行修改:Bill_deliveryAddress "+ id + " 失败。" + ex);
                            }

        }

        #endregion

        #region IManageDeleveryDao 成员


        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(id);
        }

        #endregion

        #region IManageDeleveryDao 成员


        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            // A null argument is ignored, and a failed write is only logged.
            if (billDeliveryAddress == null)
                return;
            try
            {
                Session.InsertOrUpdateByKey<Bill_deliveryAddress>(billDeliveryAddress);
            }
            catch (Exception ex)
            {
              Log.WriteLog("执行修改: " + billDeliveryAddress.Id + " 失败。" + ex); 
            }
        }

        #endregion

        #region IManageDeleveryDao 成员


        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            string searchStr = "shopId={0} and isDefault=1";
            // Prefers the shop's row flagged default; otherwise returns the first row of the shop,
            // or null when it has none.
            Bill_deliveryAddress deliveryAddress = Session.GetFristEntityByWhere<Bill_deliveryAddress>(searchStr, new object[] { shopId });
            if (deliveryAddress == null)
            {
                searchStr = "shopId={0}";
                deliveryAddress = Session.GetFristEntityByWhere<Bill_deliveryAddress>(searchStr, new object[] { shopId });
            }
            return deliveryAddress;
        }

        #endregion
        }
}
