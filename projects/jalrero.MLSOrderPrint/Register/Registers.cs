// The tool's registers (no part of this tool holds them): its download Dao and service, bound to their interfaces, as the other order tools'
// registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/MLSORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.MLSOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.MLSOrderPrint.Dao.DownloadOfMLSOrderDetailDao>().As<jalrero.MLSOrderPrint.IDao.IDownloadOfMLSDetailDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.MLSOrderPrint.Service.DownloadOfMLSOrderDetailService>().As<jalrero.MLSOrderPrint.IService.IDownloadBaseService>();
        }
    }
}
