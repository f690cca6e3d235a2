// The tool's registers (no part of this tool holds them): its Daos, services and start presenter, bound to their interfaces, as the other order tools'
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
            builder.Register<jalrero.MLSOrderPrint.Dao.OrderListDao>().As<jalrero.MLSOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.MLSOrderPrint.Dao.PrintSetDao>().As<jalrero.MLSOrderPrint.IDao.IPrintSetDao>();
            builder.Register<jalrero.MLSOrderPrint.Dao.ShipTemplateDao>().As<jalrero.MLSOrderPrint.IDao.IShipTemplateDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.MLSOrderPrint.Service.DownloadOfMLSOrderDetailService>().As<jalrero.MLSOrderPrint.IService.IDownloadBaseService>();
            builder.Register<jalrero.MLSOrderPrint.Service.OrderListService>().As<jalrero.MLSOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.MLSOrderPrint.Service.PrintSetService>().As<jalrero.MLSOrderPrint.IService.IPrintSetService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.MLSOrderPrint.Presenter.ToolPresenter>().As<jalrero.MLSOrderPrint.IPresenter.IToolPresenter>();
        }
    }
}
