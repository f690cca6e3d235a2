/*
 * Registers the presenter layer on the given builder, pairing each of the fifteen presenter
 * classes with its matching interface. Consumers then ask only for the interface and receive the
 * registered class. AddRegister keeps no state and only adds registrations, so it can run before
 * or after the other IRegisterBase classes, as long as all of them run on the same builder before
 * that builder is built.
 */
using Autofac;
using Autofac.Builder;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.Presenter;

using Renrafen.ToolBox.Common;
namespace jalrero.CreateVideo.Register
{
    /// <summary>
    /// 代理注册
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {/// <summary>
        /// 代理注册
        /// </summary>
        /// <param name="builder"></param>
        public void AddRegister(ContainerBuilder builder)
        {
            // Names such as DownLoadItemDetailPresemter and ExprotProgressPresenter must match the
            // declared types exactly, and the interface on each line is the one consumers request.
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<DownLoadItemDetailPresemter>().As<IDownLoadItemDetailPresemter>();
            builder.Register<ExportMobileDescPrensenter>().As<IExportMobileDescPrensenter>();
            builder.Register<OperateTipsPresenter>().As<IOperateTipsPresenter>();
            builder.Register<SelectCreateDescItemPresenter>().As<ISelectCreateDescItemPresenter>();
            builder.Register<SelectShopAndItemPresenter>().As<ISelectShopAndItemPresenter>();
            builder.Register<StartWirelessDescPresenter>().As<IStartWirelessDescPresenter>();
            // No interface appears twice in this method, so none of these registrations replaces
            // another.
            builder.Register<CreateVideoDetailsPresenter>().As<ICreateVideoDetailsPresenter>();
            builder.Register<EditPicAndAddAudioPresenter>().As<IEditPicAndAddAudioPresenter>();
            builder.Register<ExprotProgressPresenter>().As<IExprotProgressPresenter>();
            builder.Register<ExprotVideoPresenter>().As<IExprotVideoPresenter>();
            builder.Register<SetMultipleVideoPicPresenter>().As<ISetMultipleVideoPicPresenter>();
            builder.Register<SetVideoPicAndAudioPresenter>().As<ISetVideoPicAndAudioPresenter>();
            builder.Register<VideoDetailsPresenter>().As<IVideoDetailsPresenter>();
            builder.Register<VideoSettingPresenter>().As<IVideoSettingPresenter>();
        }
    }
}
