// ManageDeleveryDao: the sender addresses (发货人) of ManageDeleveryService; no part of this tool holds it, this tool's copy of the Pinduoduo
// tool's dao of the same name (part 124), the tool this one was made from.
using System;
using System.Collections.Generic;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IDao;
using Renrafen.CommonUtil;

namespace jalrero.ELMDDOrderPrint.Dao
{
    public class ManageDeleveryDao : CommonBaseDao, IManageDeleveryDao
    {
        /// <summary>
        /// 获取本地的发货人列表（所有网店的）
        /// </summary>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return Session.GetAllEntity<Bill_deliveryAddress>();
        }

        /// <summary>
        /// 根据id删除发货人信息，失败只记日志
        /// </summary>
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
        /// 设为默认：先清掉全表的默认，再设这一条
        /// </summary>
        public void SetDefult(int id)
        {
            try
            {
                Session.ExecuteNonQuery("update Bill_deliveryAddress set isDefault=0 where isDefault=1");
                Session.ExecuteNonQuery("update Bill_deliveryAddress set isDefault=1 where id={0}", id);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行修改:Bill_deliveryAddress " + id + " 失败。" + ex);
            }
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(id);
        }

        /// <summary>
        /// 添加或者修改（空的不写）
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
                Log.WriteLog("执行修改: " + billDeliveryAddress.Id + " 失败。" + ex);
            }
        }

        /// <summary>
        /// 网店的默认发货人，没有默认的取它的第一个
        /// </summary>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            Bill_deliveryAddress info = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0} and isDefault=1", shopId);
            if (info == null)
            {
                info = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0}", shopId);
            }
            return info;
        }
    }
}
