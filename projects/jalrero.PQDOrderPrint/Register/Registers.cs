// The tool's registers (no part of this tool holds them): each Dao, service and presenter of the tool bound to its interface, as the other order
// tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/PQDORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.PQDOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.PQDOrderPrint.Dao.DownloadOfPQDOrderDetailDao>().As<jalrero.PQDOrderPrint.IDao.IDownloadOfPQDDetailDao>();
            builder.Register<jalrero.PQDOrderPrint.Dao.OrderListDao>().As<jalrero.PQDOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.PQDOrderPrint.Dao.BillOrderSortSettingDao>().As<jalrero.PQDOrderPrint.IDao.IBillOrderSortSettingDao>();
            builder.Register<jalrero.PQDOrderPrint.Dao.ColumnShowsSetDao>().As<jalrero.PQDOrderPrint.IDao.IColumnShowsSetDao>();
            builder.Register<jalrero.PQDOrderPrint.Dao.ManageDeleveryDao>().As<jalrero.PQDOrderPrint.IDao.IManageDeleveryDao>();
            builder.Register<jalrero.PQDOrderPrint.Dao.ManageShortTitleDao>().As<jalrero.PQDOrderPrint.IDao.IManageShortTitleDao>();
            builder.Register<jalrero.PQDOrderPrint.Dao.ExportOrderDao>().As<jalrero.PQDOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.PQDOrderPrint.Dao.PrintSetDao>().As<jalrero.PQDOrderPrint.IDao.IPrintSetDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.PQDOrderPrint.Service.DownloadOfPQDOrderDetailService>().As<jalrero.PQDOrderPrint.IService.IDownloadBaseService>();
            builder.Register<jalrero.PQDOrderPrint.Service.BillOrderSortSettingService>().As<jalrero.PQDOrderPrint.IService.IBillOrderSortSettingService>();
            builder.Register<jalrero.PQDOrderPrint.Service.OrderListService>().As<jalrero.PQDOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.PQDOrderPrint.Service.BatchSendItemService>().As<jalrero.PQDOrderPrint.IService.IBatchSendItemService>();
            builder.Register<jalrero.PQDOrderPrint.Service.ExportOrderService>().As<jalrero.PQDOrderPrint.IService.IExportOrderService>();
            builder.Register<jalrero.PQDOrderPrint.Service.OrdersPrintService>().As<jalrero.PQDOrderPrint.IService.IOrdersPrintService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.PQDOrderPrint.Presenter.ToolPresenter>().As<jalrero.PQDOrderPrint.IPresenter.IToolPresenter>();
            builder.Register<jalrero.PQDOrderPrint.Presenter.OrderListPresenter>().As<jalrero.PQDOrderPrint.IPresenter.IOrderListPresenter>();
            builder.Register<jalrero.PQDOrderPrint.Presenter.DownloadOfOrderDetailPrensenter>().As<jalrero.PQDOrderPrint.IPresenter.IDownloadOfOrderDetailPresenter>();
            builder.Register<jalrero.PQDOrderPrint.Presenter.BatchSendItemPresenter>().As<jalrero.PQDOrderPrint.IPresenter.IBatchSendItemPresenter>();
            builder.Register<jalrero.PQDOrderPrint.Presenter.BatchEditPresenter>().As<jalrero.PQDOrderPrint.IPresenter.IBatchEditPresenter>();
            builder.Register<jalrero.PQDOrderPrint.Presenter.ExportOrderPresenter>().As<jalrero.PQDOrderPrint.IPresenter.IExportOrderPresenter>();
            builder.Register<jalrero.PQDOrderPrint.Presenter.ManageDeleveryPresenter>().As<jalrero.PQDOrderPrint.IPresenter.IManageDeleveryPresenter>();
            builder.Register<jalrero.PQDOrderPrint.Presenter.ManageShortTitlePresenter>().As<jalrero.PQDOrderPrint.IPresenter.IManageShortTitlePresenter>();
            builder.Register<jalrero.PQDOrderPrint.Presenter.ColumnShowsSetPresenter>().As<jalrero.PQDOrderPrint.IPresenter.IColumnShowsSetPresenter>();
            builder.Register<jalrero.PQDOrderPrint.Presenter.BillOrderSortSettingPresenter>().As<jalrero.PQDOrderPrint.IPresenter.IBillOrderSortSettingPresenter>();
            builder.Register<jalrero.PQDOrderPrint.Presenter.PrintSetPresenter>().As<jalrero.PQDOrderPrint.IPresenter.IPrintSetPresenter>();
            builder.Register<jalrero.PQDOrderPrint.Presenter.OrdersPrintPresenter>().As<jalrero.PQDOrderPrint.IPresenter.IOrdersPrintPresenter>();
        }
    }
}
