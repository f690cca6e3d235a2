/*
 * Returns the current invocation context, creating one through the implementation class only when
 * none exists yet.
 */
namespace Galrinia.Sdk.Context
{
    /// <summary>
    /// 容器工厂
    /// </summary>
    public class Factory
    {
        /// <summary>
        /// 获取调用上下文单例,如果无实例，则创建调用上下文对象
        /// </summary>
        /// <returns></returns>
        public static InvocationContext GetInstance()
        {
            InvocationContext instance = InvocationContextImpl.GetInstance();
            // A null result means no context exists, so NewInstance supplies it instead.
            if (instance == null)
            {
               instance = InvocationContextImpl.NewInstance();
            }
            return instance;
        }
    }
}
