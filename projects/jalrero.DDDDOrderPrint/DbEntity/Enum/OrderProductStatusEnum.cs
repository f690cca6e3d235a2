/*
 * Order trade states, with None set to -1 and the real states numbered 0 through 8 in sequence.
 */
using jalrero.DDDDOrderPrint.DbEntity;
using System;

namespace jalrero.DDDDOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 订单交易状态
    /// </summary>
    public enum OrderProductStatusEnum
    {
        /// <summary>
        /// The enum default is 0 (WaitPayMoney), not None.
        /// </summary>
        None=-1,
        WaitPayMoney = 0,
        WaitSendGoods = 1,
        Alocatecargo = 2,
        Stockout = 3,
        Delivered = 4,
        Finished = 5,
        InRefundment = 6,
        RefundmentSuccess = 7,
        Canceled=8,
    }

}
