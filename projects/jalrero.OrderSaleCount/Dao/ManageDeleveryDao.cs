/*
 * Maintains the Bill_deliveryAddress rows behind the delivery address list: it loads all of them
 * or one by key, deletes, inserts or updates, and marks one row as the default. Delete, SetDefult
 * and UpdateOrInsertDeliveryAddresses catch exceptions and write them to Log.WriteLog without
 * rethrowing, so a caller is not told that a write failed. The two read methods let their
 * exceptions propagate.
 */
using System;
using System.Collections.Generic;

using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.DbEntity.ViewEntity;
using jalrero.OrderSaleCount.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Dao
{
    /// <summary>
    /// 发货地址管理（管理仓库）Dao层
    /// </summary>
    public class ManageDeleveryDao : CommonBaseDao, IManageDeleveryDao, IDaoBase
    {
      
        /// <summary>
        /// 获取数据库中管理仓库列表数据的接口的实现，用来给前台列表显示
        /// </summary>
        /// <returns>管理仓库的list集合</returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return Session.GetAllEntity<Bill_deliveryAddress>();
        }

        /// <summary>
        /// 删除接口的实现
        /// </summary>
        /// <param name="id">更新实体需要的id主键</param>
        public void Delete(int id)
        {
            try
            {
                
                Session.DeleteByKey<Bill_deliveryAddress>(id);
                
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行删除:"+id+" 失败。"+ex);
            }
        }
        
        /// <summary>
        /// 设为默认发货地对应的数据库操作接口的实现
        /// </summary>
        /// <param name="id">更新实体需要的id主键</param>
        public void SetDefult(int id)
        {
            // Every current default is cleared first and the chosen id is set second, which leaves
            // one default when both succeed. The statements run separately, so if the second one
            // fails no row is left as the default.
            string sql1 = "update  Bill_deliveryAddress set isDefault=0 where isDefault=1";
            string sql2 = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}", id);
            try
            {
                //修改之前已经设为默认的
                Session.ExecuteNonQuery(sql1);
                //修改要设置为默认
                Session.ExecuteNonQuery(sql2);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行修改:Bill_deliveryAddress " + id + " 失败。" + ex);
            }
        }

        /// <summary>
        /// 根据id获取发货地信息
        /// </summary>
        /// <param name="id">更新实体需要的id主键</param>
        /// <returns>返回一个实体类</returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(id);
        }

        /// <summary>
        /// 新增或更新管理仓库信息
        /// </summary>
        /// <param name="billDeliveryAddress"> 管理仓库实体类</param>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            // A null entity is ignored without logging.
            if (billDeliveryAddress == null) return;
            try
            {
                // The Session decides from the entity's key whether this call inserts or updates.
                Session.InsertOrUpdateByKey<Bill_deliveryAddress>(billDeliveryAddress);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行修改: "+ billDeliveryAddress.Id+ " 失败。" + ex);
            }
        }
    }
}
