// The tool's registers (no part of this tool holds them): its Daos, services and start presenter bound to their interfaces, as the other order tools'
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
            builder.Register<jalrero.RRDOrderPrint.Dao.OrderListDao>().As<jalrero.RRDOrderPrint.IDao.IOrderListDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.RRDOrderPrint.Service.DownloadOfRRDOrderDetailService>().As<jalrero.RRDOrderPrint.IService.IDownloadBaseService>();
            builder.Register<jalrero.RRDOrderPrint.Service.OrderListService>().As<jalrero.RRDOrderPrint.IService.IOrderListService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.RRDOrderPrint.Presenter.ToolPresenter>().As<jalrero.RRDOrderPrint.IPresenter.IToolPresenter>();
        }
    }
}
