/*
 * Manages saved delivery addresses in the Bill_deliveryAddress table through the base session:
 * listing, fetching by id, insert-or-update, deletion, choosing the default, and picking one
 * address for a shop. Delete, update and default changes log failures and do not rethrow them, so
 * callers get no signal that they failed.
 */
using System;
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.DYDDOrderPrint.Dao
{
    public class ManageDeleveryDao : CommonBaseDao, IManageDeleveryDao
    {
        /// <summary>
        /// 获取 BillDeliveryAddress 列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return Session.GetAllEntity<Bill_deliveryAddress>();
        }

        /// <summary>
        /// 根据Id删除
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            try
            {
                Session.DeleteByKey<Bill_deliveryAddress>(id);
            }
            catch (Exception e)
            {
                Log.WriteLog("执行删除:" + id + " 失败。" + e);
            }
        }

        /// <summary>
        /// 设置发货地址
        /// </summary>
        /// <param name="id"></param>
        public void SetDefult(int id)
        {
            //取消
            string sql1 = "update  Bill_deliveryAddress set isDefault=0 where isDefault=1" ;
            //设置默认
            string sql2 = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}", id);
            try
            {
                //执行sql
                Session.ExecuteNonQuery(sql1);
                Session.ExecuteNonQuery(sql2);
            }
            catch (Exception e)
            {
                Log.WriteLog("执行修改:" + "Bill_deliveryAddress " + id + " 失败。" + e);
            }

        }

        /// <summary>
        /// 根据传入bill_deliveryAddress.Id获取对应的bill_deliveryAddress
        /// </summary>
        /// <param name="id"></param>
        /// <returns>返回对应是bill_deliveryAddress</returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(id);
        }



        /// <summary>
        /// 判断增加、修改
        /// </summary>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            // A null address is ignored; otherwise the row is inserted or updated according to its
            // key.
            if (billDeliveryAddress == null)
            {
                return;
            }
            try
            {
                Session.InsertOrUpdateByKey<Bill_deliveryAddress>(billDeliveryAddress);
            }
            catch (Exception e)
            {
                Log.WriteLog("执行修改: " + billDeliveryAddress.Id + " 失败。" + e);
            }
        }

        /// <summary>
        /// 根据店铺ID
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            //默认地址
            Bill_deliveryAddress deliveryAddress = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0} and isDefault=1", new object[] { shopId });
            // Without a default for this shop, the first address found for the shop is used; the
            // result is null if the shop has none.
            if (deliveryAddress == null)
            {
                deliveryAddress = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0}", new object[] { shopId });
            }
            return deliveryAddress;
        }
    }
}
