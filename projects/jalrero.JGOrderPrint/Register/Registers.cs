// The tool's registers (no part of this tool holds them): its Daos, its download service (part 134) and its start's ToolPresenter, each bound
// to its interface as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/JGORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.JGOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.JGOrderPrint.Dao.DownLoadOrderDetailDao>().As<jalrero.JGOrderPrint.IDao.IDownLoadOrderDetailDao>();
            builder.Register<jalrero.JGOrderPrint.Dao.OrdersPrintDao>().As<jalrero.JGOrderPrint.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.JGOrderPrint.Dao.OrderListDao>().As<jalrero.JGOrderPrint.IDao.IOrderListDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.JGOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.JGOrderPrint.IService.IDownloadOfOrderDetailService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.JGOrderPrint.Presenter.ToolPresenter>().As<jalrero.JGOrderPrint.IPresenter.IToolPresenter>();
        }
    }
}
