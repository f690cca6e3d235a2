using Autofac.Builder;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.Presenter;
using Renrafen.ToolBox.Common;

namespace jalrero.WeldeNo.Register
{
    /// <summary>
    /// Maps each screen-logic presenter under jalrero.WeldeNo.Presenter to its interface in
    /// jalrero.WeldeNo.IPresenter. Forms that ask for a presenter interface can only receive
    /// one that is listed here.
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// 添加服务注册。
        /// </summary>
        /// <param name="builder">注册构建器。</param>
        public void AddRegister(ContainerBuilder builder)
        {
            // One line per presenter, each bound to a single interface. The concrete presenter
            // must implement that interface.
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<StartOrderPrintPresenter>().As<IStartOrderPrintPresenter>();
            builder.Register<BatchEditPrintInfoPresenter>().As<IBatchEditPrintInfoPresenter>();
            builder.Register<BatchEditSellerNotePresenter>().As<IBatchEditSellerNotePresenter>();
            builder.Register<OrderListPresenter>().As<IOrderListPresenter>();
            builder.Register<BatchEditSalerInfoPresenter>().As<IBatchEditSalerInfoPresenter>();
            builder.Register<ManageDeleveryPresenter>().As<IManageDeleveryPresenter>();
            builder.Register<ManageShortTitlePresenter>().As<IManageShortTitlePresenter>();
            builder.Register<ColumnShowsSetPresenter>().As<IColumnShowsSetPresenter>();
            //[not built] builder.Register<BatchDeleteOrderPresenter>().As<IBatchDeleteOrderPresenter>();
            builder.Register<ExportOrderPresenter>().As<IExportOrderPresenter>();
            // BuyerMessagePresenter has no Dao counterpart in DaoRegister. Any collaborators it
            // takes must therefore come from the Service or other registrations.
            builder.Register<BuyerMessagePresenter>().As<IBuyerMessagePresenter>();
            //[not built] builder.Register<ChooseDiffPeoplePresenter>().As<IChooseDiffPeoplePresenter>();
            builder.Register<BillOfLoadingPresenter>().As<IBillOfLoadingPresenter>();
            builder.Register<BatchSendItemPresenter>().As<IBatchSendItemPresenter>();
            builder.Register<BatchTradeRatePresenter>().As<IBatchTradeRatePresenter>();
            builder.Register<PrintSetPresenter>().As<IPrintSetPresenter>();
            builder.Register<InvoiceTemplateManagePresenter>().As<IInvoiceTemplateManagePresenter>();
            builder.Register<ShipTmpAndLogisticNoPresenter>().As<IShipTmpAndLogisticNoPresenter>();
            builder.Register<ChoosePrinterAndTmpPresenter>().As<IChoosePrinterAndTmpPresenter>();
            builder.Register<ChooseSalerPresenter>().As<IChooseSalerPresenter>();
            // DeleverBillSetCntPresenter, AddDzmdInfoPresenter, LogisticsNoCountPresenter,
            // CancelLogiscticsNoPresenter and EditMerchantCodePresenter have no Dao mapping under
            // matching names. Keep their interface names exactly as spelled, including Delever and
            // Logisctics, because these are the real type names.
            //[not built] builder.Register<DeleverBillSetCntPresenter>().As<IDeleverBillSetCntPresenter>();
            builder.Register<DownloadDeleveryByShopPresenter>().As<IDownloadDeleveryByShopPresenter>();
            // The one IOrdersPrintPresenter mapping stands in front of several order-printing
            // services registered in ServiceRegister.
            builder.Register<OrdersPrintPresenter>().As<IOrdersPrintPresenter>();
            builder.Register<AddDzmdInfoPresenter>().As<IAddDzmdInfoPresenter>();
            builder.Register<OrderEnterPresenter>().As<IOrderEnterPresenter>();
            //[not built] builder.Register<LogisticsNoCountPresenter>().As<ILogisticsNoCountPresenter>();
            //[not built] builder.Register<CancelLogiscticsNoPresenter>().As<ICancelLogiscticsNoPresenter>();
            builder.Register<EditMerchantCodePresenter>().As<IEditMerchantCodePresenter>();
            builder.Register<BackUpOrderDataPresenter>().As<IBackUpOrderDataPresenter>();
            builder.Register<BatchDeleteOrderListPresenter>().As<IBatchDeleteOrderListPresenter>();
        }
    }
}
