/*
 * Reads and writes delivery (sender) address rows in Bill_deliveryAddress through the inherited
 * Session. It keeps at most one default row per shop and prefers that row when looking up an
 * address by shop. Write methods log failures and swallow them, so callers get no exception and no
 * success flag.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// Session and Log are used here without being declared, so they come from CommonBaseDao or the
    /// using namespaces.
    /// </summary>
    public class ManageDeleveryDao : CommonBaseDao, IManageDeleveryDao
    {
        
        #region IManageDeleveryDao 成员
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            // Returns every address row with no shop filter.
            return Session.GetAllEntity<Bill_deliveryAddress>();
        }

        public void Delete(int id)
        {
            try
            {
                // A failed delete is only logged, so the caller cannot tell a deleted row from a
                // failed one.
                Session.DeleteByKey<Bill_deliveryAddress>(id);
            }
            catch (Exception ee)
            {
                Log.WriteLog("执行删除:" + id.ToString() + " 失败。" + ee);
            }
        }
        #endregion

        /// <summary>
        /// Clears the default flag on every row of the chosen row's shop, then marks the chosen row,
        /// so each shop keeps at most one default address.
        /// </summary>
        public void SetDefult(int id)
        {
            // coalesce(shopId,0) on both sides puts rows with a null shopId in the same group as
            // shop 0, so choosing such a row clears the default on those rows. The inner query is
            // wrapped in derived table t before the IN.
            string sql = "update  Bill_deliveryAddress set isDefault=0 where isDefault=1 and coalesce(shopId,0) in (select coalesce(t.shopId,0) from (select shopId from Bill_deliveryAddress where id={0}) t)";
            string sqlUpdate = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}", id);
            try
            {
                // Clearing runs before setting, so the chosen row ends up as the only default in
                // its group. Swapping the two steps would clear the chosen row as well.
                Session.ExecuteNonQuery(sql, id);
                Session.ExecuteNonQuery(sqlUpdate);
            }
            catch (Exception ee)
            {
                Log.WriteLog("执行修改:" + "Bill_deliveryAddress " + id.ToString() + " 失败。" + ee);
            }
        }


        #region IManageDeleveryDao 成员


        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(id);
        }

        #endregion

        #region IManageDeleveryDao 成员


        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            

            // A null address is ignored rather than written.
            if (billDeliveryAddress == null) return;

            try
            {

                Session.InsertOrUpdateByKey(billDeliveryAddress);
                
            }
            catch (Exception ee)
            {
                Log.WriteLog("执行修改: " + billDeliveryAddress.Id.ToString() + " 失败。" + ee);
            }


        }

        #endregion

        #region IManageDeleveryDao 成员


        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            // Prefers the shop's default row. For example, if shop 7 has rows 3 and 9 and only row
            // 9 has isDefault=1, row 9 is returned.
            var entity = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0} and isDefault=1", shopId);
            if (entity == null)
            {
                // With no default, it falls back to the first row of the shop; with no rows at
                // all, the result of this lookup is passed back unchanged.
                return Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0}", shopId);
            }
            else
            {
                return entity;
            }
        }

        #endregion
    }
}
