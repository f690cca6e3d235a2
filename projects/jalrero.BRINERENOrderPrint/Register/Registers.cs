// The tool's registers (no part of this tool holds them): each dao, service and presenter of the tool that builds, bound to its interface as the
// other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/HSQORDER/. ToolService is not registered:
// its dao (IToolDao, the tool's database upgrades and base data) has no implementer in any part of this tool, and the tool's start does not use it.
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.BRINERENOrderPrint.DbEntity.Enum;
using jalrero.BRINERENOrderPrint.Dao;
using jalrero.BRINERENOrderPrint.IDao;
using jalrero.BRINERENOrderPrint.IPresenter;
using jalrero.BRINERENOrderPrint.IService;
using jalrero.BRINERENOrderPrint.Presenter;
using jalrero.BRINERENOrderPrint.Service;

namespace jalrero.BRINERENOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DownloadOfBRINERENOrderDetailDao>().As<IDownloadOfBRINERENDetailDao>();
            builder.Register<DownloadDeleveryByShopDao>().As<IDownloadDeleveryByShopDao>();
            builder.Register<ExportOrderDao>().As<IExportOrderDao>();
            builder.Register<InvoiceTmpDao>().As<IInvoiceTmpDao>();
            builder.Register<ManageDeleveryDao>().As<IManageDeleveryDao>();
            builder.Register<EncryptAndDecryptDataDao>().As<IEncryptAndDecryptDataDao>();
            builder.Register<OrderListDao>().As<IOrderListDao>();
            builder.Register<BatchSendItemDao>().As<IBatchSendItemDao>();
            builder.Register<BatchTradeRateDao>().As<IBatchTradeRateDao>();
            builder.Register<BillOfLoadingDao>().As<IBillOfLoadingDao>();
            builder.Register<PrintSetDao>().As<IPrintSetDao>();
            builder.Register<ShipTemplateDao>().As<IShipTemplateDao>();
            builder.Register<UserConfigDao>().As<IUserConfigDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // DownloadOfOrderDetailService asks for the platform's download by this name.
            builder.Register<DownloadOfBRINERENOrderDetailService>().As<IDownloadBaseService>().Named(DownloadOrderSysTypeEnum.BRINEREN.ToString());
            builder.Register<DownloadOfOrderDetailService>().As<IDownloadOfOrderDetailService>();
            builder.Register<EncryptAndDecryptDataService>().As<IEncryptAndDecryptDataService>();
            builder.Register<OrderListService>().As<IOrderListService>();
            builder.Register<BatchSendItemService>().As<IBatchSendItemService>();
            builder.Register<BatchProductSendItemService>().As<IBatchProductSendItemService>();
            builder.Register<BatchTradeRateService>().As<IBatchTradeRateService>();
            builder.Register<BillOfLoadingService>().As<IBillOfLoadingService>();
            builder.Register<GetGoodsPrintService>().As<IGetGoodsPrintService>();
            builder.Register<ManageDeleveryService>().As<IManageDeleveryService>();
            builder.Register<BuyerMessageService>().As<IBuyerMessageService>();
            builder.Register<ExportOrderService>().As<IExportOrderService>();
            builder.Register<BatchEditPrintInfoService>().As<IBatchEditPrintInfoService>();
            builder.Register<OrdersPrintDeliveryService>().As<IOrdersPrintDeliveryService>();
            builder.Register<OrdersPrintLogisticsSingleService>().As<IOrdersPrintLogisticsSingleService>();
            builder.Register<PrintSetService>().As<IPrintSetService>();
            builder.Register<ShipTemplateService>().As<IShipTemplateService>();
            builder.Register<UserConfigService>().As<IUserConfigService>();
            builder.Register<InvoiceTmpService>().As<IInvoiceTemService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<OrderListPresenter>().As<IOrderListPresenter>();
            builder.Register<OrdersPrintPresenter>().As<IOrdersPrintPresenter>();
            builder.Register<ChooseSalerPresenter>().As<IChooseSalerPresenter>();
            builder.Register<ShipTmpAndLogisticNoPresenter>().As<IShipTmpAndLogisticNoPresenter>();
            builder.Register<BatchSendItemPresenter>().As<IBatchSendItemPresenter>();
            builder.Register<BatchProductSendItemPresenter>().As<IBatchProductSendItemPresenter>();
            builder.Register<BatchTradeRatePresenter>().As<IBatchTradeRatePresenter>();
            builder.Register<BillOfLoadingPresenter>().As<IBillOfLoadingPresenter>();
            builder.Register<PrintSetPresenter>().As<IPrintSetPresenter>();
            builder.Register<ManageDeleveryPresenter>().As<IManageDeleveryPresenter>();
            builder.Register<BuyerMessagePresenter>().As<IBuyerMessagePresenter>();
            builder.Register<InvoiceTemplateManagePresenter>().As<IInvoiceTemplateManagePresenter>();
            builder.Register<ExportOrderPresenter>().As<IExportOrderPresenter>();
        }
    }
}
