/*
 * Registers DownloadPresenter with the Autofac ContainerBuilder as the implementation resolved for
 * IDownloadPresenter.
 */
using Autofac.Builder;
using Renrafen.Tool.ComModule.Download.IPresenter;
using Renrafen.Tool.ComModule.Download.Presenter;
using Renrafen.Tool.ComModule.Download.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Download.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DownloadPresenter>().As<IDownloadPresenter>();
        }
    }
}
