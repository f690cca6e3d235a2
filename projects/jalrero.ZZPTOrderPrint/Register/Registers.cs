// The tool's registers (no part of this tool holds them): each Dao, service and presenter of the tool bound to its interface, as the other order
// tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/ZZPTORDER/.
// DownloadDeleveryByShopService is not registered: its Dao has no members and nothing calls it.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.ZZPTOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.ZZPTOrderPrint.Dao.DownLoadOrderDetailDao>().As<jalrero.ZZPTOrderPrint.IDao.IDownLoadOrderDetailDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.OrdersPrintDao>().As<jalrero.ZZPTOrderPrint.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.BatchSendItemDao>().As<jalrero.ZZPTOrderPrint.IDao.IBatchSendItemDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.BatchEditPrintInfoDao>().As<jalrero.ZZPTOrderPrint.IDao.IBatchEditPrintInfoDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.ToolDao>().As<jalrero.ZZPTOrderPrint.IDao.IToolDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.ShipTemplateDao>().As<jalrero.ZZPTOrderPrint.IDao.IShipTemplateDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.ZZPTOrderPrint.IDao.IInvoiceTmpDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.UserConfigDao>().As<jalrero.ZZPTOrderPrint.IDao.IUserConfigDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.ManageDeleveryDao>().As<jalrero.ZZPTOrderPrint.IDao.IManageDeleveryDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.OrderListDao>().As<jalrero.ZZPTOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.ColumnShowsSetDao>().As<jalrero.ZZPTOrderPrint.IDao.IColumnShowsSetDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.ManageShortTitleDao>().As<jalrero.ZZPTOrderPrint.IDao.IManageShortTitleDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.ExportOrderDao>().As<jalrero.ZZPTOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.BillOrderSortSettingDao>().As<jalrero.ZZPTOrderPrint.IDao.IBillOrderSortSettingDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.BatchDeleteOrderListDao>().As<jalrero.ZZPTOrderPrint.IDao.IBatchDeleteOrderListDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.ZZPTOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.ZZPTOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.BatchSendItemService>().As<jalrero.ZZPTOrderPrint.IService.IBatchSendItemService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.BuyerMessageService>().As<jalrero.ZZPTOrderPrint.IService.IBuyerMessageService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.ToolService>().As<jalrero.ZZPTOrderPrint.IService.IToolService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.PrintSetService>().As<jalrero.ZZPTOrderPrint.IService.IPrintSetService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.ShipTemplateService>().As<jalrero.ZZPTOrderPrint.IService.IShipTemplateService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.InvoiceTmpService>().As<jalrero.ZZPTOrderPrint.IService.IInvoiceTemService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.UserConfigService>().As<jalrero.ZZPTOrderPrint.IService.IUserConfigService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.PrintDeleverBaseService>().As<jalrero.ZZPTOrderPrint.IService.IPrintDeleverBaseService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.OrdersPrintDeliveryService>().As<jalrero.ZZPTOrderPrint.IService.IOrdersPrintDeliveryService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.PrintLogisticsBaseService>().As<jalrero.ZZPTOrderPrint.IService.IPrintLogisticsBaseService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.OrdersPrintLogisticsSingleService>().As<jalrero.ZZPTOrderPrint.IService.IOrdersPrintLogisticsSingleService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.ManageDeleveryService>().As<jalrero.ZZPTOrderPrint.IService.IManageDeleveryService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.OrderListService>().As<jalrero.ZZPTOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.ColumnShowsSetService>().As<jalrero.ZZPTOrderPrint.IService.IColumnShowsSetService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.ManageShortTitleService>().As<jalrero.ZZPTOrderPrint.IService.IManageShortTitleService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.ExportOrderService>().As<jalrero.ZZPTOrderPrint.IService.IExportOrderService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.BillOrderSortSettingService>().As<jalrero.ZZPTOrderPrint.IService.IBillOrderSortSettingService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.BatchDeleteOrderListService>().As<jalrero.ZZPTOrderPrint.IService.IBatchDeleteOrderListService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.ZZPTOrderPrint.Presenter.ToolPresenter>().As<jalrero.ZZPTOrderPrint.IPresenter.IToolPresenter>();
            builder.Register<jalrero.ZZPTOrderPrint.Presenter.StartOrderPrintPresenter>().As<jalrero.ZZPTOrderPrint.IPresenter.IStartOrderPrintPresenter>();
            builder.Register<jalrero.ZZPTOrderPrint.Presenter.OrderListPresenter>().As<jalrero.ZZPTOrderPrint.IPresenter.IOrderListPresenter>().SingletonScoped();
            builder.Register<jalrero.ZZPTOrderPrint.Presenter.OrdersPrintPresenter>().As<jalrero.ZZPTOrderPrint.IPresenter.IOrdersPrintPresenter>();
            builder.Register<jalrero.ZZPTOrderPrint.Presenter.ChooseSalerPresenter>().As<jalrero.ZZPTOrderPrint.IPresenter.IChooseSalerPresenter>();
            builder.Register<jalrero.ZZPTOrderPrint.Presenter.ShipTmpAndLogisticNoPresenter>().As<jalrero.ZZPTOrderPrint.IPresenter.IShipTmpAndLogisticNoPresenter>();
            builder.Register<jalrero.ZZPTOrderPrint.Presenter.EditMerchantCodePresenter>().As<jalrero.ZZPTOrderPrint.IPresenter.IEditMerchantCodePresenter>();
            builder.Register<jalrero.ZZPTOrderPrint.Presenter.InvoiceTemplateManagePresenter>().As<jalrero.ZZPTOrderPrint.IPresenter.IInvoiceTemplateManagePresenter>();
            builder.Register<jalrero.ZZPTOrderPrint.Presenter.ManageShortTitlePresenter>().As<jalrero.ZZPTOrderPrint.IPresenter.IManageShortTitlePresenter>();
            builder.Register<jalrero.ZZPTOrderPrint.Presenter.ColumnShowsSetPresenter>().As<jalrero.ZZPTOrderPrint.IPresenter.IColumnShowsSetPresenter>();
            builder.Register<jalrero.ZZPTOrderPrint.Presenter.ExportOrderPresenter>().As<jalrero.ZZPTOrderPrint.IPresenter.IExportOrderPresenter>();
            builder.Register<jalrero.ZZPTOrderPrint.Presenter.BillOrderSortSettingPresenter>().As<jalrero.ZZPTOrderPrint.IPresenter.IBillOrderSortSettingPresenter>();
            builder.Register<jalrero.ZZPTOrderPrint.Presenter.BatchDeleteOrderListPresenter>().As<jalrero.ZZPTOrderPrint.IPresenter.IBatchDeleteOrderListPresenter>();
        }
    }
}
