/*
 * Describes one batch security-log call sent by POST. GetParameters copies the two string fields
 * into a string map and GetParametersForObj copies them into an object map, while the other three
 * methods return a fixed path, method name and verb.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenSecurityLogBatchRequest : IKSRequest<OpenSecurityLogBatchResponse>
    {
        /// <summary>
        /// SQL类型。SELECT;INSERT;DELETE;UPDATE
        /// </summary>
        public string method;
        /// <summary>
        /// JSON格式的SQL列表
        /// </summary>
        public string data;

        public string GetApiName()
        {
            return "/open/security/log/batch";
        }

        public string GetMethod()
        {
            return "open.security.log.batch";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            var parameters = new KSDictionary();
            // Both maps carry the same two keys, and neither value is parsed or checked here.
            parameters.Add("method", this.method);
            parameters.Add("data", this.data);
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            var parameters = new Dictionary<string, object>();
            // Nothing is parsed, so this map cannot fail on malformed text, and a null field is
            // stored as a null value.
            parameters.Add("method", this.method);
            parameters.Add("data", this.data);
            return parameters;
        }
    }
}
