/*
 * Registers the module's presenter classes, each against its matching interface, on the Autofac
 * ContainerBuilder passed to AddRegister, so consumers resolve an interface such as
 * IOrderListPresenter rather than the class itself. It follows the same pattern as the DAO and
 * service registrars and holds no state. All its work happens in the single AddRegister call,
 * which has to come before the container is built.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.Presenter;
namespace jalrero.OrderSaleQuery.Register
{
    /// <summary>
    /// Implementing IRegisterBase lets this registrar be used the same way as DaoRegister and
    /// ServiceRegister, each adding its bindings to a ContainerBuilder.
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {        
        public void AddRegister(ContainerBuilder builder)
        {
            // Only the interface is exposed, so a presenter must be requested as IToolPresenter,
            // not as ToolPresenter.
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

            builder.Register<DeleverBillSetCntPresenter>().As<IDeleverBillSetCntPresenter>();

            builder.Register<DownloadDeleveryByShopPresenter>().As<IDownloadDeleveryByShopPresenter>();

            builder.Register<OrdersPrintPresenter>().As<IOrdersPrintPresenter>();
            builder.Register<AddDzmdInfoPresenter>().As<IAddDzmdInfoPresenter>();
            builder.Register<OrderEnterPresenter>().As<IOrderEnterPresenter>();
            // Each interface appears once in this method. If the same presenter interface were
            // also bound in another registrar, Autofac would serve whichever registration was
            // added last.
            builder.Register<EditMerchantCodePresenter>().As<IEditMerchantCodePresenter>();
        }
    }
}
