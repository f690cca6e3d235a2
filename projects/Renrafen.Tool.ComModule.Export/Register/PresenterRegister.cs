// Renrafen.Tool.ComModule.Export.Register.PresenterRegister: registers the export presenter (written in this project), so that a tool's ObjectGetter.GetPresenter<IExportPackagePresenter>() finds it.
using Autofac.Builder;
using Renrafen.Tool.ComModule.Export.IPresenter;
using Renrafen.Tool.ComModule.Export.Presenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Export.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ExportPackagePresenter>().As<IExportPackagePresenter>();
        }
    }
}
