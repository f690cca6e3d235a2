/*
 * Tells an Autofac container builder which concrete presenter class to build for each presenter
 * interface, so resolving the interface yields that class. Only the mappings are added here; no
 * lifetime is chosen, so the container's default applies.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.Presenter;

namespace Renrafen.Tool.ComModule.Upload.Register
{
    public class PresenterRegister:IRegisterBase
    {

        #region IRegisterBase 成员

        /// <summary>
        /// 工具中应用程序的实例化注册器
        /// </summary>
        /// <param name="builder"></param>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ExportPresenter>().As<IExportPresenter>();
            builder.Register<ProgressBarPresenter>().As<IProgressBarPresenter>();
            builder.Register<UploadPresenter>().As<IUploadPresenter>();
            builder.Register<UploadResultPresenter>().As<IUploadResultPresenter>();
            builder.Register<DeleteProgressBarPresent>().As<IDeleteProgressBarPresent>();
        }

        #endregion

    }
}
