// Renrafen.Tool.ComModule.Import.Register: registers the import's presenter and service (the part registers only its Dao), so that a tool's ObjectGetter.GetPresenter<IImportPackagePresenter>() finds them.
using Autofac.Builder;
using Renrafen.Tool.ComModule.Import.IPresenter;
using Renrafen.Tool.ComModule.Import.IService;
using Renrafen.Tool.ComModule.Import.Presenter;
using Renrafen.Tool.ComModule.Import.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Import.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ImportPackageService>().As<IImportPackageService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ImportPackagePresenter>().As<IImportPackagePresenter>();
        }
    }
}
