using Autofac.Builder;
using jalrero.WeldeNo.Dao;
using jalrero.WeldeNo.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.WeldeNo.Register
{
    /// <summary>
    /// Maps each data-access class under jalrero.WeldeNo.Dao to its interface in
    /// jalrero.WeldeNo.IDao. Code that depends on one of these interfaces can only be given
    /// an implementation if a line here maps it, so add a line whenever a new Dao pair is
    /// introduced.
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// 添加服务注册。
        /// </summary>
        /// <param name="builder">注册构建器。</param>
        public void AddRegister(ContainerBuilder builder)
        {
            // Each line pairs one concrete Dao with exactly one interface. The concrete type must
            // implement the interface named in As, or the mapping fails when that interface is
            // requested.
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
            builder.Register<FieldUpOnDao>().As<IFieldUpOnDao>();
            builder.Register<BackUpOrderDataDao>().As<IBackUpOrderDataDao>();
            // BatchDeleteOrderListDao and BatchDeleteOrderDao sit behind separate interfaces.
            // Renaming one must not merge them into a single mapping.
            builder.Register<BatchDeleteOrderListDao>().As<IBatchDeleteOrderListDao>();
        }
    }
}
