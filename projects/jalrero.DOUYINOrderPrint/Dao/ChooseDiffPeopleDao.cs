/*
 * Manages each shop's default sender. It reads a shop's Sys_ShopDefault row, resolves that row's
 * deliveryAddressId to a Bill_deliveryAddress, lists all delivery addresses, and saves a shop's
 * default. GetDefaultAddressByShopId depends on GetShopDefaultByShopId. UpdateShopDefault keeps
 * one row per shop by reusing the id of any existing row.
 */
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.DbEntity;
using Renrafen.DataUtil;
using System;
using System.Data;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// 选择调用页面Dao
    /// </summary>
    public class ChooseDiffPeopleDao : CommonBaseDao, IChooseDiffPeopleDao, IDaoBase
    {
        /// <summary>
        /// 获取店铺设置的默认发货人
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId) 
        {
            DataTable dt = GetShopDefaultByShopId(shopId);

            // A shop with no default row yields null. If a shop has several rows, only the first
            // is used.
            if (dt.Rows.Count == 0) 
            {
                return null;
            }

            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id ={0}", dt.Rows[0]["deliveryAddressId"]);
        }

        /// <summary>
        /// 获取人员列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetPeopleByShopId()
        {
            // The "1=1" clause with no parameters selects every address row, with no shop filter.
            return Session.GetDataTable<Bill_deliveryAddress>("1=1", new object[] { });
        }

        /// <summary>
        /// 获取店铺设置的默认发货人
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return Session.GetDataTable<Sys_ShopDefault>("shopId ={0}", new object[] { shopId });
        }

        /// <summary>
        /// 设置店铺默认发货人
        /// </summary>
        /// <param name="shopDefault"></param>
        /// <returns></returns>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault) 
        {
            if (shopDefault == null) 
            {
                return;
            }

            try
            {
                DataTable dt = Session.GetDataTable<Sys_ShopDefault>("shopId = {0}", new object[] { shopDefault.Shopid });

                // Whether to insert or update is decided by looking up the shop id, not by the Id
                // carried on the entity.
                if (dt.Rows.Count == 0) 
                {
                    // There is no row for this shop yet, so the entity is stored under its own
                    // key.
                    Session.InsertOrUpdateByKey<Sys_ShopDefault>(shopDefault);
                }
                else
                {
                    // Copying the existing row's Id makes the update overwrite that row instead of
                    // adding a second default for the shop.
                    shopDefault.Id = DataConvert.ToInt(dt.Rows[0]["Id"].ToString());
                    Session.UpdateByKey<Sys_ShopDefault>(shopDefault);
                }
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so the caller gets no sign that the default
                // was not saved.
                Log.WriteLog("设置店铺发货人失败！"+e);
            }
        }
    }
}
