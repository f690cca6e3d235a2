// The tool's registers (no part of this tool holds them): each Dao, service and presenter of the tool that builds, bound to its interface,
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
            builder.Register<jalrero.Zhe800OrderPrint.Dao.ToolDao>().As<jalrero.Zhe800OrderPrint.IDao.IToolDao>();
            builder.Register<jalrero.Zhe800OrderPrint.Dao.OrdersPrintDao>().As<jalrero.Zhe800OrderPrint.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.Zhe800OrderPrint.Dao.OrderListDao>().As<jalrero.Zhe800OrderPrint.IDao.IOrderListDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.Zhe800OrderPrint.Service.DownloadOfZhe800OrderDetailService>().As<jalrero.Zhe800OrderPrint.IService.IDownloadBaseService>();
            builder.Register<jalrero.Zhe800OrderPrint.Service.ToolService>().As<jalrero.Zhe800OrderPrint.IService.IToolService>();
            builder.Register<jalrero.Zhe800OrderPrint.Service.OrdersPrintLogisticsSingleService>().As<jalrero.Zhe800OrderPrint.IService.IOrdersPrintLogisticsSingleService>();
            builder.Register<jalrero.Zhe800OrderPrint.Service.PrintLogisticsBaseService>().As<jalrero.Zhe800OrderPrint.IService.IPrintLogisticsBaseService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.Zhe800OrderPrint.Presenter.ToolPresenter>().As<jalrero.Zhe800OrderPrint.IPresenter.IToolPresenter>();
        }
    }
}
