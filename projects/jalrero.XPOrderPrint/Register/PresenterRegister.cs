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
            // [not built]: the presenter is in no part of this tool and no job of its order list needs it
            // Each presenter appears once here. A second registration for the same interface would
            // leave the choice between them to the container's rules, so add new screens as new
            // interface/class pairs.
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            //[not built] builder.Register<StartOrderPrintPresenter>().As<IStartOrderPrintPresenter>();
            builder.Register<BatchEditPrintInfoPresenter>().As<IBatchEditPrintInfoPresenter>();
            builder.Register<BatchEditSellerNotePresenter>().As<IBatchEditSellerNotePresenter>();
            builder.Register<OrderListPresenter>().As<IOrderListPresenter>();
            //[not built] builder.Register<BatchEditSalerInfoPresenter>().As<IBatchEditSalerInfoPresenter>();
            //[not built] builder.Register<ManageDeleveryPresenter>().As<IManageDeleveryPresenter>();
            //[not built] builder.Register<ManageShortTitlePresenter>().As<IManageShortTitlePresenter>();
            //[not built] builder.Register<ColumnShowsSetPresenter>().As<IColumnShowsSetPresenter>();
            //[not built] builder.Register<BatchDeleteOrderPresenter>().As<IBatchDeleteOrderPresenter>();
            //[not built] builder.Register<ExportOrderPresenter>().As<IExportOrderPresenter>();
            //[not built] builder.Register<BuyerMessagePresenter>().As<IBuyerMessagePresenter>();
            //[not built] builder.Register<ChooseDiffPeoplePresenter>().As<IChooseDiffPeoplePresenter>();
            //[not built] builder.Register<BillOfLoadingPresenter>().As<IBillOfLoadingPresenter>();
            builder.Register<BatchSendItemPresenter>().As<IBatchSendItemPresenter>();
            //[not built] builder.Register<BatchTradeRatePresenter>().As<IBatchTradeRatePresenter>();
            //[not built] builder.Register<PrintSetPresenter>().As<IPrintSetPresenter>();
            //[not built] builder.Register<InvoiceTemplateManagePresenter>().As<IInvoiceTemplateManagePresenter>();
            //[not built] builder.Register<ShipTmpAndLogisticNoPresenter>().As<IShipTmpAndLogisticNoPresenter>();
            //[not built] builder.Register<ChoosePrinterAndTmpPresenter>().As<IChoosePrinterAndTmpPresenter>();
            builder.Register<ChooseSalerPresenter>().As<IChooseSalerPresenter>();
            // The interface and class names are spelled differently here. The generic arguments,
            // not the names, decide the pairing, so keep both spellings when renaming either type.
            //[not built] builder.Register<DownloadOfOrderDetailPrensenter>().As<IDownloadOfOrderDetailPresenter>();
            // Same as above: the class and interface keep their own spelling, and renaming one
            // without the other breaks compilation of this registration.
            //[not built] builder.Register<OrderConditionPrensernter>().As<IOrderConditionPrensernter>();
            //[not built] builder.Register<DeleverBillSetCntPresenter>().As<IDeleverBillSetCntPresenter>();
            //[not built] builder.Register<DownloadDeleveryByShopPresenter>().As<IDownloadDeleveryByShopPresenter>();
            builder.Register<OrdersPrintPresenter>().As<IOrdersPrintPresenter>();
            //[not built] builder.Register<AddDzmdInfoPresenter>().As<IAddDzmdInfoPresenter>();
            //[not built] builder.Register<BatchDeleteOrderListPresenter>().As<IBatchDeleteOrderListPresenter>();
            builder.Register<BillOrderSortSettingPresenter>().As<IBillOrderSortSettingPresenter>();
            //[not built] builder.Register<BackUpOrderDataPresenter>().As<IBackUpOrderDataPresenter>();
            //[not built] builder.Register<BillOrderExpressCheckPresenter>().As<IBillOrderExpressCheckPresenter>();
            //[not built] builder.Register<BillOrderExpressSearchPresenter>().As<IBillOrderExpressSearchPresenter>();
            //[not built] builder.Register<ZhuzhuExpresCheckPresenter>().As<IZhuzhuExpresCheckPresenter>();
            //[not built] builder.Register<EditMerchantCodePresenter>().As<IEditMerchantCodePresenter>();
        }
    }
}
