/*
 * Reports the outcome of one per-order operation: the order's id, a success flag and any error
 * detail text.
 */
using Newtonsoft.Json;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class SendItemStateEntity
    {

        #region 属性

        /// <summary>
        /// 订单sysId
        /// </summary>
        public int orderId
        {
            get;
            set;
        }

        /// <summary>
        /// 构造成功与否
        /// </summary>
        public bool Success
        {
            // Defaults to false until set, so a result that is never set reads as a failure.
            get;
            set;
        }

        /// <summary>
        /// 构造时报错详情
        /// </summary>
        public string Errors
        {
            get;
            set;
        }

        #endregion
    }
}
