/*
 * Defines refund states with StringValue codes and alias names, where -1 marks no refund and no
 * member has the value 1. RefundStateGetter converts an enum or int to a Chinese label, and
 * converts a label back to an int.
 */
using System;
using Renrafen.CommonUtil;

namespace jalrero.WMOrderPrint.DbEntity
{
    //退款状态
    public enum RefundStateEnum
    {
        [StringValue("NO_REFUND")]
        NO_RREFUND = -1,
        /// <summary>
        /// 退款审核中
        /// </summary>
        [StringValue("WAIT_SELLER_AGREE")]
        退款审核中 = 0,
        /// <summary>
        /// 退款处理中
        /// </summary>
        [StringValue("WAIT_BUYER_RETURN_GOODS")]
        退款处理中 = 2,
        /// <summary>
        /// 退款关闭  
        /// </summary>
        [StringValue("CLOSED")]
        退款关闭 = 3,
        /// <summary>
        /// 退款成功
        /// </summary>
        [StringValue("SUCCESS")]
        退款成功 = 4,
        /// <summary>
        /// 退款取消
        /// </summary>
        [StringValue("CANCEL")]
        退款取消 = 5,
        /// <summary>
        /// 已拒绝退款
        /// </summary>
        [StringValue("SELLER_REFUSE_BUYER")]
        已拒绝退款 = 6,
        /// <summary>
        /// The aliases reuse existing values, so REFUNDING goes through GetRefundStateByEnum as
        /// 退款处理中 (2).
        /// </summary>
        NODONE = NO_RREFUND, REFUNDING = 退款处理中, ALIREFUND_SUCCESS = 退款成功, ALIREFUND_CLOSED = 退款关闭, SELLER_ALLOW_CANCEL = 退款取消, ALIREFUND_SELLER_NOT_DELIVERY = 退款审核中 // the Taobao names the download's conversion (DownloadOfWMOrderDetailDao) uses
    }
}

namespace jalrero.WMOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// Declared in the DbEntity.Enum namespace while the enum sits in DbEntity, so callers using
    /// both need both namespaces.
    /// </summary>
    public class RefundStateGetter
    {
        public static string GetRefundStateByEnum(RefundStateEnum refundState)
        {
            switch (refundState)
            {
                case RefundStateEnum.退款处理中: return "退款处理中";
                case RefundStateEnum.退款审核中: return "退款审核中";
                case RefundStateEnum.退款关闭: return "退款关闭";
                case RefundStateEnum.退款取消: return "退款取消";
                case RefundStateEnum.退款成功: return "退款成功";
                case RefundStateEnum.已拒绝退款: return "已拒绝退款";
                case RefundStateEnum.NO_RREFUND: return "无退款";
                default: return "";
            }
        }
        /// <summary>
        /// Int 1, or any value outside -1 and 0 to 6, gives an empty string.
        /// </summary>
        public static string GetRefundStateNameByState(int refundState)
        {
            switch (refundState)
            {
                case -1: return "无退款";
                case 0: return "退款审核中";
                case 2: return "退款处理中";
                case 3: return "退款关闭";
                case 4: return "退款成功";
                case 5: return "退款取消";
                case 6: return "已拒绝退款";
                default: return "";
            }
        }
        /// <summary>
        /// Reverses the label methods. "无退款", null and any unknown text fall to the default of -1,
        /// so a label from GetRefundStateNameByState maps back to its own value for each of -1, 0
        /// and 2 to 6.
        /// </summary>
        public static int GetRefundStateByState(string refundState)
        {
            switch (refundState)
            {
                case "退款处理中": return (int)RefundStateEnum.退款处理中;
                case "退款审核中": return (int)RefundStateEnum.退款审核中;
                case "退款关闭": return (int)RefundStateEnum.退款关闭;
                case "退款取消": return (int)RefundStateEnum.退款取消;
                case "退款成功": return (int)RefundStateEnum.退款成功;
                case "已拒绝退款": return (int)RefundStateEnum.已拒绝退款;
                default: return (int)RefundStateEnum.NO_RREFUND;
            }
        }
    }
}
