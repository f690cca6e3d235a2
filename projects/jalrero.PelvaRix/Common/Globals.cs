// Globals: the list conditions that the order list dao switches on (its tab/order state, print state, order time, sorting and merge/memo
// choice), in the namespace the dao imports for it; no part holds it. The values are the ones the sister order tools' lists hand the same
// dao queries (the Pinduoduo tool's OrderListDao, part 124, and the Mengtui tool's list): e.g. order state 0 lists state 1, order time 3 the
// last three days by order time, 6 by pay time.
namespace jalrero.Common.CommonOperationFactory
{
    public static class Globals
    {
        /// <summary>订单列表页签</summary>
        public enum OrderState
        {
            AllOrder = -1,
            WaitPrintExpress = 0,
            WaitSendGood = 1,
            HasSend = 2,
            RefundSuccess = 3,
            HaveToWriteGoodsList = 4,
            AbandonOrder = 5,
            SendFailure = 6,
            stayPayment = 7,
            stayAssignment = 8,
            stayBuyPostage = 9,
            stayCheckItem = 10,
            stayComment = 11,
            Completed = 12,
            stateAbnormal = 101
        }

        /// <summary>打印状态（-1 为全部）</summary>
        public enum PrintState
        {
            UnrPrinted = 0,
            TagPrinted = 1,
            DeliveryPrinted = 2,
            AllPrinted = 3
        }

        /// <summary>下单/付款时间（值为天数，付款时间为天数的两倍）</summary>
        public enum OrderTime
        {
            All = -1,
            DSSG = 1,
            DQYI = 2,
            DEXT = 3,
            DQED = 6,
            DWTN = 7,
            DQWT = 14,
            DQSW = 15,
            AllThirty = 30
        }

        /// <summary>排序方式</summary>
        public enum SortingStyle
        {
            OrderTime = 0,
            PayTime = 1,
            PayType = 2,
            RegionId = 3,
            SendType = 4,
            ExpressPrintState = 5,
            SendPrintState = 6
        }

        /// <summary>合并/备注/数量筛选（0 为不筛选）</summary>
        public enum UniteState
        {
            UnAssembled = 2,
            HaveSellMemo = 3,
            NotSellMemo = 4,
            MultiGoods = 5,
            SingleGoods = 6
        }
    }
}
