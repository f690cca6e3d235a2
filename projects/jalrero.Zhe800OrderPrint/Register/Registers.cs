// The tool's registers (no part of this tool holds them): each Dao and service of the tool that builds, bound to its interface,
// as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/ZHE800ORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.Zhe800OrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.Zhe800OrderPrint.Dao.DownloadOfZhe800OrderDetailDao>().As<jalrero.Zhe800OrderPrint.IDao.IDownloadOfZhe800DetailDao>();
            builder.Register<jalrero.Zhe800OrderPrint.Dao.ChooseSalerDao>().As<jalrero.Zhe800OrderPrint.IDao.IChooseSalerDao>();
            builder.Register<jalrero.Zhe800OrderPrint.Dao.BatchTradeRateDao>().As<jalrero.Zhe800OrderPrint.IDao.IBatchTradeRateDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.Zhe800OrderPrint.Service.DownloadOfZhe800OrderDetailService>().As<jalrero.Zhe800OrderPrint.IService.IDownloadBaseService>();
        }
    }
}
