// The tool's registers (no BB part holds them): its download Dao and service, bound to their interfaces, as the other
// order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/BBORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.BBOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.BBOrderPrint.Dao.DownloadOfBBDetailDao>().As<jalrero.BBOrderPrint.IDao.IDownloadOfBBDetailDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.BBOrderPrint.Service.DownloadOfBBOrderDetailService>().As<jalrero.BBOrderPrint.IService.IDownloadBaseService>();
        }
    }
}
