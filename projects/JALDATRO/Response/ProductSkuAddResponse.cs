using JALDATRO.Common;

namespace JALDATRO.Response
{
    /// <summary>
    /// data is the single new id as a long; it is 0 when the reply leaves it out.
    /// </summary>
    public class ProductSkuAddResponse : MELLEDORResponse
    {
        /// <summary>
        /// 添加商品成功的返回值
        /// </summary>
        public long data { get; set; }

        /// <summary>
        /// 错误码
        /// </summary>
        public int err_no { get; set; }
        /// <summary>
        /// 错误描述
        /// </summary>
        public string message { get; set; }
    }
}
