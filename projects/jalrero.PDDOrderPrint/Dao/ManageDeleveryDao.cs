using System;
using System.Collections.Generic;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.FrameDao;
using Renrafen.CommonUtil.SqlHelper;
using System.Data.SqlClient;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.IDao;

namespace jalrero.PDDOrderPrint.Dao
{
    /// <summary>
    /// 发货人信息管理类
    /// </summary>
    public class ManageDeleveryDao : CommonBaseDao, IManageDeleveryDao
    {
        /// <summary>
        /// 获取本地的发货人列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            // Returns all sender addresses for all shops, not filtered by shop.
            return Session.GetAllEntity<Bill_deliveryAddress>();
        }
        /// <summary>
        /// 根据id删除发货人信息
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            // Errors are logged and swallowed; a missing id or failed delete returns normally.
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
        /// 设为默认
        /// </summary>
        /// <param name="id"></param>
        public void SetDefult(int id)
        {
            // The clear runs only within the shop of the given address (no shop counts as 0),
            // so other shops keep their own default.
            string sqlSetUndefult = "update  Bill_deliveryAddress set isDefault=0 where isDefault=1 and coalesce(shopId,0) in (select coalesce(t.shopId,0) from (select shopId from Bill_deliveryAddress where id={0}) t)";
            string sqlSetdefult = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}", id);
            try
            {
                // Order matters: clearing first and setting second leaves exactly one default in
                // the shop when id exists. If id matches no row, nothing changes. The two
                // statements are not wrapped in a transaction, so a failure between them leaves
                // that shop with none.
                Session.ExecuteNonQuery(sqlSetUndefult, id);
                Session.ExecuteNonQuery(sqlSetdefult);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行修改:Bill_deliveryAddress " + id + " 失败。" + ex);
            }
        }

        /// <summary>
        /// 根据Id获取发货人实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(id);
        }

        /// <summary>
        /// 添加或者修改
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            // A null argument returns with nothing written and nothing logged.
            if (billDeliveryAddress == null)
            {
                return;

            }
            try
            {
                // A failed save is logged and swallowed, so the caller cannot tell whether it was
                // saved.
                Session.InsertOrUpdateByKey(billDeliveryAddress);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行修改: " + billDeliveryAddress.Id + " 失败。" + ex);
            }

        }


        /// <summary>
        /// 根据拼多多店铺Id获取店铺发货人信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            // Prefers the shop's default address. With no default, it falls back to the first
            // address for the shop. It returns null when the shop has none.
            Bill_deliveryAddress info = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0} and isDefault=1", shopId);
            if (info == null)
            {
                info = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0}", shopId);
            }
            return info;
        }


    }
}
