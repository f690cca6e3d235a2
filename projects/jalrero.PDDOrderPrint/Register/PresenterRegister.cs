/*
 * Registers the program's presenters on the Autofac builder, each under the interface its callers
 * resolve. Like the other registrars, it implements IRegisterBase and only records bindings. The
 * presenters themselves are created later, when the built container resolves them. Each presenter
 * interface is bound exactly once, so no registration here overrides another.
 */
using Autofac.Builder;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.Presenter;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
           
            // If an interface were registered twice, Autofac would by default hand out the later
            // registration. A new presenter therefore needs its own interface rather than reusing
            // one of these.
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<StartOrderPrintPresenter>().As<IStartOrderPrintPresenter>();



            builder.Register<BatchEditPrintInfoPresenter>().As<IBatchEditPrintInfoPresenter>();

            builder.Register<BatchEditSellerNotePresenter>().As<IBatchEditSellerNotePresenter>();

            builder.Register<OrderListPresenter>().As<IOrderListPresenter>();

            builder.Register<BatchEditSalerInfoPresenter>().As<IBatchEditSalerInfoPresenter>();

            builder.Register<ManageDeleveryPresenter>().As<IManageDeleveryPresenter>();

            builder.Register<ManageShortTitlePresenter>().As<IManageShortTitlePresenter>();

            builder.Register<ColumnShowsSetPresenter>().As<IColumnShowsSetPresenter>();

            builder.Register<BatchDeleteOrderPresenter>().As<IBatchDeleteOrderPresenter>();

            builder.Register<ExportOrderPresenter>().As<IExportOrderPresenter>();

            builder.Register<BuyerMessagePresenter>().As<IBuyerMessagePresenter>();


            builder.Register<ChooseDiffPeoplePresenter>().As<IChooseDiffPeoplePresenter>();

            builder.Register<BillOfLoadingPresenter>().As<IBillOfLoadingPresenter>();


            builder.Register<BatchSendItemPresenter>().As<IBatchSendItemPresenter>();

            builder.Register<BatchTradeRatePresenter>().As<IBatchTradeRatePresenter>();

            builder.Register<PrintSetPresenter>().As<IPrintSetPresenter>();
            builder.Register<InvoiceTemplateManagePresenter>().As<IInvoiceTemplateManagePresenter>();
            builder.Register<ShipTmpAndLogisticNoPresenter>().As<IShipTmpAndLogisticNoPresenter>();

            builder.Register<ChoosePrinterAndTmpPresenter>().As<IChoosePrinterAndTmpPresenter>();

            builder.Register<ChooseSalerPresenter>().As<IChooseSalerPresenter>();

            // Class and interface are spelled differently here. The class is
            // DownloadOfOrderDetailPrensenter and the interface is
            // IDownloadOfOrderDetailPresenter, and callers resolve only by the interface name.
            builder.Register<DownloadOfOrderDetailPrensenter>().As<IDownloadOfOrderDetailPresenter>();

            // Class and interface both carry the spelling Prensernter, so a search using the usual
            // spelling will not find this pair.
            builder.Register<OrderConditionPrensernter>().As<IOrderConditionPrensernter>();

            builder.Register<DeleverBillSetCntPresenter>().As<IDeleverBillSetCntPresenter>();

            builder.Register<DownloadDeleveryByShopPresenter>().As<IDownloadDeleveryByShopPresenter>();

            builder.Register<OrdersPrintPresenter>().As<IOrdersPrintPresenter>();

            builder.Register<AddDzmdInfoPresenter>().As<IAddDzmdInfoPresenter>();

            builder.Register<BatchDeleteOrderListPresenter>().As<IBatchDeleteOrderListPresenter>();

            builder.Register<BillOrderSortSettingPresenter>().As<IBillOrderSortSettingPresenter>();

            builder.Register<BackUpOrderDataPresenter>().As<IBackUpOrderDataPresenter>();

            builder.Register<BillOrderExpressCheckPresenter>().As<IBillOrderExpressCheckPresenter>();

            builder.Register<BillOrderExpressSearchPresenter>().As<IBillOrderExpressSearchPresenter>();

            // The presenter is spelled ZhuzhuExpresCheck, while the service in ServiceRegister is
            // spelled ZhuzhuExpressCheck. Use the exact name when searching for either one.
            builder.Register<ZhuzhuExpresCheckPresenter>().As<IZhuzhuExpresCheckPresenter>();

            builder.Register<EditMerchantCodePresenter>().As<IEditMerchantCodePresenter>();

            builder.Register<BatchMigrationOrderListPresenter>().As<IBatchMigrationOrderListPresenter>();

            builder.Register<RemoteAreaSetPresenter>().As<IRemoteAreaSetPresenter>();

            builder.Register<DistrictScreeningPresenter>().As<IDistrictScreeningPresenter>();

            // Class and interface share the Presnter spelling. Renaming either type without
            // updating this line stops the file from compiling.
            builder.Register<UploadExtraLogisticsPresnter>().As<IUploadExtraLogisticsPresnter>();
        }
    }
}
