// ServiceRegister: binds this tool's service classes to their interfaces for the shell's container (the shell runs every IRegisterBase of the tool folder);
// the tool has no register part of its own. Written as the other order tools' registers (e.g. part 179).
using Autofac.Builder;
using jalrero.DDDDOrderPrint.DbEntity.Enum;
using jalrero.DDDDOrderPrint.Service;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.DDDDOrderPrint.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolService>().As<IToolService>();
            builder.Register<DownloadOfOrderDetailService>().As<IDownloadOfOrderDetailService>();
            builder.Register<DownloadOfCJDDOrderDetailService>().As<IDownloadBaseService>().Named(DownloadOrderSysTypeEnum.DownloadOfCJDDOrderDetailService.ToString());
            builder.Register<BatchDeleteOrderListService>().As<IBatchDeleteOrderListService>();
            builder.Register<ManageShortTitleService>().As<IManageShortTitleService>();
            builder.Register<BuyerMessageService>().As<IBuyerMessageService>();
            builder.Register<OrdersPrintDeliveryService>().As<IOrdersPrintDeliveryService>();
            builder.Register<OrdersPrintLogisticsSingleService>().As<IOrdersPrintLogisticsSingleService>();
            builder.Register<OrderListService>().As<IOrderListService>();
            builder.Register<BillOrderExpressSearchService>().As<IBillOrderExpressSearchService>();
            builder.Register<BillOrderExpressCheckService>().As<IBillOrderExpressCheckService>();
            builder.Register<ExportOrderService>().As<IExportOrderService>();
            builder.Register<BatchDeleteOrderService>().As<IBatchDeleteOrderService>();
            builder.Register<PrintDeleverBaseService>().As<IPrintDeleverBaseService>();
            builder.Register<BatchMigrationOrderListService>().As<IBatchMigrationOrderListService>();
            builder.Register<DeleverBillSetCntService>().As<IDeleverBillSetCntService>();
            builder.Register<OrdersPrintLogisticsPluralityService>().As<IOrdersPrintLogisticsPluralityService>();
            builder.Register<PrintSetService>().As<IPrintSetService>();
            builder.Register<ShipTemplateService>().As<IShipTemplateService>();
            builder.Register<BatchEditSellerNoteService>().As<IBatchEditSellerNoteService>();
            builder.Register<BatchEditSalerInfoService>().As<IBatchEditSalerInfoService>();
            builder.Register<BatchEditPrintInfoService>().As<IBatchEditPrintInfoService>();
            builder.Register<BackUpOrderDataService>().As<IBackUpOrderDataService>();
            builder.Register<BillOfLoadingService>().As<IBillOfLoadingService>();
            builder.Register<BillOrderSortSettingService>().As<IBillOrderSortSettingService>();
            builder.Register<ChooseDiffPeopleService>().As<IChooseDiffPeopleService>();
            builder.Register<ChoosePrinterAndTmpService>().As<IChoosePrinterAndTmpService>();
            builder.Register<ChooseSalerService>().As<IChooseSalerService>();
            builder.Register<ColumnShowsSetService>().As<IColumnShowsSetService>();
            builder.Register<DownloadDeleveryByShopService>().As<IDownloadDeleveryByShopService>();
            builder.Register<ManageDeleveryService>().As<IManageDeleveryService>();
            builder.Register<BatchSendItemService>().As<IBatchSendItemService>();
            builder.Register<BatchTradeRateService>().As<IBatchTradeRateService>();
            builder.Register<GetGoodsPrintBaseService>().As<IGetGoodsPrintBaseService>();
            builder.Register<GetGoodsPrintService>().As<IGetGoodsPrintService>();
            builder.Register<ZhuzhuExpressCheckService>().As<IZhuzhuExpressCheckService>();
            builder.Register<PrintLogisticsBaseService>().As<IPrintLogisticsBaseService>();
        }
    }
}
