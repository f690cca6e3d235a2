using Autofac.Builder;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.Service;
using Renrafen.ToolBox.Common;

namespace jalrero.WeldeNo.Register
{
    /// <summary>
    /// Maps each business service under jalrero.WeldeNo.Service to its interface in
    /// jalrero.WeldeNo.IService. Presenters and other services receive these through their
    /// interfaces, so an unmapped interface cannot be supplied.
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        /// <summary>
        /// 添加服务注册。
        /// </summary>
        /// <param name="builder">注册构建器。</param>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<BatchEditPrintInfoService>().As<IBatchEditPrintInfoService>();
            builder.Register<BatchEditSellerNoteService>().As<IBatchEditSellerNoteService>();
            builder.Register<BatchEditSalerInfoService>().As<IBatchEditSalerInfoService>();
            builder.Register<OrderListService>().As<IOrderListService>();
            builder.Register<ManageDeleveryService>().As<IManageDeleveryService>();
            builder.Register<ManageShortTitleService>().As<IManageShortTitleService>();
            builder.Register<ColumnShowsSetService>().As<IColumnShowsSetService>();
            //[not built] builder.Register<BatchDeleteOrderService>().As<IBatchDeleteOrderService>();
            builder.Register<ExportOrderService>().As<IExportOrderService>();
            builder.Register<BuyerMessageService>().As<IBuyerMessageService>();
            builder.Register<ChooseDiffPeopleService>().As<IChooseDiffPeopleService>();
            builder.Register<BillOfLoadingService>().As<IBillOfLoadingService>();
            builder.Register<BatchSendItemService>().As<IBatchSendItemService>();
            builder.Register<BatchTradeRateService>().As<IBatchTradeRateService>();
            // The implementation and interface names differ here. InvoiceTmpService is bound to
            // IInvoiceTemService, not to a name ending in Tmp, so code must request
            // IInvoiceTemService.
            //[not built] builder.Register<InvoiceTmpService>().As<IInvoiceTemService>();
            builder.Register<ShipTemplateService>().As<IShipTemplateService>();
            builder.Register<PrintSetService>().As<IPrintSetService>();
            builder.Register<UserConfigService>().As<IUserConfigService>();
            builder.Register<ChoosePrinterAndTmpService>().As<IChoosePrinterAndTmpService>();
            builder.Register<ChooseSalerService>().As<IChooseSalerService>();
            //[not built] builder.Register<DeleverBillSetCntService>().As<IDeleverBillSetCntService>();
            builder.Register<DownloadDeleveryByShopService>().As<IDownloadDeleveryByShopService>();
            // Order printing is split across three services: delivery, logistics for several
            // parcels, and logistics for a single parcel. Each has its own interface, so callers
            // pick one by requesting that interface.
            builder.Register<OrdersPrintDeliveryService>().As<IOrdersPrintDeliveryService>();
            //[not built] builder.Register<OrdersPrintLogisticsPluralityService>().As<IOrdersPrintLogisticsPluralityService>();
            builder.Register<OrdersPrintLogisticsSingleService>().As<IOrdersPrintLogisticsSingleService>();
            // The print base services are mapped as services in their own right, behind their own
            // interfaces. Callers can request them directly, separately from the order-printing
            // services above.
            builder.Register<PrintDeleverBaseService>().As<IPrintDeleverBaseService>();
            builder.Register<PrintLogisticsBaseService>().As<IPrintLogisticsBaseService>();
            builder.Register<ToolService>().As<IToolService>();
            // GetGoodsPrintService and GetGoodsPrintBaseService are two separate mappings,
            // following the same split as the print base services.
            builder.Register<GetGoodsPrintService>().As<IGetGoodsPrintService>();
            builder.Register<GetGoodsPrintBaseService>().As<IGetGoodsPrintBaseService>();
            builder.Register<OrderEnterService>().As<IOrderEnterService>();
            builder.Register<FieldUpOnService>().As<IFieldUpOnService>();
            builder.Register<BackUpOrderDataService>().As<IBackUpOrderDataService>();
            // BatchDeleteOrderListService is separate from BatchDeleteOrderService, matching the
            // two distinct Dao and presenter pairs.
            builder.Register<BatchDeleteOrderListService>().As<IBatchDeleteOrderListService>();
        }
    }
}
