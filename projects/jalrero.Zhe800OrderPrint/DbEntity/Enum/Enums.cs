// DownloadTypeEnum / RefundStateGetter: the download kinds and the refund states of an order line (no part of this tool holds them),
// written from their callers, after the other order tools' copies (parts 088, 210).
using Renrafen.CommonUtil;

namespace jalrero.Zhe800OrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 下载方式：按创建时间、按修改时间
    /// </summary>
    public enum DownloadTypeEnum
    {
        Create = 0,
        Update = 1
    }

    public class RefundStateGetter
    {
        /// <summary>
        /// 折800的退款状态文字转为退款状态（-1 无退款，0 退款审核中，2 退款处理中，3 退款关闭，4 退款成功，5 退款取消，6 已拒绝退款）
        /// </summary>
        public static int GetRefundStateByState(string refundState)
        {
            switch (refundState)
            {
                case "退款审核中": return 0;
                case "退款处理中": return 2;
                case "退款关闭": return 3;
                case "退款成功": return 4;
                case "退款取消": return 5;
                case "已拒绝退款": return 6;
                default: return -1;
            }
        }
    }
}
