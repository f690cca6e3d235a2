/*
 * Builds the selvefen.order.deliver request, fixed at version 1.0, which sends an order's express
 * type and tracking details. GetBusinessParams writes the four order fields first and then merges
 * any extra BusinessParams. Validate applies rules that depend on ExpressType: ExpressEnum.自定义物流
 * needs ExpressCustom, and every type other than ExpressEnum.无需物流 needs ExpressNo.
 */
using System.Collections.Generic;
using PelleVio;
using PelleVio.Response.Order;
using PelleVio.Domain;

namespace PelleVio.Request.Order
{
    /// <summary>
    /// selvefen.order.deliver 修改订单快递信息
    /// </summary>

    public class VOrderDeliverRequest : BaseRequest<VOrderDeliverResponse>
    {
        private long orderId;
        private ExpressEnum expressType;
        private string expressNo;


        /// <summary>
        /// 订单号
        /// </summary>
        public long OrderId { get { return orderId; } set { this.orderId = value; } }

        /// <summary>
        /// 物流订单号
        /// </summary>
        public string ExpressNo { get { return expressNo; } set { this.expressNo = value; } }

        /// <summary>
        /// 物流类型
        /// </summary>
        public ExpressEnum ExpressType { get { return expressType; } set { this.expressType = value; } }

        private string expressCustom;

        /// <summary>
        /// 当物流类型为自定义物流时必填
        /// </summary>
        public string ExpressCustom { get { return expressCustom; } set { this.expressCustom = value; } }

        public override string GetApiName()
        {
            return "selvefen.order.deliver";
        }

        public override string GetApiVsersion()
        {
            return "1.0";
        }

        /// <summary>
        /// Builds the form fields for selvefen.order.deliver. The express type is sent as its
        /// integer value, not its name.
        /// </summary>
        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
            txtParams.Add("order_id", this.OrderId);
            txtParams.Add("express_type", (int)this.ExpressType);
            txtParams.Add("express_no", this.expressNo);
            txtParams.Add("express_custom", this.expressCustom);

            // Extra parameters are added after the four fixed fields; what a repeated key does
            // depends on VDictionary.AddAll.
            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }

            return txtParams;
        }

        public override void Validate()
        {
            // OrderId is a long, so an unset id arrives here as 0 rather than null.
            RequestValidator.ValidateRequired("order_id", this.OrderId);
            RequestValidator.ValidateRequired("order_type", this.ExpressType);
            if (this.ExpressType == ExpressEnum.自定义物流)
            {
                RequestValidator.ValidateRequired("express_custom", this.ExpressCustom);
            }
            // Example: ExpressType set to ExpressEnum.自定义物流 requires both ExpressCustom and
            // ExpressNo, while ExpressEnum.无需物流 requires neither.
            if (this.ExpressType != ExpressEnum.无需物流)
            {
                RequestValidator.ValidateRequired("express_no", this.ExpressNo);
            }

        }
    }
}
