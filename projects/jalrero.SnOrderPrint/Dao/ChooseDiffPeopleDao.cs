/*
 * Reads and writes the per-shop default sender setting. A Sys_ShopDefault row links a shop id to a
 * delivery address id, and GetDefaultAddressByShopId follows that link to return the
 * Bill_deliveryAddress. UpdateShopDefault keeps one such row per shop by reusing the id of the
 * existing row when one is found.
 */
using Renrafen.CommonUtil;

using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using System;
using System.Data;

namespace jalrero.SnOrderPrint.Dao
{
    public class ChooseDiffPeopleDao : CommonBaseDao, IChooseDiffPeopleDao
    {
        /// <summary>
        /// 根据店铺id取对应发货人
        /// 根据id到Sys_ShopDefault表只哪对应记录，若果存在再到发货地址表里找对应的地址记录
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public jalrero.SnOrderPrint.DbEntity.Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            DataTable dataTable = GetShopDefaultByShopId(shopId);
            // A shop with no setting gives null; when there are several rows, only the first is
            // used.
            if (dataTable.Rows.Count == 0)
            {
                return null;
            }
            return Session.GetFristEntityByWhere<jalrero.SnOrderPrint.DbEntity.
                Bill_deliveryAddress>("id ={0}", dataTable.Rows[0]["deliveryAddressId"]);
        }

        public DataTable GetPeopleByShopId()
        {
            // The "1=1" filter returns every delivery address; no shop filter is applied.
            return Session.GetDataTable<
                jalrero.SnOrderPrint.DbEntity.Bill_deliveryAddress>("1=1");
        }

        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return Session.GetDataTable<jalrero.SnOrderPrint.DbEntity.Sys_ShopDefault>("shopId ={0}", shopId);
        }

        public void UpdateShopDefault(jalrero.SnOrderPrint.DbEntity.Sys_ShopDefault shopDefault)
        {
            if (shopDefault == null)
            {
                return;
            }
            try
            {
                DataTable dataTable = Session.GetDataTable<jalrero.SnOrderPrint.DbEntity.Sys_ShopDefault>(
                    "shopId = {0}", shopDefault.Shopid);
                if (dataTable.Rows.Count == 0)
                {
                    Session.InsertOrUpdateByKey(shopDefault);
                }
                else
                {
                    // Copying the found row's Id onto the passed entity makes UpdateByKey
                    // overwrite that row instead of adding a second one for the same shop.
                    shopDefault.Id = DataConvert.ToInt(dataTable.Rows[0]["Id"].ToString());
                    Session.UpdateByKey(shopDefault);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller is not told the setting
                // failed.
                Log.WriteLog("设置店铺发货人失败！" + ex);
            }
        }
    }
}
