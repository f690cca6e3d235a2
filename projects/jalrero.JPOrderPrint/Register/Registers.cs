// The tool's registers (no JP part holds them): each Dao and service of the tool that builds, bound to its interface, as the other
// order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/JPORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.JPOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.JPOrderPrint.Dao.DownloadOfJPOrderDetailDao>().As<jalrero.JPOrderPrint.IDao.IDownloadOfJPDetailDao>();
            builder.Register<jalrero.JPOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.JPOrderPrint.IDao.IInvoiceTmpDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.JPOrderPrint.Service.DownloadOfJPOrderDetailService>().As<jalrero.JPOrderPrint.IService.IDownloadBaseService>();
        }
    }
}
