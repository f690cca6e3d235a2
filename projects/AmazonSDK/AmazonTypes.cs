using System;
using System.Threading;

namespace AmazonSDK
{
    /// <summary>
    /// 客户端的基类：向 MWS 报告的应用名称，以及各客户端共用的请求间隔控制。
    /// </summary>
    public abstract class AmazonDefaultClient
    {
        protected const string APP_NAME = "RenrafenToolBox";

        /// <summary>
        /// 两次请求之间至少间隔的毫秒数（亚马逊按频率限制请求，过快会被拒绝）。
        /// </summary>
        private const int WAIT_INTERVAL = 1000;

        private static readonly object _waitLock = new object();
        private static DateTime _lastRequestTime = DateTime.MinValue;

        /// <summary>
        /// 等待到距上一次请求（进程内所有客户端共用）至少 WAIT_INTERVAL 毫秒，再记下本次请求时间。
        /// </summary>
        protected void Waiting()
        {
            lock (_waitLock)
            {
                TimeSpan left = _lastRequestTime.AddMilliseconds(WAIT_INTERVAL) - DateTime.Now;
                if (left > TimeSpan.Zero)
                {
                    Thread.Sleep(left);
                }
                _lastRequestTime = DateTime.Now;
            }
        }
    }

    /// <summary>
    /// 字符串转换。
    /// </summary>
    internal static class StringExtensions
    {
        /// <summary>
        /// 转为 long，不能转换时为 0。
        /// </summary>
        public static long ToLong(this string value)
        {
            return Renrafen.CommonUtil.DataConvert.ToLong(value);
        }
    }
}

namespace AmazonSDK.DTO
{
    /// <summary>
    /// 出库信息中的一个订单商品。
    /// </summary>
    public class OrderItemDTO
    {
        public string OrderItemId { get; set; }

        public string nums { get; set; }
    }
}
