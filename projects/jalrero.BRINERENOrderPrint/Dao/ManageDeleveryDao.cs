/*
 * Manages stored delivery addresses through the inherited Session: it lists them, fetches one by
 * key, saves, deletes and picks a single default. The write methods catch failures and only log
 * them, so callers are not told when a change did not happen.
 */
using Renrafen.CommonUtil;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.BRINERENOrderPrint.Dao
{
    /// <summary>
    /// 地址管理
    /// </summary>
    public class ManageDeleveryDao : CommonBaseDao, IManageDeleveryDao
    {
        /// <summary>
        /// 得到所有数据
        /// </summary>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            // Returns every row, with no filter on the default flag or any other column.
            return Session.GetAllEntity<Bill_deliveryAddress>();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            try
            {
                Session.DeleteByKey<Bill_deliveryAddress>(id);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行删除:" + id + " 失败。" + ex);
            }
            
        }

        /// <summary>
        /// 设置默认
        /// </summary>
        public void SetDefult(int id)
        {
            // Every current default is cleared before the new one is set, so at most one row ends
            // with isDefault=1. The two statements run separately, so if the second fails or the
            // id does not exist, no row is left as default.
            string strSql = "update  Bill_deliveryAddress set isDefault=0 where isDefault=1";
            string strSql2 = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}", id);
            try
            {
                Session.ExecuteNonQuery(strSql);
                Session.ExecuteNonQuery(strSql2);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行修改:Bill_deliveryAddress " + id + " 失败。" + ex);
            }

        }

     
        /// <summary>
        /// 根据ID取得发货地址信息
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(id);
        }

        /// <summary>
        /// 更新或添加发货地址信息
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            // A null argument is ignored without logging.
            if (billDeliveryAddress == null)
            {
                return;
            }
            try
            {
                Session.InsertOrUpdateByKey<Bill_deliveryAddress>(billDeliveryAddress);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行修改: " + billDeliveryAddress.Id + " 失败。" + ex);
            }

        }
    }
}
