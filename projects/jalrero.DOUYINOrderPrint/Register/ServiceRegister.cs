// ServiceRegister: binds this tool's service classes to their interfaces for the shell's container (the shell runs every IRegisterBase of the tool folder);
// the tool has no register part of its own. Written as the other order tools' registers (e.g. part 179); only the classes that are built.
using Autofac.Builder;
using jalrero.DOUYINOrderPrint.Service;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<BacthAddressConfirmService>().As<IBacthAddressConfirmService>();
            builder.Register<BatchDeleteOrderListService>().As<IBatchDeleteOrderListService>();
            builder.Register<OrderListService>().As<IOrderListService>();
            builder.Register<DownloadOfDYOrderDetailService>().As<IDownloadBaseService>();
            builder.Register<BatchSendItemService>().As<IBatchSendItemService>();
            builder.Register<BatchEditPrintInfoService>().As<IBatchEditPrintInfoService>();
            builder.Register<ChooseDiffPeopleService>().As<IChooseDiffPeopleService>();
            builder.Register<BillOrderExpressCheckService>().As<IBillOrderExpressCheckService>();
            builder.Register<BillOrderExpressSearchService>().As<IBillOrderExpressSearchService>();
            builder.Register<BatchTradeRateService>().As<IBatchTradeRateService>();
            builder.Register<ToolService>().As<IToolService>();
            builder.Register<PrintSetService>().As<IPrintSetService>();
            builder.Register<ColumnShowsSetService>().As<IColumnShowsSetService>();
            builder.Register<DistrictScreeningService>().As<IDistrictScreeningService>();
            builder.Register<ManageShortTitleService>().As<IManageShortTitleService>();
            builder.Register<DownloadOfOrderDetailService>().As<IDownloadOfOrderDetailService>();
            builder.Register<BatchDeleteOrderService>().As<IBatchDeleteOrderService>();
            builder.Register<BatchEditSellerNoteService>().As<IBatchEditSellerNoteService>();
            builder.Register<ExportOrderService>().As<IExportOrderService>();
            builder.Register<BatchProductSendItemService>().As<IBatchProductSendItemService>();
            builder.Register<ShipTemplateService>().As<IShipTemplateService>();
            builder.Register<ManageDeleveryService>().As<IManageDeleveryService>();
            builder.Register<InvoiceTmpService>().As<IInvoiceTemService>();
            builder.Register<BuyerMessageService>().As<IBuyerMessageService>();
            builder.Register<DeleverBillSetCntService>().As<IDeleverBillSetCntService>();
            builder.Register<DownloadDeleveryByShopService>().As<IDownloadDeleveryByShopService>();
            builder.Register<EncryptAndDecryptDataService>().As<IEncryptAndDecryptDataService>();
            builder.Register<DistributeOrderService>().As<IDistributeOrderService>();
            builder.Register<PrintDeleverBaseService>().As<IPrintDeleverBaseService>();
            builder.Register<OrdersPrintDeliveryService>().As<IOrdersPrintDeliveryService>();
            builder.Register<OrdersPrintLogisticsSingleService>().As<IOrdersPrintLogisticsSingleService>();
            builder.Register<ChooseSalerService>().As<IChooseSalerService>();
            builder.Register<UserConfigService>().As<IUserConfigService>();
            builder.Register<BatchEditSalerInfoService>().As<IBatchEditSalerInfoService>();
            builder.Register<BillOfLoadingService>().As<IBillOfLoadingService>();
            builder.Register<GetGoodsPrintService>().As<IGetGoodsPrintService>();
            builder.Register<GetGoodsPrintBaseService>().As<IGetGoodsPrintBaseService>();
            builder.Register<BillOrderSortSettingService>().As<IBillOrderSortSettingService>();
            builder.Register<jalrero.PDDOrderPrint.Service.ZhuzhuExpressCheckService>().As<jalrero.PDDOrderPrint.IService.IZhuzhuExpressCheckService>();
        }
    }
}
