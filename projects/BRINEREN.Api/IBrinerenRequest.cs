using System;
using System.Collections.Generic;
using BRINEREN.Api.Response;

namespace BRINEREN.Api.Request
{
    /// <summary>
    /// 请求接口：API 路径、GET/POST 与业务参数。
    /// </summary>
    public interface IBrinerenRequest<T> where T : BrinerenResponse
    {
        String GetApiName();

        String GetMethod();

        IDictionary<String, String> GetParameters();
    }

    /// <summary>
    /// 发货时的一个子包裹（物流公司编码与运单号），按 JSON 字段名序列化。
    /// </summary>
    public class Package
    {
        public string deliveryComCode { get; set; }

        public string deliveryNo { get; set; }
    }
}

namespace BRINEREN.Api.Parser
{
    /// <summary>
    /// 响应解释器接口：XML 与 JSON 两种正文。
    /// </summary>
    public interface IBrinerenParser
    {
        T ParseToXml<T>(String responseResult) where T : BrinerenResponse;

        T ParseToJson<T>(String responseResult) where T : BrinerenResponse;
    }
}
