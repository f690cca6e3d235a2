/*
 * Registers this module's presenter classes with the Autofac ContainerBuilder, each under its own
 * interface, so that resolving an interface from the built container yields the matching class.
 * Registration order has no effect on the mapping, and each interface is listed once.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ShowItemList.Presenter;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;

namespace Renrafen.Tool.ComModule.ShowItemList.Register
{
    public class PrenterRegister:IRegisterBase
    {
        /// <summary>
        /// 各个模块应实现此方法，完成各模块的IOC注册
        /// </summary>
        /// <param name="builder"></param>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<NameRestorePresent>().As<INameRestorePresent>();
            builder.Register<ShowItemListPresenter>().As<IShowItemListPresenter>();
            builder.Register<HandlePicturePresenter>().As<IHandlePicturePresenter>();
            builder.Register<DescPictureHandlePresenter>().As<IDescPictureHandlePresenter>();
            builder.Register<MainPictureWaterMarkPresenter>().As<IMainPictureWaterMarkPresenter>();
            builder.Register<CreateMobileDescPresenter>().As<ICreateMobileDescPresenter>();
            builder.Register<ProgressBarWithCancelPresenter>().As<IProgressBarWithCancelPresenter>();
            builder.Register<ShowMobileDescPresenter>().As<IShowMobileDescPresenter>();
            builder.Register<ReplacePicPresenter>().As<IReplacePicPresenter>();
            builder.Register<BatchRemovePresenter>().As<IBatchRemovePresenter>();
            // Resolving this presenter also needs IShowTmallProductListService for its
            // constructor, which ServiceRegister maps to ShowTmallProductListService.
            builder.Register<ShowTmallProductListPresenter>().As<IShowTmallProductListPresenter>();
            builder.Register<UploadTmallProductResultListPresenter>().As<IUploadTmallProductResultListPresenter>();
        }
    }
}
