// The tool's registers (no part of this tool holds them): each Dao, service and presenter of the tool that builds and has an interface, bound to it,
// as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/MDORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.MDOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.MDOrderPrint.Dao.DownloadOfWMOrderDetailDao>().As<jalrero.MDOrderPrint.IDao.IDownloadOfWMDetailDao>();
            builder.Register<jalrero.MDOrderPrint.Dao.ChoosePrinterAndTmpDao>().As<jalrero.MDOrderPrint.IDao.IChoosePrinterAndTmpDao>();
            builder.Register<jalrero.MDOrderPrint.Dao.BatchEditSellerNoteDao>().As<jalrero.MDOrderPrint.IDao.IBatchEditSellerNoteDao>();
            builder.Register<jalrero.MDOrderPrint.Dao.ChooseSalerDao>().As<jalrero.MDOrderPrint.IDao.IChooseSalerDao>();
            builder.Register<jalrero.MDOrderPrint.Dao.OrderListDao>().As<jalrero.MDOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.MDOrderPrint.Dao.DownloadDeleveryByShopDao>().As<jalrero.MDOrderPrint.IDao.IDownloadDeleveryByShopDao>();
            builder.Register<jalrero.MDOrderPrint.Dao.ExportOrderDao>().As<jalrero.MDOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.MDOrderPrint.Dao.UserConfigDao>().As<jalrero.MDOrderPrint.IDao.IUserConfigDao>();
            builder.Register<jalrero.MDOrderPrint.Dao.ToolDao>().As<jalrero.MDOrderPrint.IDao.IToolDao>();
            builder.Register<jalrero.MDOrderPrint.Dao.OrdersPrintDao>().As<jalrero.MDOrderPrint.IDao.IOrdersPrintDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.MDOrderPrint.Service.DownloadOfWMOrderDetailService>().As<jalrero.MDOrderPrint.IService.IDownloadBaseService>();
            builder.Register<jalrero.MDOrderPrint.Service.BatchEditSellerNoteService>().As<jalrero.MDOrderPrint.IService.IBatchEditSellerNoteService>();
            builder.Register<jalrero.MDOrderPrint.Service.ChooseSalerService>().As<jalrero.MDOrderPrint.IService.IChooseSalerService>();
            builder.Register<jalrero.MDOrderPrint.Service.OrderListService>().As<jalrero.MDOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.MDOrderPrint.Service.DownloadDeleveryByShopService>().As<jalrero.MDOrderPrint.IService.IDownloadDeleveryByShopService>();
            builder.Register<jalrero.MDOrderPrint.Service.ExportOrderService>().As<jalrero.MDOrderPrint.IService.IExportOrderService>();
            builder.Register<jalrero.MDOrderPrint.Service.UserConfigService>().As<jalrero.MDOrderPrint.IService.IUserConfigService>();
            builder.Register<jalrero.MDOrderPrint.Service.ToolService>().As<jalrero.MDOrderPrint.IService.IToolService>();
            builder.Register<jalrero.MDOrderPrint.Service.GetGoodsPrintBaseService>().As<jalrero.MDOrderPrint.IService.IGetGoodsPrintBaseService>();
            builder.Register<jalrero.MDOrderPrint.Service.GetGoodsPrintService>().As<jalrero.MDOrderPrint.IService.IGetGoodsPrintService>();
            builder.Register<jalrero.MDOrderPrint.Service.PrintLogisticsBaseService>().As<jalrero.MDOrderPrint.IService.IPrintLogisticsBaseService>();
            builder.Register<jalrero.MDOrderPrint.Service.OrdersPrintLogisticsSingleService>().As<jalrero.MDOrderPrint.IService.IOrdersPrintLogisticsSingleService>();
            builder.Register<jalrero.MDOrderPrint.Service.OrdersPrintLogisticsPluralityService>().As<jalrero.MDOrderPrint.IService.IOrdersPrintLogisticsPluralityService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.MDOrderPrint.Presenter.ToolPresenter>().As<jalrero.MDOrderPrint.IPresenter.IToolPresenter>();
        }
    }
}
