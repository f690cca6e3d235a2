#region

using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.XPOrderPrint.Service;
using jalrero.XPOrderPrint.IService;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.DbEntity.Enum;

#endregion

namespace jalrero.XPOrderPrint.Register
{
    /// <summary>
    /// Maps business-service interfaces to their implementations, so presenters receive services
    /// through the container instead of creating them.
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        /// <summary>
        /// Must run on the same builder as the presenter and data-access registrations. Any
        /// constructor dependency left unregistered fails only when the type is resolved, not at
        /// startup.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<BatchEditPrintInfoService>().As<IBatchEditPrintInfoService>();
            builder.Register<BatchEditSellerNoteService>().As<IBatchEditSellerNoteService>();
            builder.Register<BatchEditSalerInfoService>().As<IBatchEditSalerInfoService>();
            builder.Register<OrderListService>().As<IOrderListService>();
            builder.Register<ManageDeleveryService>().As<IManageDeleveryService>();
            builder.Register<ManageShortTitleService>().As<IManageShortTitleService>();
            builder.Register<ColumnShowsSetService>().As<IColumnShowsSetService>();
            builder.Register<BatchDeleteOrderService>().As<IBatchDeleteOrderService>();
            builder.Register<ExportOrderService>().As<IExportOrderService>();
            builder.Register<BuyerMessageService>().As<IBuyerMessageService>();
            builder.Register<ChooseDiffPeopleService>().As<IChooseDiffPeopleService>();
            builder.Register<BillOfLoadingService>().As<IBillOfLoadingService>();
            builder.Register<BatchSendItemService>().As<IBatchSendItemService>();
            builder.Register<BatchTradeRateService>().As<IBatchTradeRateService>();
            // The interface name differs from the class name. The generic arguments decide what
            // resolves.
            builder.Register<InvoiceTmpService>().As<IInvoiceTemService>();
            builder.Register<ShipTemplateService>().As<IShipTemplateService>();
            builder.Register<PrintSetService>().As<IPrintSetService>();
            builder.Register<UserConfigService>().As<IUserConfigService>();
            builder.Register<ChoosePrinterAndTmpService>().As<IChoosePrinterAndTmpService>();
            builder.Register<ChooseSalerService>().As<IChooseSalerService>();



            // This is registered under a name built from the enum member's text, so callers must
            // resolve it by that same string. Renaming the Pinduoduo member changes the key and
            // breaks lookup. Another platform's downloader would need its own enum member and
            // named registration here.
            builder.Register<DownloadOfPDDOrderDetailService>().As<IDownloadBaseService>().Named(DownloadOrderSysTypeEnum.Pinduoduo.ToString());

            // This is registered separately from the named downloader above, so it resolves
            // through its own interface without a key.
            builder.Register<DownloadOfOrderDetailService>().As<IDownloadOfOrderDetailService>();

            builder.Register<DeleverBillSetCntService>().As<IDeleverBillSetCntService>();
            builder.Register<DownloadDeleveryByShopService>().As<IDownloadDeleveryByShopService>();
            builder.Register<OrdersPrintDeliveryService>().As<IOrdersPrintDeliveryService>();
            builder.Register<OrdersPrintLogisticsPluralityService>().As<IOrdersPrintLogisticsPluralityService>();
            builder.Register<OrdersPrintLogisticsSingleService>().As<IOrdersPrintLogisticsSingleService>();
            // The base printing services are registered alongside the concrete ones, so either can
            // be requested by its own interface.
            builder.Register<PrintDeleverBaseService>().As<IPrintDeleverBaseService>();
            builder.Register<PrintLogisticsBaseService>().As<IPrintLogisticsBaseService>();
            builder.Register<ToolService>().As<IToolService>();

            builder.Register<GetGoodsPrintService>().As<IGetGoodsPrintService>();
            // Like the print services above, the base service here has its own interface mapping
            // next to the derived one.
            builder.Register<GetGoodsPrintBaseService>().As<IGetGoodsPrintBaseService>();
            builder.Register<BatchDeleteOrderListService>().As<IBatchDeleteOrderListService>();
            builder.Register<BillOrderSortSettingService>().As<IBillOrderSortSettingService>();
            builder.Register<BackUpOrderDataService>().As<IBackUpOrderDataService>();


            builder.Register<BillOrderExpressCheckService>().As<IBillOrderExpressCheckService>();
            builder.Register<BillOrderExpressSearchService>().As<IBillOrderExpressSearchService>();
            builder.Register<ZhuzhuExpressCheckService>().As<IZhuzhuExpressCheckService>();
        }
    }
}
