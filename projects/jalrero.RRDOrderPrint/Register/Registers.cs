// The tool's registers (no part of this tool holds them): its Dao and service bound to their interfaces, as the other order tools'
// registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/RRDORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.RRDOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.RRDOrderPrint.Dao.DownloadOfRRDOrderDetailDao>().As<jalrero.RRDOrderPrint.IDao.IDownloadOfRRDDetailDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.RRDOrderPrint.Service.DownloadOfRRDOrderDetailService>().As<jalrero.RRDOrderPrint.IService.IDownloadBaseService>();
        }
    }
}
