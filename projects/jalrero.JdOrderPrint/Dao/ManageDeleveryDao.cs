using System;
using System.Collections.Generic;

using RenrafenDataUtil;
using Renrafen.CommonUtil;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.JdOrderPrint.Dao
{
    /// <summary>
    /// 管理备货发货信息数据库访问类
    /// </summary>
    public class ManageDeleveryDao : CommonBaseDao, IManageDeleveryDao
    {
        /// <summary>
        /// 获取备货发货信息
        /// </summary>
        /// <returns>IList（Bill_deliveryaddress）</returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
           return this.Session.GetAllEntity<Bill_deliveryAddress>();

        }
        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="id">待删除实体的ID</param>
        public void Delete(int id)
        {
            try
            {
                this.Session.DeleteByKey<Bill_deliveryAddress>(id);
            }
            catch (Exception ex)
            {
                // Delete failures are only logged, so callers cannot tell whether the row was
                // removed.
                Log.WriteLog("执行删除:" + id.ToString() + " 失败。" + ex);
            }
        }

        /// <summary>
        /// 设置备货发货地址为默认值
        /// </summary>
        /// <param name="id">默认值的Id</param>
        public void SetDefult(int id)
        {
            // The old default is cleared before the new one is set, and both updates run without a
            // transaction. If the second update fails, no default address remains. The clear
            // applies only to the chosen address's shop; no shop counts as shop 0, as Shopid reads it.
            string updateOld = "update  Bill_deliveryAddress set isDefault=0 where isDefault=1 and coalesce(shopId,0)=(select coalesce(shopId,0) from Bill_deliveryAddress where id={0})";
            // Because id is an int, formatting it into the SQL cannot inject text. An id that
            // matches no row changes nothing.
            string sqlUpdate = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}", id);

            try
            {
                this.Session.ExecuteNonQuery(updateOld, id);
                this.Session.ExecuteNonQuery(sqlUpdate);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行修改:" + "Bill_deliveryAddress " + id.ToString() + " 失败。" + ex);
            }

        }

        /// <summary>
        /// 根据Id 获取备货发货信息实体
        /// </summary>
        /// <param name="id">备货发货信息ID</param>
        /// <returns>要获取的实体</returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return this.Session.GetEntityByKey<Bill_deliveryAddress>(id);
        }

        /// <summary>
        /// 更新或者插入一个实体
        /// </summary>
        /// <param name="billDeliveryAddress">要更新或者插入的实体</param>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            if (billDeliveryAddress == null)
            {
                return;
            }
            else
            {
                try
                {
                    // Whether this inserts or updates is decided by the entity key. Failures are
                    // logged and swallowed.
                    this.Session.InsertOrUpdateByKey<Bill_deliveryAddress>(billDeliveryAddress);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("执行修改: " + billDeliveryAddress.Id.ToString() + " 失败。" + ex);

                }

            }
        }
        /// <summary>
        /// 根据店铺ID获取发货信息
        /// </summary>
        /// <returns>实体BillDeliveryAddress</returns>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            // The shop's default address is preferred. Failing that, any address of the shop is
            // used, and null is returned when the shop has none.
            Bill_deliveryAddress billDeliveryAddress = this.Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0} and isDefault=1",shopId);
            if (billDeliveryAddress == null)
            {
                billDeliveryAddress = this.Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0}", shopId);
            }
            return billDeliveryAddress;

        }

        
    }
}
