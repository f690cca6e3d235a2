// One paid order of the Pinduoduo service subscription, written from its caller (ShopPDDCJDDService adds the paid periods up to the deadline).
using System;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    /// <summary>
    /// 拼多多服务订购记录
    /// </summary>
    public class PDDOrderEntity
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 有效期（单位秒）
        /// </summary>
        public long TimeLength { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public string SkuId { get; set; }
    }
}
