using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.TestTool
{
    /// <summary>
    /// 测试工具的Service接口
    /// </summary>
    public interface IToolService : IServiceBase
    {
    }

    /// <summary>
    /// 测试工具的Presenter接口
    /// </summary>
    public interface IToolPresenter : IPresenterBase
    {
        /// <summary>
        /// 构造时注入的Service
        /// </summary>
        IToolService Service { get; }
    }

    /// <summary>
    /// 测试工具的Service
    /// </summary>
    public class ToolService : IToolService
    {
    }

    /// <summary>
    /// 测试工具的Presenter：Service由容器构造注入
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        public ToolPresenter(IToolService service)
        {
            this.Service = service;
        }

        public IToolService Service { get; private set; }
    }

    /// <summary>
    /// Service注册
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolService>().As<IToolService>();
        }
    }

    /// <summary>
    /// Presenter注册：按工具编码命名
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolPresenter>().As<IToolPresenter>().As<IPresenterBase>().Named("TESTTOOL");
        }
    }
}
