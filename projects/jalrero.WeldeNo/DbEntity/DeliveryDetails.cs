using System;
using System.Xml.Serialization;

namespace jalrero.WeldeNo.DbEntity
{
    /// <summary>
    /// 快递物流详细类(Json)
    /// </summary>
    public class DeliveryDetails
    {
        /// <summary>
        /// 快递物流时间
        /// </summary>
        public String time;
        /// <summary>
        /// 快递物流说明
        /// </summary>
        public String context;

        /// <summary>
        /// 快递详细时间
        /// </summary>
        public string ftime;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DeliveryDetails() { }
    }
}
