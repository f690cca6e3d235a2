// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BeltaRel.Request;
using BeltaRel.response.addisvlog;

namespace BeltaRel.request.addisvlog
{
    /// <summary>
    /// 上传用户登录日志
    /// </summary>
    public class IsvUploadLoginLogRequest : JdRequestBase<IsvUploadLoginLogResponse>
    {
        public int Result { get; set; }

        public string UserIp { get; set; }

        public string AppName { get; set; }

        public string JosAppKey { get; set; }

        public string JdId { get; set; }

        public string DeviceId { get; set; }

        public string UserId { get; set; }

        public string Message { get; set; }

        public string TimeStamp { get; set; }

        public override string ApiName
        {
            get { return "jingdong.isv.uploadLoginLog"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("result", this.Result);
            paramters.Add("user_ip", this.UserIp);
            paramters.Add("app_name", this.AppName);
            paramters.Add("jos_app_key", this.JosAppKey);
            paramters.Add("jd_id", this.JdId);
            paramters.Add("device_id", this.DeviceId);
            paramters.Add("user_id", this.UserId);
            paramters.Add("message", this.Message);
            paramters.Add("time_stamp", this.TimeStamp);
        }
    }

    /// <summary>
    /// 上传订单访问日志
    /// </summary>
    public class IsvUploadOrderInfoLogRequest : JdRequestBase<IsvUploadOrderInfoLogResponse>
    {
        public string UserIp { get; set; }

        public string AppName { get; set; }

        public string JosAppKey { get; set; }

        public string JdId { get; set; }

        public string DeviceId { get; set; }

        public string UserId { get; set; }

        public string OrderIds { get; set; }

        public string Operation { get; set; }

        public string Url { get; set; }

        public string TimeStamp { get; set; }

        public override string ApiName
        {
            get { return "jingdong.isv.uploadOrderInfoLog"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("user_ip", this.UserIp);
            paramters.Add("app_name", this.AppName);
            paramters.Add("jos_app_key", this.JosAppKey);
            paramters.Add("jd_id", this.JdId);
            paramters.Add("device_id", this.DeviceId);
            paramters.Add("user_id", this.UserId);
            paramters.Add("order_ids", this.OrderIds);
            paramters.Add("operation", this.Operation);
            paramters.Add("url", this.Url);
            paramters.Add("time_stamp", this.TimeStamp);
        }
    }
}

namespace BeltaRel.response.addisvlog
{
    /// <summary>
    /// IsvUploadLoginLogResponse 接口的响应
    /// </summary>
    public class IsvUploadLoginLogResponse : JdResponse
    {
        [JsonProperty("success")]
        public int Success { get; set; }
    }

    /// <summary>
    /// IsvUploadOrderInfoLogResponse 接口的响应
    /// </summary>
    public class IsvUploadOrderInfoLogResponse : JdResponse
    {
        [JsonProperty("success")]
        public int Success { get; set; }
    }
}
