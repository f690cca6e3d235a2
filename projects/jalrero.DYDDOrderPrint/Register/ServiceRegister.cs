// ServiceRegister: binds this tool's service classes to their interfaces for the shell's container (the shell runs every IRegisterBase of the tool folder);
// the tool has no register part of its own. Written as the other order tools' registers (e.g. part 179); only the classes that are built.
using Autofac.Builder;
using jalrero.DYDDOrderPrint.Service;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<OrderListService>().As<IOrderListService>();
            builder.Register<DownloadOfDYDDOrderDetailService>().As<IDownloadBaseService>();
            builder.Register<ToolService>().As<IToolService>();
            builder.Register<PrintSetService>().As<IPrintSetService>();
            builder.Register<CommonMethodsService>().As<ICommonMethodsService>();
            builder.Register<ChooseDiffPeopleService>().As<IChooseDiffPeopleService>();
            builder.Register<BillOrderExpressCheckService>().As<IBillOrderExpressCheckService>();
            builder.Register<BillOrderExpressSearchService>().As<IBillOrderExpressSearchService>();
            builder.Register<ColumnShowsSetService>().As<IColumnShowsSetService>();
            builder.Register<DistrictScreeningService>().As<IDistrictScreeningService>();
            builder.Register<DownloadOfOrderDetailService>().As<IDownloadOfOrderDetailService>();
            builder.Register<BatchDeleteOrderService>().As<IBatchDeleteOrderService>();
            builder.Register<BatchEditSellerNoteService>().As<IBatchEditSellerNoteService>();
            builder.Register<ExportOrderService>().As<IExportOrderService>();
            builder.Register<BatchSendItemService>().As<IBatchSendItemService>();
            builder.Register<ShipTemplateService>().As<IShipTemplateService>();
            builder.Register<BatchEditPrintInfoService>().As<IBatchEditPrintInfoService>();
            builder.Register<ManageShortTitleService>().As<IManageShortTitleService>();
            builder.Register<ManageDeleveryService>().As<IManageDeleveryService>();
            builder.Register<DownloadDeleveryByShopService>().As<IDownloadDeleveryByShopService>();
            builder.Register<BillOfLoadingService>().As<IBillOfLoadingService>();
            builder.Register<ChooseSalerService>().As<IChooseSalerService>();
            builder.Register<GetGoodsPrintService>().As<IGetGoodsPrintService>();
            builder.Register<GetGoodsPrintBaseService>().As<IGetGoodsPrintBaseService>();
            builder.Register<DeleverBillSetCntService>().As<IDeleverBillSetCntService>();
            builder.Register<DecryptAndEncryptMsgService>().As<IDecryptAndEncryptMsgService>();
            builder.Register<BuyerMessageService>().As<IBuyerMessageService>();
            builder.Register<BatchTradeRateService>().As<IBatchTradeRateService>();
            builder.Register<BatchProductSendItemService>().As<IBatchProductSendItemService>();
            builder.Register<ChoosePrinterAndTmpService>().As<IChoosePrinterAndTmpService>();
            builder.Register<PrintDeleverBaseService>().As<IPrintDeleverBaseService>();
            builder.Register<PrintLogisticsBaseService>().As<IPrintLogisticsBaseService>();
            builder.Register<OrdersPrintDeliveryService>().As<IOrdersPrintDeliveryService>();
            builder.Register<OrdersPrintLogisticsSingleService>().As<IOrdersPrintLogisticsSingleService>();
            builder.Register<OrdersPrintLogisticsPluralityService>().As<IOrdersPrintLogisticsPluralityService>();
            builder.Register<BatchEditSalerInfoService>().As<IBatchEditSalerInfoService>();
            builder.Register<BatchDeleteOrderListService>().As<IBatchDeleteOrderListService>();
            builder.Register<BillOrderSortSettingService>().As<IBillOrderSortSettingService>();
        }
    }
}
