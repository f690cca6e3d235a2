/*
 * Builds a POST call that attaches a memo to an order, with the order id, a staff id, the memo
 * text and an int level. GetParametersForObj parses both ids to long and keeps flag as an int,
 * while the string map holds every value as text.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenSellerOrderNoteAddRequest : IKSRequest<OpenSellerOrderNoteAddResponse>
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public string orderId;
        /// <summary>
        /// 员工id 跟sellerId相等
        /// </summary>
        public string staffId;
        /// <summary>
        /// 备忘内容
        /// </summary>
        public string note;
        /// <summary>
        /// 备忘类型 0-普通（绿色）;1-重要（黄色）;2-紧急（红色）;3-标记（邮票）
        /// </summary>
        public int flag;

        public string GetApiName()
        {
            return "/open/seller/order/note/add";
        }

        public string GetMethod()
        {
            return "open.seller.order.note.add";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        /// <summary>
        /// The string form carries every field, the memo level included, as text.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            var parameters = new KSDictionary();
            parameters.Add("note", this.note);
            parameters.Add("orderId", this.orderId);
            parameters.Add("staffId", this.staffId);
            // ToString turns level 2 into "2", and any int, even one outside the documented
            // levels, is passed on without a check.
            parameters.Add("flag", this.flag.ToString());
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            var parameters = new Dictionary<string, object>();
            parameters.Add("orderId", long.Parse(this.orderId));
            // staffId is parsed the same way as orderId, and orderId is parsed first. If either
            // one is null, empty or non-numeric, long.Parse throws.
            parameters.Add("staffId", long.Parse(this.staffId));
            parameters.Add("note", this.note);
            parameters.Add("flag", this.flag);
            return parameters;
        }
    }
}
