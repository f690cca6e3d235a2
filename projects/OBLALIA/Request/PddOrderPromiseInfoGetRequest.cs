/*
 * Builds the signed parameters for a promise (reservation) information query. Timestamp and
 * signing are delegated to PDDUtil. The single dictionary is signed first, and "sign" is added to
 * it afterwards.
 */
using System.Collections.Generic;

namespace OBLALIA.Request
{
    /// <summary>
    /// 查询预约单信息【334】
    /// </summary>
    public class PddOrderPromiseInfoGetRequest : IPDDRequest<Response.PddOrderPromiseInfoGetResponse>
    {
        /// <summary>
        /// 预约id，可以查询发货时间信息（必填）
        /// </summary>
        public long promise_id { get; set; }
        #region IPDDRequest 成员

        /// <summary>
        /// API名字
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "pdd.order.promise.info.get";
        }

        /// <summary>
        /// 请求方式
        /// </summary>
        /// <returns></returns>
        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// 获得提交请求
        /// </summary>
        /// <param name="appkey">应用key</param>
        /// <param name="appsecret">应用密钥</param>
        /// <param name="token">访问令牌</param>
        /// <returns>The get parameters.</returns>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // The timestamp is taken once, so the signed value and the sent value are the same.
            var dateline = OBLALIA.Util.PDDUtil.ConvertDateTimeInt();
            var parameters = GetBusinessParams(dateline, token, appkey);
            var sign = OBLALIA.Util.PDDUtil.Sign(parameters, appsecret);
            // "sign" is added after hashing and is therefore not part of its own signature. The
            // returned dictionary is the same instance that PDDUtil.Sign received.
            parameters.Add("sign", sign);
            return parameters;
        }


        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // promise_id is a long, so this initializer compiles only because PDDDictionary
            // accepts that value type for its Add.
            IDictionary<string, string> dicParameters = new PDDDictionary{
                {"access_token", token},
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id", appkey},
                {"timestamp",timeStamp},
                {"promise_id",promise_id}
            };

            return dicParameters;
        }

        #endregion
    }
}
