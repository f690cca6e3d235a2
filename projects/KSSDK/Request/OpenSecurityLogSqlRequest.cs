/*
 * Builds a SQL security-log call sent by POST that carries the statement kind, the statement text
 * and a long time value. GetParameters and GetParametersForObj copy the same three fields under
 * the same keys, with no parsing.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenSecurityLogSqlRequest : IKSRequest<OpenSecurityLogSqlResponse>
    {
        /// <summary>
        /// 类型。SELECT;DELETE;UPDATE;INSERT
        /// </summary>
        public string type;
        /// <summary>
        /// 待执行的SQL语句
        /// </summary>
        public string sql;
        /// <summary>
        /// Unix时间戳，单位：毫秒
        /// </summary>
        public long time;

        public string GetApiName()
        {
            return "/open/security/log/sql";
        }

        public string GetMethod()
        {
            return "open.security.log.sql";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            var parameters = new KSDictionary();
            parameters.Add("type", this.type);
            parameters.Add("sql", this.sql);
            // time is handed to KSDictionary's Add as a long, and that class makes the text form.
            parameters.Add("time", this.time);
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            var parameters = new Dictionary<string, object>();
            parameters.Add("type", this.type);
            parameters.Add("sql", this.sql);
            // Here time keeps its long type in the object map.
            parameters.Add("time", this.time);
            return parameters;
        }
    }
}
