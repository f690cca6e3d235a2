// The tool's registers (no part of this tool holds them): each Dao of the tool, its download service and its start's ToolPresenter, bound to
// their interfaces as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/CCTORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.BELTETRAOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.BELTETRAOrderPrint.Dao.DownloadOfBELTETRAOrderDetailDao>().As<jalrero.BELTETRAOrderPrint.IDao.IDownloadOfBELTETRADetailDao>();
            builder.Register<jalrero.BELTETRAOrderPrint.Dao.BatchEditSalerInfoDao>().As<jalrero.BELTETRAOrderPrint.IDao.IBatchEditSalerInfoDao>();
            builder.Register<jalrero.BELTETRAOrderPrint.Dao.BatchTradeRateDao>().As<jalrero.BELTETRAOrderPrint.IDao.IBatchTradeRateDao>();
            builder.Register<jalrero.BELTETRAOrderPrint.Dao.UserConfigDao>().As<jalrero.BELTETRAOrderPrint.IDao.IUserConfigDao>();
            builder.Register<jalrero.BELTETRAOrderPrint.Dao.OrderListDao>().As<jalrero.BELTETRAOrderPrint.IDao.IOrderListDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.BELTETRAOrderPrint.Service.DownloadOfBELTETRAOrderDetailService>().As<jalrero.BELTETRAOrderPrint.IService.IDownloadBaseService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.BELTETRAOrderPrint.Presenter.ToolPresenter>().As<jalrero.BELTETRAOrderPrint.IPresenter.IToolPresenter>();
        }
    }
}
