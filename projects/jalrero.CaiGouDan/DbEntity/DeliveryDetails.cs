using System;

namespace jalrero.CaiGouDan.DbEntity
{
    /// <summary>
    /// 物流详情
    /// </summary>
    public class DeliveryDetails
    {
        /// <summary>
        /// 时间
        /// </summary>
        public String time;
        /// <summary>
        /// 描述
        /// </summary>
        public String context;
        /// <summary>
        /// 格式化后的时间
        /// </summary>
        public String ftime;
    }
}
