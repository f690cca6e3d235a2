/*
 * Registers the three TransSort service classes with the Autofac container builder, each under the
 * interface callers resolve.
 */
using Autofac;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransSort.Register
{
    public class ServiceRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {
            // Each line maps one concrete service to its interface, so resolving the interface
            // yields that class.
            builder.Register<Service.TransSortService>().As<IService.ITransSortService>();
            builder.Register<Service.TransSortResultService>().As<IService.ITransSortResultService>();
            builder.Register<Service.SetSortService>().As<IService.ISetSortService>();
        }

        #endregion
    }
}
