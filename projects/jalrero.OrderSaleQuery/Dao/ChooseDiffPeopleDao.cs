/*
 * Reads delivery addresses and per-shop default records, and saves a shop's default as an
 * insert-or-update keyed on shopId rather than on the entity's own Id. GetDefaultAddressByShopId
 * chains two reads: it takes the shop's Sys_ShopDefault row and then loads the
 * Bill_deliveryAddress that the row's deliveryAddressId names. The two UpdateShopDefault overloads
 * follow the same steps. One uses this DAO's session and the other uses the session SessionHelper
 * returns for a sysId. Both log failures instead of throwing.
 */
namespace jalrero.OrderSaleQuery.Dao
{
    using jalrero.OrderSaleQuery.Common;
    using jalrero.OrderSaleQuery.DbEntity;
    using jalrero.OrderSaleQuery.IDao;
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;
    using System;
    using System.Data;

    public class ChooseDiffPeopleDao : CommonBaseDao, IChooseDiffPeopleDao
    {
        /// <summary>
        /// Returns null when the shop has no default row. When several rows match, only the first
        /// row's deliveryAddressId is used.
        /// </summary>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            DataTable shopDefaultByShopId = this.GetShopDefaultByShopId(shopId);
            if (shopDefaultByShopId.Rows.Count == 0)
            {
                return null;
            }
            return base.Session.GetFristEntityByWhere<Bill_deliveryAddress>("id ={0}", new object[] { shopDefaultByShopId.Rows[0]["deliveryAddressId"] });
        }

        /// <summary>
        /// Takes no shop filter. The always-true condition returns every Bill_deliveryAddress row.
        /// </summary>
        public DataTable GetPeopleByShopId()
        {
            return base.Session.GetDataTable<Bill_deliveryAddress>("1=1", new object[0]);
        }

        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return base.Session.GetDataTable<Sys_ShopDefault>("shopId ={0}", new object[] { shopId });
        }

        /// <summary>
        /// A null argument does nothing. The existing row is found by Shopid, not by the entity's
        /// Id, so callers can pass an entity whose Id is not set.
        /// </summary>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            if (shopDefault != null)
            {
                try
                {
                    DataTable dataTable = Session.GetDataTable<Sys_ShopDefault>("shopId = {0}", shopDefault.Shopid);
                    if (dataTable.Rows.Count == 0)
                    {
                        // No row exists yet for this shop, so the entity is stored as given and
                        // the method returns.
                        Session.InsertOrUpdateByKey(shopDefault);
                        return;
                    }
                    // Copies the stored row's Id onto the entity so UpdateByKey overwrites that
                    // row instead of adding a second default for the same shop. If duplicates
                    // exist, the first row is the one updated.
                    shopDefault.Id = DataConvert.ToInt(dataTable.Rows[0]["Id"].ToString());
                    Session.UpdateByKey(shopDefault);
                }
                catch (Exception ex)
                {
                    // Any failure is only logged, so the caller cannot tell whether the default
                    // was saved.
                    Log.WriteLog("设置店铺发货人失败！" + ex);
                }
            }
        }

        public void UpdateShopDefault(int sysId, Sys_ShopDefault shopDefault)
        {
            if (shopDefault != null)
            {
                // The lookup and the write both use the session for sysId, not this DAO's own
                // session.
                Session session = SessionHelper.GetSessionBySysId(sysId);
                try
                {
                    DataTable dataTable = session.GetDataTable<Sys_ShopDefault>("shopId = {0}", shopDefault.Shopid);
                    if (dataTable.Rows.Count == 0)
                    {
                        session.InsertOrUpdateByKey(shopDefault);
                    }
                    else
                    {
                        shopDefault.Id = DataConvert.ToInt(dataTable.Rows[0]["Id"].ToString());
                        session.UpdateByKey(shopDefault);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("设置店铺发货人失败！" + ex);
                }
            }
        }
    }
}
