using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;
using ELVIVEL.Response;

namespace ELVIVEL.Common
{
    /// <summary>
    /// IMTTHHRequest接口
    /// </summary>
    public interface IMTTHHRequest<T> where T : GALLATORResponse
    {
        /// <summary>
        /// 获取Api名称
        /// </summary>
        string GetApiName();

        /// <summary>
        /// String Post Get
        /// </summary>
        string GetOrPost();

        /// <summary>
        /// 获取所有Key-Value形式的参数，包括文本参数和文件参数
        /// </summary>
        /// <returns>Key-Value形式的参数</returns>
        IDictionary<string, object> GetParameters();
    }
}
