/*
 * Supports choosing the sender for shipping orders. It reads the default delivery address or a
 * single address by id, and saves orders after sender data has been set on them.
 */
using Renrafen.ToolBox.Common;
using jalrero.YHDOrderPrint.IDao;
using jalrero.YHDOrderPrint.DbEntity;
using Renrafen.DataUtil;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace jalrero.YHDOrderPrint.Dao
{
    /// <summary>
    /// 发货人继承父类公共方法 
    /// </summary>
    public class ChooseSalerDao : CommonBaseDao, YHDOrderPrint.IDao.IChooseSalerDao
    {
        /// <summary>
        /// 获取默认发货地址
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            // Takes the first row marked isDefault=1, so if several addresses are marked as
            // default, only one of them is used.
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("isDefault=1", null);
        }
        /// <summary>
        /// 保存发货单
        /// </summary>
        /// <param name="orders"></param>
        public void SaveOrder(IList<Bill_order> orders)
        {
            // A null or empty list does nothing.
            if (orders == null || orders.Count < 1)
            {
                return;
            }
            foreach (var order in orders)
            {
                // Each order is written back by its key on a separate call.
                Session.UpdateByKey<Bill_order>(order);
            }
        }
        ///<summary>
        ///获取指定地址
        /// </summary>
        /// <param name="id">地址id</param>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            // The id goes through a where clause as a parameter, and the first match is returned.
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", id);
        }
    }
}
