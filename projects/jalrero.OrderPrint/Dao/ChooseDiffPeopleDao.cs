/*
 * Manages each shop's default sender. A shop's Sys_ShopDefault row points to a delivery address
 * through deliveryAddressId, and GetDefaultAddressByShopId follows that link in two queries.
 * UpdateShopDefault inserts a row for a shop that has none, otherwise it updates the first
 * existing row for that shop id.
 */
using System;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.Dao
{
    public class ChooseDiffPeopleDao:CommonBaseDao,IChooseDiffPeopleDao
    {
        /// <summary>
        /// 根据shopid获得快递模板实体类
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            System.Data.DataTable dt = GetShopDefaultByShopId(shopId);
            // A shop with no default row returns null.
            if(dt.Rows.Count == 0)
            {
                return null ;
            }
            // Only the first default row is used if several exist.
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id ={0}", dt.Rows[0]["deliveryAddressId"]);
        }

        /// <summary>
        /// 获取发货人数据集合
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetPeopleByShopId()
        {
            // "1=1" matches every row, so all sender addresses come back as a DataTable.
            return Session.GetDataTable<Bill_deliveryAddress>("1=1", new object[0]);
        }

        /// <summary>
        /// 根据shopId获取默认信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public System.Data.DataTable GetShopDefaultByShopId(int shopId)
        {
            return Session.GetDataTable<Sys_ShopDefault>("shopId ={0}", shopId);
        }

        /// <summary>
        /// 根据shopId修改或添加
        /// </summary>
        /// <param name="shopDefault"></param>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            if(shopDefault == null)
            {
                return;
            }
            try
            {
                // Checks by shop id rather than by the entity's Id, so the caller need not know
                // the existing row's key.
                System.Data.DataTable dt = Session.GetDataTable<Sys_ShopDefault>("shopId = {0}", shopDefault.Shopid);
                if(dt.Rows.Count == 0)
                {
                    Session.InsertOrUpdateByKey<Sys_ShopDefault>(shopDefault);
                }
                else
                {
                    // Copies the existing row's Id onto the entity so that the update by key
                    // targets that row instead of adding a second one for the shop.
                    shopDefault.Id = DataConvert.ToInt(dt.Rows[0]["Id"].ToString());
                    Session.UpdateByKey<Sys_ShopDefault> (shopDefault );
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown.
                Log.WriteLog("设置店铺发货人失败！" + ex.ToString());
            }
        }
    }
}
