#region

using Autofac;
using Autofac.Builder;
using jalrero.XPOrderPrint.Dao;
using jalrero.XPOrderPrint.IDao;
using Renrafen.ToolBox.Common;

#endregion

namespace jalrero.XPOrderPrint.Register
{
    /// <summary>
    /// Maps data-access interfaces to their implementations. Services receive these through the
    /// container, so swapping storage means changing only the class named here.
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// Runs on the same builder as the other registrations. A service depending on a
        /// data-access interface missing here fails only at resolution time.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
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

            // This data-access class is registered under a plain interface, not by name, unlike
            // its matching service, which is keyed by platform.
            builder.Register<DownloadOfPDDOrderDetailDao>().As<IDownloadOfPDDDetailDao>();
            builder.Register<DownloadDeleveryByShopDao>().As<IDownloadDeleveryByShopDao>();

            builder.Register<OrdersPrintDao>().As<IOrdersPrintDao>();

            builder.Register<ToolDao>().As<IToolDao>();

            builder.Register<BatchDeleteOrderListDao>().As<IBatchDeleteOrderListDao>();
            builder.Register<BillOrderSortSettingDao>().As<IBillOrderSortSettingDao>();
            builder.Register<BackUpOrderDataDao>().As<IBackUpOrderDataDao>();

            builder.Register<BillOrderExpressCheckDao>().As<IBillOrderExpressCheckDao>();
            // This interface has its own registration here. Its consumers need it present in the
            // container before they can be resolved.
            builder.Register<JDWaybillDao>().As<IJDWaybillDao>();
        }
    }
}
