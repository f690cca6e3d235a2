// Stand-in for the Vipshop (VPH) open-platform client SDK (vipapis): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace vipapis.common
{
    /// <summary>OrderStatus：订单状态，取值即平台的状态码</summary>
    public class OrderStatus
    {
        private readonly int value;

        internal OrderStatus(int value)
        {
            this.value = value;
        }

        public int GetValue() { return value; }
    }

    /// <summary>OrderStatusUtil</summary>
    public static class OrderStatusUtil
    {
        /// <summary>按状态码取订单状态</summary>
        public static OrderStatus FindByValue(int value)
        {
            return new OrderStatus(value);
        }
    }
}
