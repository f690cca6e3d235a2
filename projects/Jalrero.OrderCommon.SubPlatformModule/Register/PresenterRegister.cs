/*
 * Registers ExpressReconciliationPresenter with the container builder passed in, so that resolving
 * IExpressReconciliationPresenter yields it; it is the only registration made here.
 */
using Autofac.Builder;
using Jalrero.OrderCommon.SubPlatformModule.IPresenter;
using Jalrero.OrderCommon.SubPlatformModule.Presenter;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.SubPlatformModule.Register
{
    /// <summary>
    /// SubPlatformModule表示层注入对象
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ExpressReconciliationPresenter>().As<IExpressReconciliationPresenter>();
        }
    }
}
