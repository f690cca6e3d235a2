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
    /// The helper under the tool's root namespace, which is looked in before the imported ones: the dao and the order entry view name
    /// CommonHelper unqualified for the new order code while they import both jalrero.WeldeNo.Common and Jalrero.OrderCommon.Common,
    /// and the order list makes one with a platform id as the order modules' CommonHelper is made; this one is both.
    /// </summary>
    public class CommonHelper : Jalrero.OrderCommon.Common.CommonHelper
    {
        public CommonHelper(int sysid)
            : base(sysid)
        {
        }

        public static string GetNewOrderCode(int index)
        {
            return Common.CommonHelper.GetNewOrderCode(index);
        }
    }
}
