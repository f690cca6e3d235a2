/*
 * Holds an AfterSaleOrder read from the "afterSaleOrder" key, plus Body, a string property for the
 * reply's raw JSON text.
 */
using Newtonsoft.Json;

namespace OBLALIA
{
    public class CheckOrdersAfterSaleResponse
    {
        private AfterSaleOrder afterSaleOrder;
        [JsonProperty("afterSaleOrder")]
        public AfterSaleOrder AfterSaleOrder
        {
            get { return afterSaleOrder; }
            set { afterSaleOrder = value; }
        }

        /// <summary>
        /// 返回json
        /// </summary>
        private string body;

        /// <summary>
        /// 返回json
        /// </summary>
        public string Body
        {
            get { return body; }
            set { body = value; }
        }
    }
}
