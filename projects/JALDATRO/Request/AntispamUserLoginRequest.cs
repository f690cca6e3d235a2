/*
 * Builds the parameters for a user-login risk check. The caller fills a nested Params object and
 * an optional event_time, and GetParameters turns them into the name/value dictionary sent with
 * the "/antispam/userLogin" path and the "antispam.userLogin" method name.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    // <summary>
    /// 该请求API参数基于1.0.3版本
    /// </summary>
	public class AntispamUserLoginRequest : IDYXDRequest<AntispamUserLoginResponse>
	{
        public Params _para { get; set; }
        
        public long event_time { get; set; }
        public IDictionary<string, string> GetParameters()
		{
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // Json.NET serializes _para, then serializes that JSON text again, so the value is a
            // quoted string: account_id "a" gives "{\"account_id\":\"a\",...}". Unset strings
            // appear as null, and a null _para gives "\"null\"".
            parameters.Add("params", Newtonsoft.Json.JsonConvert.SerializeObject(Newtonsoft.Json.JsonConvert.SerializeObject(_para)));
            // event_time is sent only when positive, so 0 (the default) and negative values leave
            // the key out.
            if (this.event_time > 0)
            {
                parameters.Add("event_time", this.event_time);
            }
			return parameters;
		}

        public string GetApiName()
        {
            return "/antispam/userLogin";
        }
        public string GetMethod()
        {
            return "antispam.userLogin";
        }


        /// <summary>
        /// Payload fields are written under their own names; login_success is always written, and
        /// is false when unset.
        /// </summary>
        public class Params
        {
            public string account_id { get; set; }
                            public string account_type { get; set; }
                            public string app_key { get; set; }
                            public string device_id { get; set; }
                            public string device_type { get; set; }
                            public string ip { get; set; }
                            public string login_message { get; set; }
                            public bool login_success { get; set; }
                            public string mac { get; set; }
                            public string mobile { get; set; }
                            public string mobile_sha256 { get; set; }
                            public string openid { get; set; }
                            public string operate_time { get; set; }
                            public string referer { get; set; }
                            public List<long> shop_ids { get; set; }
                            public string user_agent { get; set; }
            
            
        }
        
	}
	
}
