/*
 * Reads bill_RefundMsg records for an order through the inherited Session: by order code, by order
 * code and Type, or by a caller-supplied where clause and its parameters. Each call opens its own
 * session, so no state carries between calls.
 */
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using System;
using System.Collections.Generic;

namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// 批量收货地址确认
    /// </summary>
    public class BacthAddressConfirmDao : CommonBaseDao, IBacthAddressConfirmDao
    {
        /// <summary>
        /// 获取订单修改记录
        /// </summary>
        /// <param name="ordercode"></param>
        /// <returns></returns>
        public bill_RefundMsg GetMsgByOrderCode(string ordercode, string Type)
        {
            // Ordering by id descending means the single row taken is the most recently inserted
            // one that matches both the order code and the Type.
            return Session.GetFristEntityByWhere<bill_RefundMsg>(" orderCode={0} and  Type={1}  order by id desc", ordercode,Type);
        }

        /// <summary>
        /// 获取订单记录
        /// </summary>
        /// <param name="ordercode"></param>
        /// <returns></returns>
        public bill_RefundMsg GetMsgByOrderCode(string ordercode)
        {
            // This is the same newest-first pick as above, but across every Type recorded for the
            // order code.
            return Session.GetFristEntityByWhere<bill_RefundMsg>(" orderCode={0}   order by id desc", ordercode);
        }


        /// <summary>
        /// 获取订单修改记录
        /// </summary>
        /// <param name="wheresql"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public bill_RefundMsg GetMsgByWhere(string wheresql, object[] parms)
        {
            // The caller's clause is passed through unchanged, so it must include its own ordering
            // if the newest row matters.
            return Session.GetFristEntityByWhere<bill_RefundMsg>(wheresql, parms);
        }

        /// <summary>
        /// 根据条件获取订单修改记录
        /// </summary>
        /// <param name="wheresql"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public IList<bill_RefundMsg> GetListMsgByWhere(string wheresql, object[] parms)
        {
            return Session.GetEntityListByWhere<bill_RefundMsg>(wheresql, parms);
        }
    }
}
