using Autofac.Builder;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 注册接口：各模块实现此方法，完成各模块的IOC注册
    /// Each module implements it to add its components to the container builder; the classes
    /// implementing it are found and run by ContainerBuilderFactory.
    /// </summary>
    public interface IRegisterBase
    {
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="builder">组件注册器</param>
        void AddRegister(ContainerBuilder builder);
    }

    /// <summary>
    /// Presenter层标记接口
    /// </summary>
    public interface IPresenterBase
    {
    }

    /// <summary>
    /// View层标记接口
    /// </summary>
    public interface IViewBase
    {
    }

    /// <summary>
    /// Service层标记接口
    /// </summary>
    public interface IServiceBase
    {
    }

    /// <summary>
    /// Dao层标记接口
    /// </summary>
    public interface IDaoBase
    {
    }

    /// <summary>
    /// 公共模块的Presenter：由使用它的工具传入工具编码
    /// Presenter of a shared module; the tool that uses it hands in its tool code.
    /// </summary>
    public interface ICommonPresenterBase
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        string ToolCode { get; set; }
    }

    /// <summary>
    /// 公共模块的Service：由使用它的工具传入工具编码
    /// </summary>
    public interface ICommonServiceBase
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        string ToolCode { get; set; }
    }

    /// <summary>
    /// 公共模块的Dao：工具编码决定连接哪个工具的数据库
    /// </summary>
    public interface ICommonDaoBase
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        string ToolCode { get; set; }
    }
}
