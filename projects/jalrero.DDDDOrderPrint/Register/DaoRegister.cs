// DaoRegister: binds this tool's dao classes to their interfaces for the shell's container (the shell runs every IRegisterBase of the tool folder);
// the tool has no register part of its own. Written as the other order tools' registers (e.g. part 179); only the classes that are built.
using Autofac.Builder;
using jalrero.DDDDOrderPrint.Dao;
using jalrero.DDDDOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.DDDDOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolDao>().As<IToolDao>();
            builder.Register<DownloadOfPDDDetailDao>().As<IDownloadOfPDDDetailDao>();
            builder.Register<BatchDeleteOrderListDao>().As<IBatchDeleteOrderListDao>();
            builder.Register<ManageShortTitleDao>().As<IManageShortTitleDao>();
            builder.Register<BillOrderExpressSearchDao>().As<IBillOrderExpressSearchDao>();
            builder.Register<ExportOrderDao>().As<IExportOrderDao>();
            builder.Register<InvoiceTmpDao>().As<IInvoiceTmpDao>();
            builder.Register<JDWaybillDao>().As<IJDWaybillDao>();
            builder.Register<BatchEditSellerNoteDao>().As<IBatchEditSellerNoteDao>();
            builder.Register<ShipTemplateDao>().As<IShipTemplateDao>();
            builder.Register<PrintSetDao>().As<IPrintSetDao>();
            builder.Register<OrderListDao>().As<IOrderListDao>();
            builder.Register<BillOrderExpressCheckDao>().As<IBillOrderExpressCheckDao>();
            builder.Register<ColumnShowsSetDao>().As<IColumnShowsSetDao>();
            builder.Register<ManageDeleveryDao>().As<IManageDeleveryDao>();
            builder.Register<DownloadDeleveryByShopDao>().As<IDownloadDeleveryByShopDao>();
            builder.Register<OrdersPrintDao>().As<IOrdersPrintDao>();
            builder.Register<ChooseSalerDao>().As<IChooseSalerDao>();
            builder.Register<BatchDeleteOrderDao>().As<IBatchDeleteOrderDao>();
            builder.Register<BatchSendItemDao>().As<IBatchSendItemDao>();
            builder.Register<BatchEditPrintInfoDao>().As<IBatchEditPrintInfoDao>();
            builder.Register<BatchMigrationOrderListDao>().As<IBatchMigrationOrderListDao>();
            builder.Register<BatchTradeRateDao>().As<IBatchTradeRateDao>();
            builder.Register<BatchEditSalerInfoDao>().As<IBatchEditSalerInfoDao>();
            builder.Register<BackUpOrderDataDao>().As<IBackUpOrderDataDao>();
            builder.Register<BillOfLoadingDao>().As<IBillOfLoadingDao>();
            builder.Register<BillOrderSortSettingDao>().As<IBillOrderSortSettingDao>();
            builder.Register<ChooseDiffPeopleDao>().As<IChooseDiffPeopleDao>();
            builder.Register<ChoosePrinterAndTmpDao>().As<IChoosePrinterAndTmpDao>();
        }
    }
}
