/*
 * Reads and maintains delivery address records. Lookups take a sysId and run on the session that
 * SessionHelper returns for it. Delete, default-setting and save run on the inherited Session
 * instead, and they log failures without rethrowing them. A shop's delivery info prefers its
 * default address and falls back to any of its addresses.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.RenrafenExceptionSet;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.IDao;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleQuery.Dao
{
    public class ManageDeleveryDao : CommonBaseDao, IManageDeleveryDao
    {
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList(int sysId)
        {
            Session session = SessionHelper.GetSessionBySysId(sysId);

            return session.GetAllEntity<Bill_deliveryAddress>();
        }

        public void Delete(int id)
        {
            try
            {
                Session.DeleteByKey<Bill_deliveryAddress>(id);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("执行删除:" + id + " 失败。" + ex);
            }
        }

        public void SetDefult(int id)
        {
            // The order matters: once both statements succeed, the given id is the only row left
            // with isDefault=1. Neither statement filters by shop.
            string sql = "update  Bill_deliveryAddress set isDefault=0 where isDefault=1";   //将之前是默认发货人设置为不默认

            string sql2 = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}", id);      //制性当前

            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sql2);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("执行修改:Bill_deliveryAddress " + id + " 失败。" + ex);
            }
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int id, int sysId)
        {
            Bill_deliveryAddress bill_DeliveryAddress;

            Session session = SessionHelper.GetSessionBySysId(sysId);

            bill_DeliveryAddress = session.GetEntityByKey<Bill_deliveryAddress>(id);

            return bill_DeliveryAddress;
        }

        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            if (billDeliveryAddress == null)
                return;

            try
            {
                // A null argument returns early above, so the logged Id is always readable here.
                Session.InsertOrUpdateByKey<Bill_deliveryAddress>(billDeliveryAddress);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("执行修改: " + billDeliveryAddress.Id + " 失败。" + ex);

            }
        }

        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId, int sysId)
        {
            Session session = SessionHelper.GetSessionBySysId(sysId);

            // When the shop has no default address, its first address is used instead; the result
            // is null if the shop has none.
            Bill_deliveryAddress delivery = session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0} and isDefault=1", shopId);

            if (delivery == null)
                delivery = session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0}", shopId);

            return delivery;
        }
    }
}
