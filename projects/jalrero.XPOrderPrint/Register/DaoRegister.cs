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
            // [not built]: the class, or a dao it takes, is in no part of this tool
            builder.Register<BatchEditPrintInfoDao>().As<IBatchEditPrintInfoDao>();
            builder.Register<BatchEditSellerNoteDao>().As<IBatchEditSellerNoteDao>();
            //[not built] builder.Register<BatchEditSalerInfoDao>().As<IBatchEditSalerInfoDao>();
            builder.Register<OrderListDao>().As<IOrderListDao>();
            //[not built] builder.Register<ManageDeleveryDao>().As<IManageDeleveryDao>();
            //[not built] builder.Register<ManageShortTitleDao>().As<IManageShortTitleDao>();
            //[not built] builder.Register<ColumnShowsSetDao>().As<IColumnShowsSetDao>();
            //[not built] builder.Register<BatchDeleteOrderDao>().As<IBatchDeleteOrderDao>();
            //[not built] builder.Register<ExportOrderDao>().As<IExportOrderDao>();
            //[not built] builder.Register<BatchSendItemDao>().As<IBatchSendItemDao>();
            //[not built] builder.Register<BatchTradeRateDao>().As<IBatchTradeRateDao>();
            builder.Register<PrintSetDao>().As<IPrintSetDao>();
            //[not built] builder.Register<ShipTemplateDao>().As<IShipTemplateDao>();
            //[not built] builder.Register<UserConfigDao>().As<IUserConfigDao>();
            //[not built] builder.Register<InvoiceTmpDao>().As<IInvoiceTmpDao>();
            //[not built] builder.Register<ChoosePrinterAndTmpDao>().As<IChoosePrinterAndTmpDao>();
            builder.Register<ChooseSalerDao>().As<IChooseSalerDao>();
            //[not built] builder.Register<ChooseDiffPeopleDao>().As<IChooseDiffPeopleDao>();
            //[not built] builder.Register<BillOfLoadingDao>().As<IBillOfLoadingDao>();

            // This data-access class is registered under a plain interface, not by name, unlike
            // its matching service, which is keyed by platform.
            builder.Register<DownloadOfPDDOrderDetailDao>().As<IDownloadOfPDDDetailDao>();
            //[not built] builder.Register<DownloadDeleveryByShopDao>().As<IDownloadDeleveryByShopDao>();

            //[not built] builder.Register<OrdersPrintDao>().As<IOrdersPrintDao>();

            builder.Register<ToolDao>().As<IToolDao>();

            //[not built] builder.Register<BatchDeleteOrderListDao>().As<IBatchDeleteOrderListDao>();
            builder.Register<BillOrderSortSettingDao>().As<IBillOrderSortSettingDao>();
            //[not built] builder.Register<BackUpOrderDataDao>().As<IBackUpOrderDataDao>();

            //[not built] builder.Register<BillOrderExpressCheckDao>().As<IBillOrderExpressCheckDao>();
            // This interface has its own registration here. Its consumers need it present in the
            // container before they can be resolved.
            //[not built] builder.Register<JDWaybillDao>().As<IJDWaybillDao>();
        }
    }
}
