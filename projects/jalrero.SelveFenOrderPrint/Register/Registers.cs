// The tool's registers (no part of this tool holds them): each Dao and each service of the tool bound to its interface, and its ToolPresenter,
// as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/WEIDIANORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.SelveFenOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.SelveFenOrderPrint.Dao.DownLoadOrderDetailDao>().As<jalrero.SelveFenOrderPrint.IDao.IDownLoadOrderDetailDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.OrdersPrintDao>().As<jalrero.SelveFenOrderPrint.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.OrderListDao>().As<jalrero.SelveFenOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.BatchSendItemDao>().As<jalrero.SelveFenOrderPrint.IDao.IBatchSendItemDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.BatchEditSellerNoteDao>().As<jalrero.SelveFenOrderPrint.IDao.IBatchEditSellerNoteDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.BatchEditPrintInfoDao>().As<jalrero.SelveFenOrderPrint.IDao.IBatchEditPrintInfoDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.BatchDeleteOrderDao>().As<jalrero.SelveFenOrderPrint.IDao.IBatchDeleteOrderDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.BatchDeleteOrderListDao>().As<jalrero.SelveFenOrderPrint.IDao.IBatchDeleteOrderListDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.ChooseSalerDao>().As<jalrero.SelveFenOrderPrint.IDao.IChooseSalerDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.BillOfLoadingDao>().As<jalrero.SelveFenOrderPrint.IDao.IBillOfLoadingDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.BillOrderSortSettingDao>().As<jalrero.SelveFenOrderPrint.IDao.IBillOrderSortSettingDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.ExportOrderDao>().As<jalrero.SelveFenOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.SelveFenOrderPrint.IDao.IInvoiceTmpDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.PrintSetDao>().As<jalrero.SelveFenOrderPrint.IDao.IPrintSetDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.ShipTemplateDao>().As<jalrero.SelveFenOrderPrint.IDao.IShipTemplateDao>();
            builder.Register<jalrero.SelveFenOrderPrint.Dao.ToolDao>().As<jalrero.SelveFenOrderPrint.IDao.IToolDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.SelveFenOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.SelveFenOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.BuyerMessageService>().As<jalrero.SelveFenOrderPrint.IService.IBuyerMessageService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.OrderListService>().As<jalrero.SelveFenOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.BatchSendItemService>().As<jalrero.SelveFenOrderPrint.IService.IBatchSendItemService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.BatchEditSellerNoteService>().As<jalrero.SelveFenOrderPrint.IService.IBatchEditSellerNoteService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.BatchEditPrintInfoService>().As<jalrero.SelveFenOrderPrint.IService.IBatchEditPrintInfoService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.BatchDeleteOrderService>().As<jalrero.SelveFenOrderPrint.IService.IBatchDeleteOrderService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.BatchDeleteOrderListService>().As<jalrero.SelveFenOrderPrint.IService.IBatchDeleteOrderListService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.ChooseSalerService>().As<jalrero.SelveFenOrderPrint.IService.IChooseSalerService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.BillOfLoadingService>().As<jalrero.SelveFenOrderPrint.IService.IBillOfLoadingService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.BillOrderSortSettingService>().As<jalrero.SelveFenOrderPrint.IService.IBillOrderSortSettingService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.ExportOrderService>().As<jalrero.SelveFenOrderPrint.IService.IExportOrderService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.InvoiceTmpService>().As<jalrero.SelveFenOrderPrint.IService.IInvoiceTemService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.PrintSetService>().As<jalrero.SelveFenOrderPrint.IService.IPrintSetService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.PrintDeleverBaseService>().As<jalrero.SelveFenOrderPrint.IService.IPrintDeleverBaseService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.OrdersPrintDeliveryService>().As<jalrero.SelveFenOrderPrint.IService.IOrdersPrintDeliveryService>();
            builder.Register<jalrero.SelveFenOrderPrint.Service.ToolService>().As<jalrero.SelveFenOrderPrint.IService.IToolService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.SelveFenOrderPrint.Presenter.ToolPresenter>().As<jalrero.SelveFenOrderPrint.IPresenter.IToolPresenter>();
        }
    }
}
