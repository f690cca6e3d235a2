/*
 * Registers the print-info services with the Autofac container builder, so that resolving each
 * service interface yields its concrete service class.
 */
using Autofac.Builder;
using Jalrero.OrderCommon.PrintInfo.IService;
using Jalrero.OrderCommon.PrintInfo.Service;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.PrintInfo.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<PrintInfoService>().As<IPrintInfoService>();
            builder.Register<ExportLogService>().As<IExportLogService>();
        }
    }
}
