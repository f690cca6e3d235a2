/*
 * Status codes for an ordered product, running from 0 for WaitPayMoney to 8 for Canceled, with -1
 * as None.
 */
using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    public enum OrderProductStatusEnum
    {
        None = -1,
        WaitPayMoney=0,
        WaitSendGoods=1,
        Alocatecargo=2,
        Stockout=3,
        Delivered=4,
        Finished=5,
        InRefundment=6,
        RefundmentSuccess=7,
        Canceled=8
    }
}
