#region

using Autofac;
using Autofac.Builder;
using jalrero.XPOrderPrint.IPresenter;
using jalrero.XPOrderPrint.Presenter;
using Renrafen.ToolBox.Common;

#endregion

namespace jalrero.XPOrderPrint.Register
{
    /// <summary>
    /// Maps each screen's presenter interface to its concrete class, so screens ask the container
    /// for the interface and never construct presenters directly.
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// Called with the shared builder before the container is built. Registrations added after
        /// the build are not visible to resolution.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // Each presenter appears once here. A second registration for the same interface would
            // leave the choice between them to the container's rules, so add new screens as new
            // interface/class pairs.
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
            // The interface and class names are spelled differently here. The generic arguments,
            // not the names, decide the pairing, so keep both spellings when renaming either type.
            builder.Register<DownloadOfOrderDetailPrensenter>().As<IDownloadOfOrderDetailPresenter>();
            // Same as above: the class and interface keep their own spelling, and renaming one
            // without the other breaks compilation of this registration.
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
            builder.Register<ZhuzhuExpresCheckPresenter>().As<IZhuzhuExpresCheckPresenter>();
            builder.Register<EditMerchantCodePresenter>().As<IEditMerchantCodePresenter>();
        }
    }
}
