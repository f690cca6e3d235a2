/*
 * Builds the request that queries the review result of a template and its signature by template
 * id. GetBusinessParams sends the user name, template id, SMS type and a timestamp, then appends
 * any extra BusinessParams. Validate requires the three caller-set fields.
 */
using System;
using System.Collections.Generic;
using SmsSdk.Response.Templ;

namespace SmsSdk.Request.Templ
{

	///<summary>
	///创蓝短信签名和模板的审核结果查询接口(调用该接口，可根据模板id查询模板和签名的审核结果)
	///</summary>
	public class ZyTempAndSignQureyRequest : BaseRequest<ZyTempAndSignQueryResponse>
	{

		public string SmsUserName {get;set;}

		public string TemplateId {get;set;}

		public string SmsType {get;set;}

		public override string GetApiName()
		{
			
			return "ZyTempOrSignQuery";
		}

		public override IDictionary<string, string> GetBusinessParams()
		{
			VDictionary textParams = new VDictionary();
			textParams.Add("smsUserName", this.SmsUserName);
			textParams.Add("templateId", this.TemplateId);
			// The timestamp comes from the local clock when the parameters are built, not when the
			// request object is created.
			textParams.Add("timestamp", TimeStampCurrent(System.DateTime.Now.ToString()));
			textParams.Add("smsType", this.SmsType);
            if (BusinessParams != null) {
                textParams.AddAll(this.BusinessParams);
            }

			return textParams;
		}

        public override void Validate()
        {
            RequestValidator.ValidateRequired("smsUserName", this.SmsUserName);
            RequestValidator.ValidateRequired("templateId", this.TemplateId);
            RequestValidator.ValidateRequired("smsType", this.SmsType);
        }

	}
}
