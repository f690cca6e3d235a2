/*
 * Registers the print-info data access classes with the Autofac container builder, each concrete
 * DAO under the interface that callers resolve.
 */
using Autofac.Builder;
using Jalrero.OrderCommon.PrintInfo.Dao;
using Jalrero.OrderCommon.PrintInfo.IDao;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.PrintInfo.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<PrintInfoDao>().As<IPrintInfoDao>();
            builder.Register<ExportLogDao>().As<IExportLogDao>();
        }
    }
}
