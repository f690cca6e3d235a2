/*
 * Describes a logistics update for one SOP parent order. ApiName names the remote method, and
 * PrepareParam copies both string properties unchanged into the dictionary the base class passes
 * in. No parsing or checks happen here, so whatever the caller puts in these strings is what gets
 * sent.
 */
using System.Collections.Generic;
using BeltaRel.Response;

namespace BeltaRel.Request.Order
{
    using Response.Order;


    ///<summary>
    ///BeltaRel API: jingdong.pop.order.sop.logistics.update.
    ///</summary>
    public class OrdersoplogisticsUpdateRequest : JdRequestBase<OrdersoplogisticsUpdateResponse>
    {
        /// <summary>
        /// 一个SOP父订单号，可以调用API:jingdong.pop.order.get来获取.父订单下所有被锁定为SOP订单的具有联动优势的子订单都可以进行打单。修改物流信息的时候，此参数必填，系统会自动识别出相关的子订单并进行操作，不影响其他订单.
        /// </summary>
        public string oneGlobalOrderModelNoLogistic { get; set; }
        /// <summary>
        /// 该条订单准备要修改的信息度传进来
        /// </summary>
        public string logisticsGlobalModelList { get; set; }

        #region IJdRequest Members

        public override string ApiName
        {
            get { return "jingdong.pop.order.sop.logistics.update"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            // Each key matches its property name with the same casing. Values are added as they
            // are, including null, so both keys are always present.
            paramters.Add("oneGlobalOrderModelNoLogistic", this.oneGlobalOrderModelNoLogistic);
            // The list arrives already serialized as one string, so the caller must format it
            // before sending.
            paramters.Add("logisticsGlobalModelList", this.logisticsGlobalModelList);
        }

        #endregion
    }
}
