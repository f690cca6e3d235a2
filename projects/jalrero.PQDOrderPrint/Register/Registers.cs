// The tool's registers (no part of this tool holds them): its download Dao and service bound to their interfaces, as the other order tools'
// registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/PQDORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.PQDOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.PQDOrderPrint.Dao.DownloadOfPQDOrderDetailDao>().As<jalrero.PQDOrderPrint.IDao.IDownloadOfPQDDetailDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.PQDOrderPrint.Service.DownloadOfPQDOrderDetailService>().As<jalrero.PQDOrderPrint.IService.IDownloadBaseService>();
        }
    }
}
