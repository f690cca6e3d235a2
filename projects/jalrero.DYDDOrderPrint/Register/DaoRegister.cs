// DaoRegister: binds this tool's dao classes to their interfaces for the shell's container (the shell runs every IRegisterBase of the tool folder);
// the tool has no register part of its own. Written as the other order tools' registers (e.g. part 179); only the classes that are built.
using Autofac.Builder;
using jalrero.DYDDOrderPrint.Dao;
using jalrero.DYDDOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<EncryptAndDecryptDataDao>().As<IEncryptAndDecryptDataDao>();
            builder.Register<OrderListDao>().As<IOrderListDao>();
            builder.Register<ManageDeleveryDao>().As<IManageDeleveryDao>();
            builder.Register<UserConfigDao>().As<IUserConfigDao>();
            builder.Register<ToolDao>().As<IToolDao>();
            builder.Register<ColumnShowsSetDao>().As<IColumnShowsSetDao>();
            builder.Register<BatchDeleteOrderDao>().As<IBatchDeleteOrderDao>();
            builder.Register<BatchEditSellerNoteDao>().As<IBatchEditSellerNoteDao>();
            builder.Register<ChooseDiffPeopleDao>().As<IChooseDiffPeopleDao>();
            builder.Register<DistrictScreeningDao>().As<IDistrictScreeningDao>();
            builder.Register<ExportOrderDao>().As<IExportOrderDao>();
            builder.Register<BillOrderExpressCheckDao>().As<IBillOrderExpressCheckDao>();
            builder.Register<DownloadOfDYDDOrderDetailDao>().As<IDownloadOfDYDDDetailDao>();
            builder.Register<EncryptAndDecryptDataDao>().As<IDecryptAndEncryptMsgDao>();
            builder.Register<ShipTemplateDao>().As<IShipTemplateDao>();
            builder.Register<PrintSetDao>().As<IPrintSetDao>();
            builder.Register<BatchSendItemDao>().As<IBatchSendItemDao>();
            builder.Register<BatchEditPrintInfoDao>().As<IBatchEditPrintInfoDao>();
            builder.Register<ManageShortTitleDao>().As<IManageShortTitleDao>();
            builder.Register<DownloadDeleveryByShopDao>().As<IDownloadDeleveryByShopDao>();
            builder.Register<ChooseSalerDao>().As<IChooseSalerDao>();
            builder.Register<BillOfLoadingDao>().As<IBillOfLoadingDao>();
            builder.Register<BatchTradeRateDao>().As<IBatchTradeRateDao>();
            builder.Register<OrdersPrintDao>().As<IOrdersPrintDao>();
            builder.Register<ChoosePrinterAndTmpDao>().As<IChoosePrinterAndTmpDao>();
            builder.Register<BatchEditSalerInfoDao>().As<IBatchEditSalerInfoDao>();
            builder.Register<BatchDeleteOrderListDao>().As<IBatchDeleteOrderListDao>();
            builder.Register<BillOrderSortSettingDao>().As<IBillOrderSortSettingDao>();
        }
    }
}
