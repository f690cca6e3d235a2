/*
 * Binds each data-access class of the order-print program to its interface on an Autofac
 * ContainerBuilder, one registration per interface. AddRegister only adds bindings to the builder
 * it is handed and builds or resolves nothing, so the classes are created later from whatever
 * container that builder produces. Together with the presenter and service registrars in this
 * folder, it supplies one layer of the program's bindings through the same IRegisterBase method.
 */
using Autofac.Builder;
using jalrero.PDDOrderPrint.Dao;
using jalrero.PDDOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.Register
{
    public class DaoRegister:IRegisterBase
    {
        /// <summary>
        /// Fulfils IRegisterBase by pairing each concrete class with the interface callers resolve
        /// it by. Every interface here appears exactly once, so registration order does not change
        /// which class a lookup returns.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // A class left out of this list cannot be resolved through its interface from this
            // registrar. A new data-access class therefore needs its own line in the same
            // Register-then-As form.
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

            // The interface name leaves out the word Order that the class name has, so consumers
            // must ask for IDownloadOfPDDDetailDao exactly as spelled here.
            builder.Register<DownloadOfPDDOrderDetailDao>().As<IDownloadOfPDDDetailDao>();

            builder.Register<DownloadDeleveryByShopDao>().As<IDownloadDeleveryByShopDao>();

            builder.Register<OrdersPrintDao>().As<IOrdersPrintDao>();

            builder.Register<ToolDao>().As<IToolDao>();

            builder.Register<BatchDeleteOrderListDao>().As<IBatchDeleteOrderListDao>();

            builder.Register<BillOrderSortSettingDao>().As<IBillOrderSortSettingDao>();

            builder.Register<BackUpOrderDataDao>().As<IBackUpOrderDataDao>();

            builder.Register<BillOrderExpressCheckDao>().As<IBillOrderExpressCheckDao>();

            builder.Register<JDWaybillDao>().As<IJDWaybillDao>();

            builder.Register<BatchMigrationOrderListDao>().As<IBatchMigrationOrderListDao>();

            builder.Register<RemoteAreaSetDao>().As<IRemoteAreaSetDao>();

            builder.Register<DistrictScreeningDao>().As<IDistrictScreeningDao>();

        }
    }
}
