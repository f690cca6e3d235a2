/*
 * Registers this module's service classes with the Autofac ContainerBuilder, each under its own
 * interface, so presenters that take these interfaces in their constructors can be built from the
 * container. Each interface is listed once here.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ShowItemList.Service;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using Autofac.Registrars;

namespace Renrafen.Tool.ComModule.ShowItemList.Register
{
    public class ServiceRegister:IRegisterBase
    {
        /// <summary>
        /// 各个模块应实现此方法，完成各模块的IOC注册
        /// </summary>
        /// <param name="builder"></param>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<NameRestoreService>().As<INameRestoreService>();
            builder.Register<ShowItemListService>().As<IShowItemListService>();
            builder.Register<HandlePictureService>().As<IHandlePictureService>();
            builder.Register<PictureWaterMarkService>().As<IPictureWaterMarkService>();
            builder.Register<ProgressBarWithCancelService>().As<IProgressBarWithCancelService>();
            builder.Register<ShowMobileDescService>().As<IShowMobileDescService>();
            builder.Register<BatchRemoveService>().As<IBatchRemoveService>();
            // Supplies the IShowTmallProductListService that the ShowTmallProductListPresenter
            // constructor takes.
            builder.Register<ShowTmallProductListService>().As<IShowTmallProductListService>();
        }
    }
}
