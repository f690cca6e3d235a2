using ELVIVEL.Response;

namespace ELVIVEL.Common
{
    /// <summary>
    /// 响应解析接口
    /// </summary>
    public interface IMTTHHParser
    {
        /// <summary>
        /// 将响应数据解析为Xml格式的实体数据
        /// </summary>
        /// <typeparam name="T">与服务端返回结果相对应的实体数据类</typeparam>
        /// <param name="responseResult">响应数据</param>
        /// <returns>实体数据类</returns>
        T ParseToXml<T>(string responseResult) where T : GALLATORResponse;

        /// <summary>
        /// 将响应数据解析为Json格式的实体数据
        /// </summary>
        /// <typeparam name="T">与服务端返回结果相对应的实体数据类</typeparam>
        /// <param name="responseResult">响应数据</param>
        /// <returns>实体数据类</returns>
        T ParseToJson<T>(string responseResult) where T : GALLATORResponse;
    }
}
