/*
 * Registers the service layer on the Autofac builder, binding each service class to one interface.
 * One exception is a keyed registration for downloading order details. That download service is
 * stored under a name taken from an enum member, so it is looked up by that key rather than by
 * interface alone. As with the other registrars, AddRegister only adds bindings to the builder
 * passed in.
 */
using Autofac.Builder;
using jalrero.PDDOrderPrint.DbEntity.Enum;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.Service;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.Register
{
    public class ServiceRegister : IRegisterBase
    {
        /// <summary>
        /// Every interface bound below appears exactly once. The keyed IDownloadBaseService entry
        /// is the only registration that also carries a name.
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

            // The interface name differs from the class name. Callers ask for IInvoiceTemService,
            // so the mismatch has to stay as it is.
            //[not built] builder.Register<InvoiceTmpService>().As<IInvoiceTemService>();

            builder.Register<ShipTemplateService>().As<IShipTemplateService>();

            builder.Register<PrintSetService>().As<IPrintSetService>();

            builder.Register<UserConfigService>().As<IUserConfigService>();
            builder.Register<ChoosePrinterAndTmpService>().As<IChoosePrinterAndTmpService>();
            builder.Register<ChooseSalerService>().As<IChooseSalerService>();

            // The key is DownloadOrderSysTypeEnum.PDD.ToString(), and ToString on an enum gives
            // the member name, so the key is the text PDD. A lookup must pass that same string.
            // Renaming the enum member changes the key, while any lookup that hard-codes PDD keeps
            // the old text.
            builder.Register<DownloadOfPDDOrderDetailService>().As<IDownloadBaseService>().Named(DownloadOrderSysTypeEnum.PDD.ToString());

            // This is a different interface from the keyed IDownloadBaseService above, so both can
            // be bound without conflicting.
            //[not built] builder.Register<DownloadOfOrderDetailService>().As<IDownloadOfOrderDetailService>();

            builder.Register<DeleverBillSetCntService>().As<IDeleverBillSetCntService>();

            builder.Register<DownloadDeleveryByShopService>().As<IDownloadDeleveryByShopService>();

            // The delivery, plural-logistics and single-logistics print services each have their
            // own interface. A consumer picks one of them by asking for that interface.
            builder.Register<OrdersPrintDeliveryService>().As<IOrdersPrintDeliveryService>();

            builder.Register<OrdersPrintLogisticsPluralityService>().As<IOrdersPrintLogisticsPluralityService>();

            builder.Register<OrdersPrintLogisticsSingleService>().As<IOrdersPrintLogisticsSingleService>();

            // The two print base services are also bound under their own interfaces. Because each
            // interface here has a single binding, asking for IPrintDeleverBaseService returns
            // PrintDeleverBaseService itself and never one of the order-print services above.
            builder.Register<PrintDeleverBaseService>().As<IPrintDeleverBaseService>();

            builder.Register<PrintLogisticsBaseService>().As<IPrintLogisticsBaseService>();

            builder.Register<ToolService>().As<IToolService>();

            builder.Register<GetGoodsPrintService>().As<IGetGoodsPrintService>();

            // This follows the same pattern. GetGoodsPrintBaseService is reachable through
            // IGetGoodsPrintBaseService, separately from GetGoodsPrintService on the line above
            // it.
            builder.Register<GetGoodsPrintBaseService>().As<IGetGoodsPrintBaseService>();

            builder.Register<BatchDeleteOrderListService>().As<IBatchDeleteOrderListService>();

            builder.Register<BillOrderSortSettingService>().As<IBillOrderSortSettingService>();

            builder.Register<BackUpOrderDataService>().As<IBackUpOrderDataService>();

            builder.Register<BillOrderExpressCheckService>().As<IBillOrderExpressCheckService>();

            builder.Register<BillOrderExpressSearchService>().As<IBillOrderExpressSearchService>();

            builder.Register<ZhuzhuExpressCheckService>().As<IZhuzhuExpressCheckService>();

            builder.Register<BatchMigrationOrderListService>().As<IBatchMigrationOrderListService>();

            builder.Register<RemoteAreaSetService>().As<IRemoteAreaSetService>();

            builder.Register<DistrictScreeningService>().As<IDistrictScreeningService>();
        }

    }
}
