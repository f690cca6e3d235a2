/*
 * Registers the module's service classes on an Autofac ContainerBuilder, binding each class to one
 * interface so other components resolve services by interface. AddRegister holds no state and only
 * adds registrations, so it has to run before the container is built. Each interface is bound once
 * here, so the order of the lines does not change which class answers a request.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.Service;
namespace jalrero.OrderSaleQuery.Register
{
    /// <summary>
    /// Like DaoRegister and PresenterRegister, this implements IRegisterBase with one AddRegister
    /// method that writes into the given builder.
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {        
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

            // The class and interface names differ here: InvoiceTmpService is served only to code
            // that asks for IInvoiceTemService, so renaming either side means updating this line.
            builder.Register<InvoiceTmpService>().As<IInvoiceTemService>();

            builder.Register<ShipTemplateService>().As<IShipTemplateService>();

            builder.Register<PrintSetService>().As<IPrintSetService>();

            builder.Register<UserConfigService>().As<IUserConfigService>();

            builder.Register<ChoosePrinterAndTmpService>().As<IChoosePrinterAndTmpService>();

            builder.Register<ChooseSalerService>().As<IChooseSalerService>();

            builder.Register<DeleverBillSetCntService>().As<IDeleverBillSetCntService>();

            builder.Register<DownloadDeleveryByShopService>().As<IDownloadDeleveryByShopService>();

            builder.Register<OrdersPrintDeliveryService>().As<IOrdersPrintDeliveryService>();
            builder.Register<OrdersPrintLogisticsPluralityService>().As<IOrdersPrintLogisticsPluralityService>();
            builder.Register<CaiNiaoPrintSetService>().As<ICaiNiaoPrintSetService>();
            builder.Register<OrdersPrintLogisticsSingleService>().As<IOrdersPrintLogisticsSingleService>();
            
            // The base print services get interfaces of their own, so a request for
            // IPrintDeleverBaseService or IPrintLogisticsBaseService returns these classes, never
            // one of the OrdersPrint services bound above.
            builder.Register<PrintDeleverBaseService>().As<IPrintDeleverBaseService>();
            builder.Register<PrintLogisticsBaseService>().As<IPrintLogisticsBaseService>();
            builder.Register<ToolService>().As<IToolService>();
            builder.Register<GetGoodsPrintService>().As<IGetGoodsPrintService>();
            builder.Register<GetGoodsPrintBaseService>().As<IGetGoodsPrintBaseService>();
            builder.Register<OrderEnterService>().As<IOrderEnterService>();
        }
    }
}
