// The tool's registers (no 1号店 part holds them): each Dao of the tool that builds, bound to its interface, as the other order tools'
// registers do, its services and presenters (the start's ToolPresenter, written, and the short titles'); the shell's ContainerBuilderFactory
// finds them when it loads Tool/YHDORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.YHDOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.YHDOrderPrint.Dao.BatchDeleteOrderDao>().As<jalrero.YHDOrderPrint.IDao.IBatchDeleteOrderDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.BatchDeleteOrderListDao>().As<jalrero.YHDOrderPrint.IDao.IBatchDeleteOrderListDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.BatchEditPrintInfoDao>().As<jalrero.YHDOrderPrint.IDao.IBatchEditPrintInfoDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.BatchEditSalerInfoDao>().As<jalrero.YHDOrderPrint.IDao.IBatchEditSalerInfoDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.BatchEditSellerNoteDao>().As<jalrero.YHDOrderPrint.IDao.IBatchEditSellerNoteDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.BatchSendItemDao>().As<jalrero.YHDOrderPrint.IDao.IBatchSendItemDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.BatchTradeRateDao>().As<jalrero.YHDOrderPrint.IDao.IBatchTradeRateDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.BillOfLoadingDao>().As<jalrero.YHDOrderPrint.IDao.IBillOfLoadingDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.BillOrderSortSettingDao>().As<jalrero.YHDOrderPrint.IDao.IBillOrderSortSettingDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.ChooseDiffPeopleDao>().As<jalrero.YHDOrderPrint.IDao.IChooseDiffPeopleDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.ChoosePrinterAndTmpDao>().As<jalrero.YHDOrderPrint.IDao.IChoosePrinterAndTmpDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.ChooseSalerDao>().As<jalrero.YHDOrderPrint.IDao.IChooseSalerDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.ColumnShowsSetDao>().As<jalrero.YHDOrderPrint.IDao.IColumnShowsSetDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.DownloadDeleveryByShopDao>().As<jalrero.YHDOrderPrint.IDao.IDownloadDeleveryByShopDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.ExportOrderDao>().As<jalrero.YHDOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.YHDOrderPrint.IDao.IInvoiceTmpDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.ManageDeleveryDao>().As<jalrero.YHDOrderPrint.IDao.IManageDeleveryDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.ManageShortTitleDao>().As<jalrero.YHDOrderPrint.IDao.IManageShortTitleDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.OrdersPrintDao>().As<jalrero.YHDOrderPrint.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.PrintSetDao>().As<jalrero.YHDOrderPrint.IDao.IPrintSetDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.ShipTemplateDao>().As<jalrero.YHDOrderPrint.IDao.IShipTemplateDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.ToolDao>().As<jalrero.YHDOrderPrint.IDao.IToolDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.UserConfigDao>().As<jalrero.YHDOrderPrint.IDao.IUserConfigDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.DownloadOfYhdOrderDetailDao>().As<jalrero.YHDOrderPrint.IDao.IDownloadOfYhdOrderDetailDao>();
            builder.Register<jalrero.YHDOrderPrint.Dao.OrderListDao>().As<jalrero.YHDOrderPrint.IDao.IOrderListDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.YHDOrderPrint.Service.DownloadOfYhdOrderDetailService>().As<jalrero.YHDOrderPrint.IService.IDownloadBaseService>();
            builder.Register<jalrero.YHDOrderPrint.Service.ManageShortTitleService>().As<jalrero.YHDOrderPrint.IService.IManageShortTitleService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.YHDOrderPrint.Presenter.ToolPresenter>().As<jalrero.YHDOrderPrint.IPresenter.IToolPresenter>();
            builder.Register<jalrero.YHDOrderPrint.Presenter.ManageShortTitlePresenter>().As<jalrero.YHDOrderPrint.IPresenter.IManageShortTitlePresenter>();
        }
    }
}
