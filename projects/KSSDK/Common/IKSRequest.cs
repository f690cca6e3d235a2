/*
 * Every request type implements this: API path, method name, HTTP verb, and its parameters as
 * strings or as typed objects, tied to one KSResponse type.
 */
using System;
using System.Collections.Generic;

namespace KSSDK.Common
{
    /// <summary>
    /// 快手SDK请求接口
    /// </summary>
    public interface IKSRequest<T> where T : KSResponse
    {

        String GetApiName();

        String GetMethod();

        String GetOrPost();

        IDictionary<String, String> GetParameters();

        IDictionary<String, Object> GetParametersForObj();

    }
}
