using System;
using RALVENIX.Api.Response;

namespace RALVENIX.Api.Parser
{
    /// <summary>
    /// 响应解释器接口：XML 与 JSON 两种正文。
    /// </summary>
    public interface IMTParser
    {
        T ParseToXml<T>(String responseResult) where T : MTResponse;

        T ParseToJson<T>(String responseResult) where T : MTResponse;
    }
}
