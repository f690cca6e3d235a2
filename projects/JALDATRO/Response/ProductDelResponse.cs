using JALDATRO.Common;

namespace JALDATRO.Response
{
    /// <summary>
    /// err_no is a long here but an int in the other product replies.
    /// </summary>
    public class ProductDelResponse : MELLEDORResponse
    {

        /// <summary>
        /// 错误码
        /// </summary>
        public long err_no { get; set; }
        /// <summary>
        /// 错误描述
        /// </summary>
        public string message { get; set; }
    }
}
