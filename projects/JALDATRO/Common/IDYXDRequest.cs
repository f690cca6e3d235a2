using System.Collections.Generic;

namespace JALDATRO.Common
{
    /// <summary>
    /// Describes one API call: its name, its HTTP method (GET or POST) and its text parameters. T
    /// is the response type the call yields.
    /// </summary>
    public interface IDYXDRequest<T> where T : MELLEDORResponse
    {
        /// <summary>
        /// 取得API名称
        /// </summary>
        /// <returns></returns>
        string GetApiName();

        /// <summary>
        /// 取得HTTP方法（GET,POST）
        /// </summary>
        /// <returns></returns>
        string GetMethod();

        /// <summary>
        /// 取得文本参数
        /// </summary>
        /// <returns></returns>
        IDictionary<string, string> GetParameters();
    }
}
