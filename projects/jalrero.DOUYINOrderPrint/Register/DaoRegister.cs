// DaoRegister: binds this tool's dao classes to their interfaces for the shell's container (the shell runs every IRegisterBase of the tool folder);
// the tool has no register part of its own. Written as the other order tools' registers (e.g. part 179); only the classes that are built.
using Autofac.Builder;
using jalrero.DOUYINOrderPrint.Dao;
using jalrero.DOUYINOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<EncryptAndDecryptDataDao>().As<IEncryptAndDecryptDataDao>();
            builder.Register<BatchEditSalerInfoDao>().As<IBatchEditSalerInfoDao>();
            builder.Register<BatchDeleteOrderListDao>().As<IBatchDeleteOrderListDao>();
            builder.Register<BatchSendItemDao>().As<IBatchSendItemDao>();
            builder.Register<BatchEditSellerNoteDao>().As<IBatchEditSellerNoteDao>();
            builder.Register<BillOrderExpressCheckDao>().As<IBillOrderExpressCheckDao>();
            builder.Register<OrderListDao>().As<IOrderListDao>();
            builder.Register<ManageDeleveryDao>().As<IManageDeleveryDao>();
            builder.Register<BacthAddressConfirmDao>().As<IBacthAddressConfirmDao>();
            builder.Register<UserConfigDao>().As<IUserConfigDao>();
            builder.Register<ToolDao>().As<IToolDao>();
            builder.Register<BatchDeleteOrderDao>().As<IBatchDeleteOrderDao>();
            builder.Register<ManageShortTitleDao>().As<IManageShortTitleDao>();
            builder.Register<DownloadOfBRINERENOrderDetailDao>().As<IDownloadOfBRINERENDetailDao>();
            builder.Register<DownloadDeleveryByShopDao>().As<IDownloadDeleveryByShopDao>();
            builder.Register<ChooseDiffPeopleDao>().As<IChooseDiffPeopleDao>();
            builder.Register<BillOrderSortSettingDao>().As<IBillOrderSortSettingDao>();
            builder.Register<BillOfLoadingDao>().As<IBillOfLoadingDao>();
            builder.Register<DistrictScreeningDao>().As<IDistrictScreeningDao>();
            builder.Register<InvoiceTmpDao>().As<IInvoiceTmpDao>();
            builder.Register<BatchTradeRateDao>().As<IBatchTradeRateDao>();
            builder.Register<ChooseSalerDao>().As<IChooseSalerDao>();
            builder.Register<ShipTemplateDao>().As<IShipTemplateDao>();
            builder.Register<BatchEditPrintInfoDao>().As<IBatchEditPrintInfoDao>();
            builder.Register<PrintSetDao>().As<IPrintSetDao>();
            builder.Register<ColumnShowsSetDao>().As<IColumnShowsSetDao>();
            builder.Register<ExportOrderDao>().As<IExportOrderDao>();
            builder.Register<ChoosePrinterAndTmpDao>().As<IChoosePrinterAndTmpDao>();
            builder.Register<DistributeOrderDao>().As<IDistributeOrderDao>();
            builder.Register<OrdersPrintDao>().As<IOrdersPrintDao>();
        }
    }
}
