/*
 * Stores mappings from delivery channel codes to shipping companies. Lookups normalize a channel
 * code by trimming and upper-casing it, and GetDeliveryIsRepeat applies the same normalization to
 * detect duplicate codes. Another lookup finds a mapping by shipping company name and an optional
 * type, both taken from a "company-type" string. Save and delete failures are logged rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.Dao
{
    public class DeliveryMappingDao : CommonBaseDao, IDeliveryMappingDao
    {
        /// <summary>
        /// 获取订单自动送信息
        /// </summary>
        /// <returns></returns>
        public IList<User_deliveryMapping> GetDeliveryMappingList()
        {
            return Session.GetAllEntity<User_deliveryMapping>();
        }

        /// <summary>
        /// 订单自动跳发货根据发货渠道 编码 获取列表
        /// </summary>
        /// <returns></returns>
        public IList<User_deliveryMapping> GetDeliveryMappingListByDeliveryCps(string DeliveryCps)
        {
            // DeliveryCps must not be null; it is trimmed and upper-cased before matching.
            string deliveryCpsLike = DeliveryCps.Trim().ToUpper();
            string sql = string.Empty;
            // This is a contains-match, so "SF" also returns mappings whose code merely includes
            // it, such as "XSF1".
            sql = " deliveryCps like '%" + EscapeSql(deliveryCpsLike) + "%'";
            return Session.GetEntityListByWhere<User_deliveryMapping>(sql);
        }

        /// <summary>
        /// 判断发货渠道编码是否重复
        /// </summary>
        /// <returns></returns>
        public bool GetDeliveryIsRepeat(int Id, string DeliveryCps)
        {
            bool isRepeat = false;
            // Id 0 marks a new record, so any existing row with the code counts as a duplicate.
            if (Id == 0)
            {
                if (Session.GetFristEntityByWhere<User_deliveryMapping>("deliveryCps={0}", DeliveryCps.Trim().ToUpper()) != null)
                {
                    isRepeat = true;
                }
            }
            else
            {
                // For an existing record, its own row is excluded, so saving it unchanged is not
                // reported as a repeat.
                if (Session.GetFristEntityByWhere<User_deliveryMapping>("deliveryCps={0} and Id!={1}", DeliveryCps.Trim().ToUpper(), Id) != null)
                {
                    isRepeat = true;
                }
            }
            return isRepeat;
        }

        /// <summary>
        /// 删除订单自动送
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            try
            {
                Session.DeleteByKey<User_deliveryMapping>(id);
            }
            catch (Exception ex)
            {
                // The caller is not told about a failed delete; it is only logged.
                Log.WriteLog("执行删除:" + id + " 失败。" + ex.ToString());
            }
        }

        /// <summary>
        /// 根据主键获取订单自动送实体
        /// </summary>
        /// <returns></returns>
        public User_deliveryMapping GetDeliveryMappingById(int id)
        {
            return Session.GetEntityByKey<User_deliveryMapping>(id);
        }

        /// <summary>
        /// 修改或者添加订单自动送
        /// </summary>
        /// <returns></returns>
        public void UpdateOrInsertDeliveryMapping(User_deliveryMapping User_deliveryMapping)
        {
            // A null mapping is ignored; a failed save is logged with the mapping's Id.
            if (User_deliveryMapping == null)
            {
                return;
            }
            try
            {
                Session.InsertOrUpdateByKey<User_deliveryMapping>(User_deliveryMapping);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行修改: " + User_deliveryMapping.Id + " 失败。" + ex.ToString());
            }
        }

        /// <summary>
        /// 根据渠道编码获取物流信息
        /// </summary>
        /// <param name="DeliveryCps"></param>
        /// <returns></returns>
        public User_deliveryMapping GetDeliveryInfoByDeliveryCps(string DeliveryCps)
        {
            // Exact match on the normalized code, unlike the LIKE search above; the first matching
            // row is returned.
            return Session.GetFristEntityByWhere<User_deliveryMapping>("deliveryCps={0}", DeliveryCps.Trim().ToUpper());
        }

        /// <summary>
        ///  货运公司+物流方式
        /// </summary>
        /// <param name="DeliveryCode"></param>
        /// <returns></returns>
        public User_deliveryMapping GetDeliveryInfoByShipNameAndShipType(string DeliveryCode)
        {
            // The text before the first hyphen is the company name and the text after it is the
            // type; for example, "ABC-Express" matches a name like %ABC% with childType='Express',
            // and any parts past the second are ignored.
            string[] deliveryInfo = DeliveryCode.Split('-');
            string sql = string.Empty;
            // With no hyphen, only the company name is matched, by substring.
            if (deliveryInfo.Length == 1)
            {
                sql = " shipCompanyName like '%" + EscapeSql(deliveryInfo[0]) + "%'";
                return Session.GetFristEntityByWhere<User_deliveryMapping>(sql);
            }
            else
            {
                sql = " shipCompanyName like '%" + EscapeSql(deliveryInfo[0]) + "%'  and childType='" + EscapeSql(deliveryInfo[1]) + "'";
                return Session.GetFristEntityByWhere<User_deliveryMapping>(sql);
            }
        }
    }
}
