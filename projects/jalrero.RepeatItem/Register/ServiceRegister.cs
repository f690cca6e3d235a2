/*
 * Registers six service classes with an Autofac container builder, each under its interface in the
 * IService namespace, matching the six Dao bindings one for one.
 */
namespace jalrero.RepeatItem.Register
{
    using Renrafen.ToolBox.Common;
    using Autofac;
    using Autofac.Builder;

    public class ServiceRegister : IRegisterBase
    {
        /// <summary>
        /// As makes the interface the exposed service, so consumers request IChooseShopService and
        /// the rest rather than the concrete classes. If a second class is registered under the
        /// same interface, Autofac resolves the later one by default.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.RepeatItem.Service.ChooseShopService>().As<jalrero.RepeatItem.IService.IChooseShopService>();
            builder.Register<jalrero.RepeatItem.Service.RefreshItemListService>().As<jalrero.RepeatItem.IService.IRefreshItemListService>();
            builder.Register<jalrero.RepeatItem.Service.RepeatProductCheckService>().As<jalrero.RepeatItem.IService.IRepeatProductCheckService>();
            builder.Register<jalrero.RepeatItem.Service.CheckResultService>().As<jalrero.RepeatItem.IService.ICheckResultService>();
            builder.Register<jalrero.RepeatItem.Service.DeleteRepeatProductService>().As<jalrero.RepeatItem.IService.IDeleteRepeatProductService>();
            builder.Register<jalrero.RepeatItem.Service.EditProductService>().As<jalrero.RepeatItem.IService.IEditProductService>();
        }
    }
}
