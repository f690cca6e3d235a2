/*
 * Links each shop to a default delivery address through its Sys_ShopDefault row and reads delivery
 * addresses. A shop's default address is found by reading its row and following deliveryAddressId.
 * Saving a default updates the shop's existing row or inserts a new one, so repeated saves do not
 * add rows for the same shop.
 */
using System;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.DbEntity;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.Dao
{
    public class ChooseDiffPeopleDao : CommonBaseDao, IChooseDiffPeopleDao, IDaoBase
    {
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            DataTable dt = GetShopDefaultByShopId(shopId);
            // No default row for the shop gives null; when there are several, the first row
            // returned is used.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id ={0}", new object[] { dt.Rows[0]["deliveryAddressId"] });
        }

        /// <summary>
        /// 获取所有发货人信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetPeopleByShopId()
        {
            // The always-true 1=1 condition returns every delivery address, not only those of one
            // shop.
            return Session.GetDataTable<Bill_deliveryAddress>("1=1", new object[0]);
        }

       
        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return Session.GetDataTable<Sys_ShopDefault>("shopId ={0}", new object[] { shopId });
        }
     
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            if (shopDefault == null)
            {
                return;
            }
            try
            {
                //先查出该店铺是否存在，存在更新，不存在直接插入
                DataTable dt = Session.GetDataTable<Sys_ShopDefault>("shopId = {0}", new object[] { shopDefault.Shopid });

                if (dt.Rows.Count == 0)
                {
                    Session.InsertOrUpdateByKey<Sys_ShopDefault>(shopDefault);
                }
                else
                {
                    // Copies the stored row's Id onto the object, so UpdateByKey overwrites that
                    // row whatever Id the caller set.
                    shopDefault.Id = DataConvert.ToInt(dt.Rows[0]["Id"].ToString());
                    Session.UpdateByKey<Sys_ShopDefault>(shopDefault);
                }
            }
            catch (Exception exp)
            {
                // Errors are only logged, so the caller cannot tell that the default was not
                // saved.
                Log.WriteLog("设置店铺发货人失败！" + exp); ;
            }
        }
    }
}
