/*
 * Manages Bill_deliveryAddress rows: it lists them, fetches one by id, deletes, inserts or updates
 * by key, and picks a default. SetDefult writes the isDefault flag, where 1 marks the default, and
 * GetDeliveryInfoByShopId reads that flag first when it chooses the address for a shop.
 */
using System;
using System.Collections.Generic;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace jalrero.WeldeNo.Dao
{
    public class ManageDeleveryDao:CommonBaseDao, IManageDeleveryDao
    {
        /// <summary>
        /// 获取发货地址列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return this.Session.GetAllEntity<Bill_deliveryAddress>();
        }
        /// <summary>
        /// 删除发货地址
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            try
            {
                // A failure is logged with the full exception and is not rethrown.
                this.Session.DeleteByKey<Bill_deliveryAddress>(id);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("执行删除:" + id.ToString() + " 失败。" + ex);
            }
            
        }
        /// <summary>
        /// 设置缺省发货地址
        /// </summary>
        /// <param name="id"></param>
        public void SetDefult(int id)
        {
            // The first statement clears the flag on every row and the second sets it on the given
            // id. This leaves one default across all shops, not one per shop. The statements run
            // separately, so if the second one throws no row is left as default.
            string sql = "update  Bill_deliveryAddress set isDefault=0 where isDefault=1";
            string sql2 = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}", id.ToString());
            try
            {
                this.Session.ExecuteNonQuery(sql);
                this.Session.ExecuteNonQuery(sql2);
            }
            catch(Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("执行修改:Bill_deliveryAddress " + id.ToString() + " 失败。" + ex);
            }
        }
        /// <summary>
        /// 获取发货地址对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return this.Session.GetEntityByKey<Bill_deliveryAddress>(id);
        }

        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            if (billDeliveryAddress == null)
            {
                return;
            }
            try
            {
                // Insert or update is chosen by the entity's key. A failure is logged and not
                // rethrown.
                this.Session.InsertOrUpdateByKey<Bill_deliveryAddress>(billDeliveryAddress);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("执行修改: " +billDeliveryAddress.Id.ToString()+ " 失败。" + ex.ToString());
            }
        }
        /// <summary>
        /// 根据店铺获取缺省发货地址
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)   
        {
            // Takes the shop's default address first and falls back to the first address of the
            // shop. Returns null when the shop has no address.
            Bill_deliveryAddress item = this.Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0} and isDefault=1", shopId);
            if (item == null)
            {
                item = this.Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0}", shopId);
            }
            return item;
        }

        
    }
}
