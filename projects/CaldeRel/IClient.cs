namespace CaldeRel
{
    /// <summary>
    /// Runs a request and returns its typed response. The overloads differ only in the session and
    /// timestamp they take.
    /// </summary>
    public interface IClient
    {
        /// <summary>
        /// 支持自动填充应用级参数的API执行方法
        /// </summary>
        /// <typeparam name="T">待返回对象类型</typeparam>
        /// <param name="request">请求协议对象</param>
        /// <returns>API返回实体类</returns>
        T Execute<T>(IRequest<T> request) where T : MResponse;

        /// <summary>
        /// 不支持自动填充应用级参数的API执行方法,与execute<T>无区别
        /// </summary>
        /// <typeparam name="T">待返回对象类型</typeparam>
        /// <param name="request">请求协议对象</param>
        /// <param name="session">会话码(做为保留参数供将来使用)</param>
        /// <returns>API返回实体类</returns>
        T Execute<T>(IRequest<T> request, string session) where T : MResponse;

        /// <summary>
        /// 不支持自动填充应用级参数的API执行方法
        /// </summary>
        /// <typeparam name="T">待返回对象类型</typeparam>
        /// <param name="request">请求协议对象</param>
        /// <param name="session">会话码(做为保留参数供将来使用)</param>
        /// <param name="timestamp">时间戳</param>
        /// <returns>API返回实体类</returns>
        T Execute<T>(IRequest<T> request, string session, System.DateTime timestamp) where T : MResponse;
    }
}
