// The tool's registers (no part of this tool holds them): each Dao, service and presenter of the tool that builds, bound to its interface,
// as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/MENGDIANORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.WMOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.WMOrderPrint.Dao.DownloadOfWMOrderDetailDao>().As<jalrero.WMOrderPrint.IDao.IDownloadOfWMDetailDao>();
            builder.Register<jalrero.WMOrderPrint.Dao.BillOrderSortSettingDao>().As<jalrero.WMOrderPrint.IDao.IBillOrderSortSettingDao>();
            builder.Register<jalrero.WMOrderPrint.Dao.ExportOrderDao>().As<jalrero.WMOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.WMOrderPrint.Dao.PrintSetDao>().As<jalrero.WMOrderPrint.IDao.IPrintSetDao>();
            builder.Register<jalrero.WMOrderPrint.Dao.UserConfigDao>().As<jalrero.WMOrderPrint.IDao.IUserConfigDao>();
            builder.Register<jalrero.WMOrderPrint.Dao.ToolDao>().As<jalrero.WMOrderPrint.IDao.IToolDao>();
            builder.Register<jalrero.WMOrderPrint.Dao.OrderListDao>().As<jalrero.WMOrderPrint.IDao.IOrderListDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.WMOrderPrint.Service.DownloadOfWMOrderDetailService>().As<jalrero.WMOrderPrint.IService.IDownloadBaseService>();
            builder.Register<jalrero.WMOrderPrint.Service.ExportOrderService>().As<jalrero.WMOrderPrint.IService.IExportOrderService>();
            builder.Register<jalrero.WMOrderPrint.Service.BillOrderSortSettingService>().As<jalrero.WMOrderPrint.IService.IBillOrderSortSettingService>();
            builder.Register<jalrero.WMOrderPrint.Service.PrintSetService>().As<jalrero.WMOrderPrint.IService.IPrintSetService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.WMOrderPrint.Presenter.ToolPresenter>().As<jalrero.WMOrderPrint.IPresenter.IToolPresenter>();
            builder.Register<jalrero.WMOrderPrint.Presenter.OrderConditionPrensernter>().As<jalrero.WMOrderPrint.IPresenter.IOrderConditionPrensernter>();
        }
    }
}
