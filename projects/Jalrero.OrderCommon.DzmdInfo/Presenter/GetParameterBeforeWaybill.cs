using System.Collections.Generic;
using JALDATRO.Request;
using JALDATRO.Response;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// 打印数据获取的数据
    /// </summary>
    public class GetParameterBeforeWaybill
    {
        /// <summary>
        /// 打印数据请求参数
        /// </summary>
        public LogisticsNewCreateOrderRequest Request { get; set; }

        /// <summary>
        /// 打印数据请求结果
        /// </summary>
        public LogisticsNewCreateOrderResponse Response { get; set; }

        /// <summary>
        /// 订单编号与原来运单号对应的字典
        /// </summary>
        public Dictionary<string,string> DicOldLogisticsNo { get; set; }
    }
}
