/*
 * Contract for request classes: each names its API method, reports its HTTP verb and builds the
 * signed parameter dictionary from app key, secret and token, typed to its response class.
 */
using System.Collections.Generic;
using OBLALIA.Response;

namespace OBLALIA.Request
{
    public interface IPDDRequest<T>
        where T : PDDResponse
    {

        /// <summary>
        /// 获取请求地址的API方法名。
        /// </summary>
        /// <returns></returns>
        string GetApiName();

        string GetMethod();


        /// <summary>
        /// 获取Post参数。
        /// </summary>
        /// <returns></returns>
        IDictionary<string, string> GetParameters(string appkey, string appsecret, string token);


    }
}
