/*
 * Carries the fields of a waybill unbind call; by overriding the base request's ApiName and
 * PrepareParam, it names the remote method and copies each field into the parameter dictionary
 * under its wire key.
 */
using BeltaRel.Request;
using BeltaRel.Response;
using BeltaRel.response.alpha;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BeltaRel.request.alpha
{
    ///<summary>
    /// 运单状态变更接口 运单取消绑定后，原先绑定的运单可重复绑定到不同订单上。
    ///</summary>
    public class WaybillUnbindRequest : JdRequestBase<WaybillUnbindResponse>
    {
        	///<summary>
		/// 物流运营商运单号
		///</summary>
        public List<string> WaybillCodeList { get; set; }

        	    	///<summary>
    	 /// 商家系统单号
    	 ///</summary>
    	public string PlatformOrderNo { get; set; }

        	    	///<summary>
    	 /// 商家编码
    	 ///</summary>
    	public string ProviderCode { get; set; }

        	    	///<summary>
    	 /// 操作时间(运单绑定时间)
    	 ///</summary>
    	public DateTime OperatorTime { get; set; }

        	    	///<summary>
    	 /// 操作人姓名
    	 ///</summary>
    	public string OperatorName { get; set; }

        public override string ApiName
        {
            get
            {
                return "jingdong.ldop.alpha.waybill.unbind";
            }
        }

        /// <summary>
        /// Each Add throws if the key is already present, so the dictionary passed in must not
        /// already hold these keys; null properties are added as null values.
        /// </summary>
        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
                        paramters.Add("waybillCodeList", this.WaybillCodeList);
                        paramters.Add("platformOrderNo", this.PlatformOrderNo);
                        paramters.Add("providerCode", this.ProviderCode);
                        // OperatorTime is a non-nullable DateTime, so it is always added; if it
                        // was never set, it carries DateTime.MinValue.
                        paramters.Add("operatorTime", this.OperatorTime);
                        paramters.Add("operatorName", this.OperatorName);
        }

        
    }
}
