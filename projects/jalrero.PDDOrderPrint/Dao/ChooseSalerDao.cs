/*
 * Reads delivery addresses for choosing a seller, either the one flagged isDefault=1 or one by id,
 * and saves edited orders. All orders are updated by key inside one transaction, so either every
 * order is written or, on any error, none of them is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.Dao
{
    public class ChooseSalerDao : CommonBaseDao, IChooseSalerDao, IDaoBase
    {
        /// <summary>
        /// 获取当前商户默认发货人地址
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            return base.Session.GetFristEntityByWhere<Bill_deliveryAddress>("isDefault=1");
        }

        public void SaveOrder(IList<Bill_order> orders)
        {
            if (orders == null||orders.Count<1)
            {
                return;
            }
            // Kept in a local because each read of Session builds a new instance, and the
            // transaction must cover every update on the same one.
            Session session = base.Session;
            try
            {
                session.BeginTransaction();
                foreach (Bill_order item in orders)
                {
                    session.UpdateByKey<Bill_order>(item);
                }
                session.Commit();
            }
            catch (Exception exception)
            {
                session.Rollback();
                // The error is logged but not rethrown, so callers see a normal return even when
                // nothing was saved.
                Log.WriteLog(exception);
            }
        }


        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", new object[] { id });
        }
    }
}
