using System;
using System.Collections.Generic;
using RALVENIX.Api.Response;

namespace RALVENIX.Api.Request
{
    /// <summary>
    /// 请求接口：API 名称（作为 type 参数发送）与业务参数。
    /// </summary>
    public interface IMTRequest<T> where T : MTResponse
    {
        String GetApiName();

        IDictionary<String, String> GetParameters();
    }
}
