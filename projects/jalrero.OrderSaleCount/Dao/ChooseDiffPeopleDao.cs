/*
 * Stores and reads each shop's default sender. A shop's Sys_ShopDefault row holds a
 * deliveryAddressId, which GetDefaultAddressByShopId resolves to a Bill_deliveryAddress.
 * UpdateShopDefault first looks up the shop's existing row, so an existing setting is overwritten
 * rather than duplicated.
 */
using System;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.DbEntity;
using System.Data;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleCount.Dao
{
    public class ChooseDiffPeopleDao : CommonBaseDao, IChooseDiffPeopleDao
    {
        /// <summary>
        /// 获取默认的发货人
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            DataTable dt = GetShopDefaultByShopId(shopId);
            // A shop with no default row yields null. When several rows exist, only the first one
            // is used.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id ={0}", dt.Rows[0]["deliveryAddressId"]);
        }

        public DataTable GetPeopleByShopId()
        {
            // The "1=1" filter returns every delivery address; no shop id is involved.
            return Session.GetDataTable<Bill_deliveryAddress>("1=1");
        }

        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return Session.GetDataTable<Sys_ShopDefault>("shopId ={0}", shopId);
        }

        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            if (shopDefault == null)
            {
                return;
            }
            try
            {
                DataTable dt = Session.GetDataTable<Sys_ShopDefault>("shopId = {0}", shopDefault.Shopid);
                if (dt.Rows.Count == 0)
                {
                    Session.InsertOrUpdateByKey(shopDefault);
                }
                else
                {
                    // Copying the stored Id onto the incoming entity makes UpdateByKey overwrite
                    // this shop's existing row.
                    shopDefault.Id = DataConvert.ToInt(dt.Rows[0]["Id"].ToString());
                    Session.UpdateByKey(shopDefault);
                }
            }
            catch (Exception e)
            {
                // Failures are logged and not rethrown, so the caller gets no sign that the
                // default was not saved.
                Log.WriteLog("设置店铺发货人失败！" + e);
            }
        }
    }
}
