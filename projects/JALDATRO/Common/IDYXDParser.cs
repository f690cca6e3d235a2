namespace JALDATRO.Common
{
    /// <summary>
    /// Turns raw response text into a typed response. T must derive from MELLEDORResponse, so the
    /// error fields are always on the result type.
    /// </summary>
    public interface IDYXDParser
    {
        /// <summary>
        /// 解析XML 响应对象。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="responseResult"></param>
        /// <returns></returns>
        T ParseToXml<T>(string responseResult) where T : MELLEDORResponse;

        /// <summary>
        /// 解析JSON响应对象。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="responseResult"></param>
        /// <returns></returns>
        T ParseToJson<T>(string responseResult) where T : MELLEDORResponse;
    }
}
