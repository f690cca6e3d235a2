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
            // [not built]: the class, or a dao it takes, is in no part of this tool
            builder.Register<BatchEditPrintInfoService>().As<IBatchEditPrintInfoService>();
            builder.Register<BatchEditSellerNoteService>().As<IBatchEditSellerNoteService>();
            //[not built] builder.Register<BatchEditSalerInfoService>().As<IBatchEditSalerInfoService>();
            builder.Register<OrderListService>().As<IOrderListService>();
            //[not built] builder.Register<ManageDeleveryService>().As<IManageDeleveryService>();
            //[not built] builder.Register<ManageShortTitleService>().As<IManageShortTitleService>();
            //[not built] builder.Register<ColumnShowsSetService>().As<IColumnShowsSetService>();
            //[not built] builder.Register<BatchDeleteOrderService>().As<IBatchDeleteOrderService>();
            //[not built] builder.Register<ExportOrderService>().As<IExportOrderService>();
            //[not built] builder.Register<BuyerMessageService>().As<IBuyerMessageService>();
            //[not built] builder.Register<ChooseDiffPeopleService>().As<IChooseDiffPeopleService>();
            //[not built] builder.Register<BillOfLoadingService>().As<IBillOfLoadingService>();
            //[not built] builder.Register<BatchSendItemService>().As<IBatchSendItemService>();
            //[not built] builder.Register<BatchTradeRateService>().As<IBatchTradeRateService>();
            // The interface name differs from the class name. The generic arguments decide what
            // resolves.
            //[not built] builder.Register<InvoiceTmpService>().As<IInvoiceTemService>();
            //[not built] builder.Register<ShipTemplateService>().As<IShipTemplateService>();
            builder.Register<PrintSetService>().As<IPrintSetService>();
            //[not built] builder.Register<UserConfigService>().As<IUserConfigService>();
            //[not built] builder.Register<ChoosePrinterAndTmpService>().As<IChoosePrinterAndTmpService>();
            builder.Register<ChooseSalerService>().As<IChooseSalerService>();



            // This is registered under a name built from the enum member's text, so callers must
            // resolve it by that same string. Renaming the Pinduoduo member changes the key and
            // breaks lookup. Another platform's downloader would need its own enum member and
            // named registration here.
            builder.Register<DownloadOfPDDOrderDetailService>().As<IDownloadBaseService>().Named(DownloadOrderSysTypeEnum.Pinduoduo.ToString());

            // This is registered separately from the named downloader above, so it resolves
            // through its own interface without a key.
            //[not built] builder.Register<DownloadOfOrderDetailService>().As<IDownloadOfOrderDetailService>();

            //[not built] builder.Register<DeleverBillSetCntService>().As<IDeleverBillSetCntService>();
            //[not built] builder.Register<DownloadDeleveryByShopService>().As<IDownloadDeleveryByShopService>();
            //[not built] builder.Register<OrdersPrintDeliveryService>().As<IOrdersPrintDeliveryService>();
            //[not built] builder.Register<OrdersPrintLogisticsPluralityService>().As<IOrdersPrintLogisticsPluralityService>();
            //[not built] builder.Register<OrdersPrintLogisticsSingleService>().As<IOrdersPrintLogisticsSingleService>();
            // The base printing services are registered alongside the concrete ones, so either can
            // be requested by its own interface.
            //[not built] builder.Register<PrintDeleverBaseService>().As<IPrintDeleverBaseService>();
            //[not built] builder.Register<PrintLogisticsBaseService>().As<IPrintLogisticsBaseService>();
            builder.Register<ToolService>().As<IToolService>();

            //[not built] builder.Register<GetGoodsPrintService>().As<IGetGoodsPrintService>();
            // Like the print services above, the base service here has its own interface mapping
            // next to the derived one.
            //[not built] builder.Register<GetGoodsPrintBaseService>().As<IGetGoodsPrintBaseService>();
            //[not built] builder.Register<BatchDeleteOrderListService>().As<IBatchDeleteOrderListService>();
            builder.Register<BillOrderSortSettingService>().As<IBillOrderSortSettingService>();
            //[not built] builder.Register<BackUpOrderDataService>().As<IBackUpOrderDataService>();


            //[not built] builder.Register<BillOrderExpressCheckService>().As<IBillOrderExpressCheckService>();
            //[not built] builder.Register<BillOrderExpressSearchService>().As<IBillOrderExpressSearchService>();
            //[not built] builder.Register<ZhuzhuExpressCheckService>().As<IZhuzhuExpressCheckService>();
        }
    }
}
