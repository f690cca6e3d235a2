/*
 * Reads the default delivery address or one chosen by id, and writes edited orders back by their
 * key.
 */
using System;
using System.Collections.Generic;
using jalrero.PelvoNo.IDao;
using jalrero.PelvoNo.DbEntity;

namespace jalrero.PelvoNo.Dao
{
    public class ChooseSalerDao : CommonBaseDao, IChooseSalerDao
    {
        #region 获取默认的发货地址

        /// <summary>
        /// 获取默认的发货地址
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            // Returns the first row flagged isDefault=1. When several rows carry the flag, the
            // query's row order decides which one comes back.
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("isDefault=1");
        }
        #endregion

        #region 保存订单

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="orders"></param>
        public void SaveOrder(IList<Bill_order> orders)
        {
            // Null or empty input writes nothing.
            if (orders == null || orders.Count < 1)
            {
                return;
            }

            foreach (var item in orders)
            {
                // Each order is only updated by its key and never inserted here. An exception
                // stops the updates still waiting in the list.
                Session.UpdateByKey<Bill_order>(item);
            }
        }
        #endregion

        #region  获取一个配送地址

        /// <summary>
        /// 获取一个配送地址
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            // The id is passed as a query parameter rather than joined into the text.
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", new object[] { id });
        }
        #endregion
    }
}
