// The tool's registers (no FCC part holds them): each Dao and service of the tool that builds, bound to its interface,
// as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/FCCORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.SoldaFen.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.SoldaFen.Dao.OrdersPrintDao>().As<jalrero.SoldaFen.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.SoldaFen.Dao.DownLoadOrderDetailDao>().As<jalrero.SoldaFen.IDao.IDownLoadOrderDetailDao>();
            builder.Register<jalrero.SoldaFen.Dao.ManageShortTitleDao>().As<jalrero.SoldaFen.IDao.IManageShortTitleDao>();
            builder.Register<jalrero.SoldaFen.Dao.InvoiceTmpDao>().As<jalrero.SoldaFen.IDao.IInvoiceTmpDao>();
            builder.Register<jalrero.SoldaFen.Dao.BatchTradeRateDao>().As<jalrero.SoldaFen.IDao.IBatchTradeRateDao>();
            builder.Register<jalrero.SoldaFen.Dao.ChooseSalerDao>().As<jalrero.SoldaFen.IDao.IChooseSalerDao>();
            builder.Register<jalrero.SoldaFen.Dao.BatchDeleteOrderListDao>().As<jalrero.SoldaFen.IDao.IBatchDeleteOrderListDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.SoldaFen.Service.DownloadOfOrderDetailService>().As<jalrero.SoldaFen.IService.IDownloadOfOrderDetailService>();
        }
    }
}
