/*
 * Reads and writes each shop's default delivery address. A shop-default row links a shop id to a
 * delivery address id. GetDefaultAddressByShopId follows that link to the address entity, and
 * UpdateShopDefault inserts or updates the link row for one shop.
 */
using System;
using System.Data;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Dao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.AmazonOrderPrint.Dao
{
    public class ChooseDiffPeopleDao : CommonBaseDao, IChooseDiffPeopleDao
    {
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            DataTable dtShopDefault = GetShopDefaultByShopId(shopId);
            // A shop with no default row yields null, and only the first matching row is used.
            if (dtShopDefault.Rows.Count == 0) return null;

            return Session.GetFristEntityByWhere<Bill_deliveryAddress>(@"id ={0}",
                dtShopDefault.Rows[0]["deliveryAddressId"]);
        }

        public DataTable GetPeopleByShopId()
        {
            // The "1=1" filter returns every delivery address, not filtered by shop.
            return Session.GetDataTable<Bill_deliveryAddress>(@"1=1");
        }

        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return Session.GetDataTable<Sys_ShopDefault>(@"shopId ={0}", shopId);
        }
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            if (shopDefault == null) return;
            try
            {
                DataTable dtShopDefault = Session.GetDataTable<Sys_ShopDefault>(@"shopId = {0}", shopDefault.Shopid);
                if (dtShopDefault.Rows.Count == 0)
                {
                    Session.InsertOrUpdateByKey(shopDefault);
                }
                else
                {
                    // Copying the existing row's Id makes the key-based update overwrite that row
                    // instead of adding another for the same shop.
                    shopDefault.Id = dtShopDefault.Rows[0]["Id"].ToString().ToInt();
                    Session.UpdateByKey(shopDefault);
                }
                
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the caller sees no exception.
                Log.WriteLog("设置店铺发货人失败！" + ex);
            }

        }
    }
}
