using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ELMSDK.Common
{
    /// <summary>
    /// 请求接口：命令名（cmd）、GET/POST 与业务参数（序列化为 body 的 JSON）。
    /// </summary>
    public interface IELMRequest<T> where T : ELMResponse
    {
        string GetApiName();

        string GetOrPost();

        IDictionary<string, object> GetParameters();
    }

    /// <summary>
    /// 响应解释器接口。
    /// </summary>
    public interface IELMParser
    {
        T ParseToJson<T>(string responseResult) where T : ELMResponse;
    }

    /// <summary>
    /// JSON 响应解释器。
    /// </summary>
    public class ELMParser : IELMParser
    {
        public T ParseToJson<T>(string responseResult) where T : ELMResponse
        {
            return JsonConvert.DeserializeObject<T>(responseResult);
        }
    }
}
