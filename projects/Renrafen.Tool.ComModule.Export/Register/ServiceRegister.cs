// Renrafen.Tool.ComModule.Export.Register.ServiceRegister: registers the export service and its Dao (the part has no register), so that a tool's ObjectGetter.GetService<IExportPackageService>() finds it.
using Autofac.Builder;
using Renrafen.Tool.ComModule.Export.Dao;
using Renrafen.Tool.ComModule.Export.IDao;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Export.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ExportPackageDao>().As<IExportPackageDao>();
            builder.Register<ExportPackageService>().As<IExportPackageService>();
        }
    }
}
