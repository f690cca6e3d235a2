/*
 * Stores and reads shop delivery addresses (Bill_deliveryAddress rows) through the inherited
 * Session, and also declares a property holder for timing values. Delete, SetDefult and
 * UpdateOrInsertDeliveryAddresses catch exceptions and only write a log line, so callers get no
 * signal that a write failed. The isDefault flag ties the methods together: SetDefult moves it
 * within one shop, and GetDeliveryInfoByShopId returns the flagged row first.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;

namespace jalrero.OrderPrint.Dao
{
    /// <summary>
    /// Plain property holder with no behavior; its timing, range and time values are all kept as
    /// strings.
    /// </summary>
    public class ThreePlTiming
    {
        public bool tmallDelivery { get; set; }
        public bool threePLTiming { get; set; }
        public string cnService { get; set; }
        public string osDate { get; set; }
        public string esDate { get; set; }
        public string osRange { get; set; }
        public string esRange { get; set; }
        public string cutoffMinutes { get; set; }
        public string esTime { get; set; }
        public string plDeliveryTime { get; set; }
        public string plCollectTime { get; set; }
        public string plSendTime { get; set; }
        public string plSignTime { get; set; }
        public string deliveryCps { get; set; }
        public string storeCode { get; set; }
        public string gatherLastCenter { get; set; }
        public string gatherStation { get; set; }
    }
    public class ManageDeleveryDao : CommonBaseDao,IManageDeleveryDao
    {
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return Session.GetAllEntity<Bill_deliveryAddress>();
        }

        /// <summary>
        /// Deletes by primary key; a failure is logged with the id and swallowed.
        /// </summary>
        public void Delete(int id)
        {
            try
            {
                Session.DeleteByKey<Bill_deliveryAddress>(id);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("执行删除:" + id + " 失败。" + ex);
            }
        }

        /// <summary>
        /// Clears the default flag within the same shop before setting the new one, so at most one
        /// row stays default per shop. If the second statement fails, the log line is written
        /// and no row of that shop is left default.
        /// </summary>
        public void SetDefult(int id)
        {
            // The subquery finds the shop of the given id; if no row has that id, the subquery
            // yields no shop, nothing is cleared and the second update matches nothing.
            string cancelDefult = string.Format("update  Bill_deliveryAddress set isDefault=0 where isDefault=1 and shopId=(select shopId from Bill_deliveryAddress where id={0})", id);
            string setDefult = string.Format("update  Bill_deliveryAddress set isDefault=1 where id={0}", id);
            try
            {
                Session.ExecuteNonQuery(cancelDefult);
                Session.ExecuteNonQuery(setDefult);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("执行修改:Bill_deliveryAddress " + id + " 失败。" + ex);
            }
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(id);
        }

        /// <summary>
        /// A null argument is ignored. Otherwise the row is inserted or updated by its key, and
        /// failures are only logged.
        /// </summary>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            if (billDeliveryAddress == null)
            {
                return;
            }
            try
            {
                Session.InsertOrUpdateByKey(billDeliveryAddress);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("执行修改: " + billDeliveryAddress.Id + " 失败。" + ex);
            }
        }

        /// <summary>
        /// Returns the shop's default address, falls back to the first address of that shop when
        /// none is flagged, and returns null when the shop has no address.
        /// </summary>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            var entity = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0} and isDefault=1", shopId);
            if (entity == null)
            {
                entity = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0}", shopId);
            }
            return entity;
        }
    }
}
