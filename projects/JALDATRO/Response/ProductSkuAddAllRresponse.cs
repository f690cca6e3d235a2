/*
 * Maps the bulk SKU-add reply: data is a string-to-string dictionary, so values arrive as text for
 * the caller to parse; err_no and message sit alongside it.
 */
using JALDATRO.Common;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    public class ProductSkuAddAllRresponse : MELLEDORResponse
    {
        /// <summary>
        /// 添加商品成功的返回值
        /// </summary>
        public Dictionary<string, string> data { get; set; }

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
