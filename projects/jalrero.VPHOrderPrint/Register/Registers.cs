// Registers: the tool's registers (no part of this tool holds them): each dao, service and presenter of the tool with the interface it implements, as the other order tools' registers do; the download service under its DownloadOrderSysTypeEnum name.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.VPHOrderPrint.Register
{
    /// <summary>
    /// 注册此工具的数据访问、服务与控制器
    /// </summary>
    public class Registers : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.VPHOrderPrint.Dao.BackUpOrderDataDao>().As<jalrero.VPHOrderPrint.IDao.IBackUpOrderDataDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.BatchDeleteOrderDao>().As<jalrero.VPHOrderPrint.IDao.IBatchDeleteOrderDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.BatchDeleteOrderListDao>().As<jalrero.VPHOrderPrint.IDao.IBatchDeleteOrderListDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.BatchEditSalerInfoDao>().As<jalrero.VPHOrderPrint.IDao.IBatchEditSalerInfoDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.BatchEditSellerNoteDao>().As<jalrero.VPHOrderPrint.IDao.IBatchEditSellerNoteDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.BatchSendItemDao>().As<jalrero.VPHOrderPrint.IDao.IBatchSendItemDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.BatchTradeRateDao>().As<jalrero.VPHOrderPrint.IDao.IBatchTradeRateDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.BillOfLoadingDao>().As<jalrero.VPHOrderPrint.IDao.IBillOfLoadingDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.BillOrderExpressCheckDao>().As<jalrero.VPHOrderPrint.IDao.IBillOrderExpressCheckDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.BillOrderExpressSearchDao>().As<jalrero.VPHOrderPrint.IDao.IBillOrderExpressSearchDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.BillOrderSortSettingDao>().As<jalrero.VPHOrderPrint.IDao.IBillOrderSortSettingDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.ChooseDiffPeopleDao>().As<jalrero.VPHOrderPrint.IDao.IChooseDiffPeopleDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.ChooseSalerDao>().As<jalrero.VPHOrderPrint.IDao.IChooseSalerDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.ColumnShowsSetDao>().As<jalrero.VPHOrderPrint.IDao.IColumnShowsSetDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.DistrictScreeningDao>().As<jalrero.VPHOrderPrint.IDao.IDistrictScreeningDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.DownloadOfVPHOrderDetailDao>().As<jalrero.VPHOrderPrint.IDao.IDownloadOfVPHDetailDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.DownloadDeleveryByShopDao>().As<jalrero.VPHOrderPrint.IDao.IDownloadDeleveryByShopDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.ExportOrderDao>().As<jalrero.VPHOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.VPHOrderPrint.IDao.IInvoiceTmpDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.JDWaybillDao>().As<jalrero.VPHOrderPrint.IDao.IJDWaybillDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.ManageDeleveryDao>().As<jalrero.VPHOrderPrint.IDao.IManageDeleveryDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.ManageShortTitleDao>().As<jalrero.VPHOrderPrint.IDao.IManageShortTitleDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.OrderListDao>().As<jalrero.VPHOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.OrdersPrintDao>().As<jalrero.VPHOrderPrint.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.PrintSetDao>().As<jalrero.VPHOrderPrint.IDao.IPrintSetDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.ShipTemplateDao>().As<jalrero.VPHOrderPrint.IDao.IShipTemplateDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.ToolDao>().As<jalrero.VPHOrderPrint.IDao.IToolDao>();
            builder.Register<jalrero.VPHOrderPrint.Dao.UserConfigDao>().As<jalrero.VPHOrderPrint.IDao.IUserConfigDao>();
            builder.Register<jalrero.VPHOrderPrint.Service.BatchDeleteOrderService>().As<jalrero.VPHOrderPrint.IService.IBatchDeleteOrderService>();
            builder.Register<jalrero.VPHOrderPrint.Service.BillOrderExpressCheckService>().As<jalrero.VPHOrderPrint.IService.IBillOrderExpressCheckService>();
            builder.Register<jalrero.VPHOrderPrint.Service.BillOrderExpressSearchService>().As<jalrero.VPHOrderPrint.IService.IBillOrderExpressSearchService>();
            builder.Register<jalrero.VPHOrderPrint.Service.BuyerMessageService>().As<jalrero.VPHOrderPrint.IService.IBuyerMessageService>();
            builder.Register<jalrero.VPHOrderPrint.Service.ChooseDiffPeopleService>().As<jalrero.VPHOrderPrint.IService.IChooseDiffPeopleService>();
            builder.Register<jalrero.VPHOrderPrint.Service.ChooseSalerService>().As<jalrero.VPHOrderPrint.IService.IChooseSalerService>();
            builder.Register<jalrero.VPHOrderPrint.Service.ColumnShowsSetService>().As<jalrero.VPHOrderPrint.IService.IColumnShowsSetService>();
            builder.Register<jalrero.VPHOrderPrint.Service.DistrictScreeningService>().As<jalrero.VPHOrderPrint.IService.IDistrictScreeningService>();
            builder.Register<jalrero.VPHOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.VPHOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.VPHOrderPrint.Service.DownloadOfVPHOrderDetailService>().As<jalrero.VPHOrderPrint.IService.IDownloadBaseService>().Named(jalrero.VPHOrderPrint.DbEntity.Enum.DownloadOrderSysTypeEnum.Untaobao.ToString());
            builder.Register<jalrero.VPHOrderPrint.Service.ExportOrderService>().As<jalrero.VPHOrderPrint.IService.IExportOrderService>();
            builder.Register<jalrero.VPHOrderPrint.Service.GetGoodsPrintService>().As<jalrero.VPHOrderPrint.IService.IGetGoodsPrintService>();
            builder.Register<jalrero.VPHOrderPrint.Service.ManageDeleveryService>().As<jalrero.VPHOrderPrint.IService.IManageDeleveryService>();
            builder.Register<jalrero.VPHOrderPrint.Service.OrdersPrintDeliveryService>().As<jalrero.VPHOrderPrint.IService.IOrdersPrintDeliveryService>();
            builder.Register<jalrero.VPHOrderPrint.Service.OrdersPrintLogisticsSingleService>().As<jalrero.VPHOrderPrint.IService.IOrdersPrintLogisticsSingleService>();
            builder.Register<jalrero.VPHOrderPrint.Service.PrintSetService>().As<jalrero.VPHOrderPrint.IService.IPrintSetService>();
            builder.Register<jalrero.VPHOrderPrint.Service.ShipTemplateService>().As<jalrero.VPHOrderPrint.IService.IShipTemplateService>();
            builder.Register<jalrero.VPHOrderPrint.Service.ToolService>().As<jalrero.VPHOrderPrint.IService.IToolService>();
            builder.Register<jalrero.VPHOrderPrint.Service.OrderListService>().As<jalrero.VPHOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.VPHOrderPrint.Service.BatchDeleteOrderListService>().As<jalrero.VPHOrderPrint.IService.IBatchDeleteOrderListService>();
            builder.Register<jalrero.VPHOrderPrint.Service.BillOrderSortSettingService>().As<jalrero.VPHOrderPrint.IService.IBillOrderSortSettingService>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.BatchDeleteOrderPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IBatchDeleteOrderPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.BatchDeleteOrderListPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IBatchDeleteOrderListPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.BillOrderSortSettingPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IBillOrderSortSettingPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Service.BatchSendItemService>().As<jalrero.VPHOrderPrint.IService.IBatchSendItemService>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.BatchSendItemPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IBatchSendItemPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Dao.ChoosePrinterAndTmpDao>().As<jalrero.VPHOrderPrint.IDao.IChoosePrinterAndTmpDao>();
            builder.Register<jalrero.VPHOrderPrint.Service.UserConfigService>().As<jalrero.VPHOrderPrint.IService.IUserConfigService>();
            builder.Register<jalrero.VPHOrderPrint.Service.ChoosePrinterAndTmpService>().As<jalrero.VPHOrderPrint.IService.IChoosePrinterAndTmpService>();
            builder.Register<jalrero.VPHOrderPrint.Service.DeleverBillSetCntService>().As<jalrero.VPHOrderPrint.IService.IDeleverBillSetCntService>();
            builder.Register<jalrero.VPHOrderPrint.Service.PrintDeleverBaseService>().As<jalrero.VPHOrderPrint.IService.IPrintDeleverBaseService>();
            builder.Register<jalrero.VPHOrderPrint.Service.PrintLogisticsBaseService>().As<jalrero.VPHOrderPrint.IService.IPrintLogisticsBaseService>();
            builder.Register<jalrero.VPHOrderPrint.Service.GetGoodsPrintBaseService>().As<jalrero.VPHOrderPrint.IService.IGetGoodsPrintBaseService>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.ChoosePrinterAndTmpPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IChoosePrinterAndTmpPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.DeleverBillSetCntPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IDeleverBillSetCntPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.ChooseSalerPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IChooseSalerPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.PrintSetPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IPrintSetPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.ShipTmpAndLogisticNoPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IShipTmpAndLogisticNoPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.OrdersPrintPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IOrdersPrintPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Service.BillOfLoadingService>().As<jalrero.VPHOrderPrint.IService.IBillOfLoadingService>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.BillOfLoadingPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IBillOfLoadingPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Service.ManageShortTitleService>().As<jalrero.VPHOrderPrint.IService.IManageShortTitleService>();
            builder.Register<jalrero.VPHOrderPrint.Service.BatchEditSellerNoteService>().As<jalrero.VPHOrderPrint.IService.IBatchEditSellerNoteService>();
            builder.Register<jalrero.VPHOrderPrint.Service.BatchEditSalerInfoService>().As<jalrero.VPHOrderPrint.IService.IBatchEditSalerInfoService>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.ManageDeleveryPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IManageDeleveryPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.ManageShortTitlePresenter>().As<jalrero.VPHOrderPrint.IPresenter.IManageShortTitlePresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.AddDzmdInfoPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IAddDzmdInfoPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.BatchEditSellerNotePresenter>().As<jalrero.VPHOrderPrint.IPresenter.IBatchEditSellerNotePresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.BatchEditSalerInfoPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IBatchEditSalerInfoPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.BatchEditPrintInfoPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IBatchEditPrintInfoPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.ColumnShowsSetPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IColumnShowsSetPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.OrderConditionPrensernter>().As<jalrero.VPHOrderPrint.IPresenter.IOrderConditionPrensernter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.ToolPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IToolPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.OrderListPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IOrderListPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.BuyerMessagePresenter>().As<jalrero.VPHOrderPrint.IPresenter.IBuyerMessagePresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.DistrictScreeningPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IDistrictScreeningPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.DownloadOfOrderDetailPrensenter>().As<jalrero.VPHOrderPrint.IPresenter.IDownloadOfOrderDetailPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.ExportOrderPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IExportOrderPresenter>();
            builder.Register<jalrero.VPHOrderPrint.Service.DownloadDeleveryByShopService>().As<jalrero.VPHOrderPrint.IService.IDownloadDeleveryByShopService>();
            builder.Register<jalrero.VPHOrderPrint.Presenter.DownloadDeleveryByShopPresenter>().As<jalrero.VPHOrderPrint.IPresenter.IDownloadDeleveryByShopPresenter>();
        }
    }
}
