// The tool's registers (no part of this tool holds them): each Dao, and each service of the tool that builds and whose Daos exist, bound to its interface,
// as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/WEIDIANORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.SelveFenOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.SelveFenOrderPrint.Dao.DownLoadOrderDetailDao>().As<jalrero.SelveFenOrderPrint.IDao.IDownLoadOrderDetailDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.OrdersPrintDao>().As<jalrero.SelveFenOrderPrint.IDao.IOrdersPrintDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // The other services that build take Daos (IBatchDeleteOrderDao, IChooseSalerDao, ...) that no part of this tool implements.
            builder.Register<jalrero.SelveFenOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.SelveFenOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.BuyerMessageService>().As<jalrero.SelveFenOrderPrint.IService.IBuyerMessageService>();
        }
    }
}
