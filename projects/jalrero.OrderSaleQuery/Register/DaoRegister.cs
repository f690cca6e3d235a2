/*
 * Binds each data-access class of the order sale query module to its own interface on an Autofac
 * ContainerBuilder, so callers resolve the interface instead of naming the class. AddRegister only
 * adds registrations, so it must run before the builder is built. Every interface appears once, so
 * line order does not decide which class is served.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.Dao;

namespace jalrero.OrderSaleQuery.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // As<T> exposes only the interface, so resolving a concrete type such as
            // BatchEditPrintInfoDao directly will not match this registration.
            builder.Register<BatchEditPrintInfoDao>().As<IBatchEditPrintInfoDao>();
            builder.Register<BatchEditSellerNoteDao>().As<IBatchEditSellerNoteDao>();
            builder.Register<BatchEditSalerInfoDao>().As<IBatchEditSalerInfoDao>();

            builder.Register<OrderListDao>().As<IOrderListDao>();

            builder.Register<ManageDeleveryDao>().As<IManageDeleveryDao>();
            builder.Register<ManageShortTitleDao>().As<IManageShortTitleDao>();

            builder.Register<ColumnShowsSetDao>().As<IColumnShowsSetDao>();

            builder.Register<BatchDeleteOrderDao>().As<IBatchDeleteOrderDao>();

            builder.Register<ExportOrderDao>().As<IExportOrderDao>();

            builder.Register<BatchSendItemDao>().As<IBatchSendItemDao>();

            builder.Register<BatchTradeRateDao>().As<IBatchTradeRateDao>();

            builder.Register<PrintSetDao>().As<IPrintSetDao>();

            builder.Register<ShipTemplateDao>().As<IShipTemplateDao>();

            builder.Register<UserConfigDao>().As<IUserConfigDao>();

            builder.Register<InvoiceTmpDao>().As<IInvoiceTmpDao>();
            builder.Register<ChoosePrinterAndTmpDao>().As<IChoosePrinterAndTmpDao>();

            builder.Register<ChooseSalerDao>().As<IChooseSalerDao>();

            builder.Register<ChooseDiffPeopleDao>().As<IChooseDiffPeopleDao>();

            builder.Register<BillOfLoadingDao>().As<IBillOfLoadingDao>();

            builder.Register<DownloadDeleveryByShopDao>().As<IDownloadDeleveryByShopDao>();

            builder.Register<OrdersPrintDao>().As<IOrdersPrintDao>();

            builder.Register<ToolDao>().As<IToolDao>();
            builder.Register<OrderEnterDao>().As<IOrderEnterDao>();
            // Adding a second class for an interface already listed makes Autofac serve the last
            // one registered, so swap a DAO by editing its line rather than adding one.
            builder.Register<JDWaybillDao>().As<IJDWaybillDao>();
        }
    }
}
