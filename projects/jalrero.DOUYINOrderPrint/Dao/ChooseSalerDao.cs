/*
 * Reads delivery addresses, either the default one or one by id, and saves a batch of edited
 * orders in a single transaction.
 */
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.DbEntity;
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// 修改发货人信息Dao
    /// </summary>
    public class ChooseSalerDao : CommonBaseDao, IChooseSalerDao, IDaoBase
    {
        /// <summary>
        /// 获取默认地址
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            // Takes the first address with isDefault=1.
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("isDefault=1");
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="orders"></param>
        public void SaveOrder(IList<Bill_order> orders)
        {
            // Locks on the static object shared by every DAO through CommonBaseDao. SaveOrder
            // calls therefore run one at a time, and also exclude any other code that locks on the
            // same object.
            lock (obj)
            { 
                if (orders == null || orders.Count < 1)
                {
                    return;
                }

                // Each read of Session creates a new instance, so it is read once here. Begin, the
                // updates, commit and rollback must all use this same instance.
                SessionToSqlite session = this.Session;
                try
                {
                    session.BeginTransaction();

                    foreach (var item in orders)
                    {
                        session.UpdateByKey<Bill_order>(item);
                    }

                    session.Commit();
                }
                catch (Exception ex)
                {
                    // Any failed update rolls back every order in the batch. The error is only
                    // logged, so the caller is not told.
                    session.Rollback();
                    Log.WriteLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// 地址实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", new object[] { id });
        }
    }
}
