// CommonHelper: the new order code of an order the tool enters itself (OrderEnterView's rows, OrderListDao's scanned orders, a copied
// order); no part holds it, written from those callers: the time to the millisecond, then the row's index, so that the codes of one
// batch stay in order and differ.
using System;

namespace jalrero.WeldeNo.Common
{
    public class CommonHelper
    {
        /// <summary>
        /// 生成新订单号（批量录入时 index 为本批中的序号）
        /// </summary>
        public static string GetNewOrderCode(int index)
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff") + index.ToString().PadLeft(4, '0');
        }

        /// <summary>
        /// 生成新订单号
        /// </summary>
        public static string GetNewOrderCode()
        {
            return GetNewOrderCode(0);
        }
    }
}

namespace jalrero.WeldeNo
{
    /// <summary>
    /// The same helper under the tool's root namespace: the dao and the order entry view name it unqualified while they import both
    /// jalrero.WeldeNo.Common and Jalrero.OrderCommon.Common (whose CommonHelper has no order code); the root namespace is looked in first.
    /// </summary>
    public class CommonHelper : Common.CommonHelper
    {
    }
}
