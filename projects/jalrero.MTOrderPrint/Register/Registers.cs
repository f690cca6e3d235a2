// Registers: the tool's registers (no part of this tool holds them): each dao, service and presenter of the tool with the interface it implements, as the other order tools' registers do; the download service also under its DownloadOrderSysTypeEnum name.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.MTOrderPrint.Register
{
    /// <summary>
    /// 注册此工具的数据访问、服务与控制器
    /// </summary>
    public class Registers : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.MTOrderPrint.Dao.BackUpOrderDataDao>().As<jalrero.MTOrderPrint.IDao.IBackUpOrderDataDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.BatchDeleteOrderDao>().As<jalrero.MTOrderPrint.IDao.IBatchDeleteOrderDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.BatchDeleteOrderListDao>().As<jalrero.MTOrderPrint.IDao.IBatchDeleteOrderListDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.BatchEditSalerInfoDao>().As<jalrero.MTOrderPrint.IDao.IBatchEditSalerInfoDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.BatchEditSellerNoteDao>().As<jalrero.MTOrderPrint.IDao.IBatchEditSellerNoteDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.BatchSendItemDao>().As<jalrero.MTOrderPrint.IDao.IBatchSendItemDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.BatchTradeRateDao>().As<jalrero.MTOrderPrint.IDao.IBatchTradeRateDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.BillOfLoadingDao>().As<jalrero.MTOrderPrint.IDao.IBillOfLoadingDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.BillOrderExpressCheckDao>().As<jalrero.MTOrderPrint.IDao.IBillOrderExpressCheckDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.BillOrderExpressSearchDao>().As<jalrero.MTOrderPrint.IDao.IBillOrderExpressSearchDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.BillOrderSortSettingDao>().As<jalrero.MTOrderPrint.IDao.IBillOrderSortSettingDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.ChooseDiffPeopleDao>().As<jalrero.MTOrderPrint.IDao.IChooseDiffPeopleDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.ChooseSalerDao>().As<jalrero.MTOrderPrint.IDao.IChooseSalerDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.ChoosePrinterAndTmpDao>().As<jalrero.MTOrderPrint.IDao.IChoosePrinterAndTmpDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.ColumnShowsSetDao>().As<jalrero.MTOrderPrint.IDao.IColumnShowsSetDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.DistrictScreeningDao>().As<jalrero.MTOrderPrint.IDao.IDistrictScreeningDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.DownloadDeleveryByShopDao>().As<jalrero.MTOrderPrint.IDao.IDownloadDeleveryByShopDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.DownloadOfMTOrderDetailDao>().As<jalrero.MTOrderPrint.IDao.IDownloadOfMTDetailDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.ExportOrderDao>().As<jalrero.MTOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.MTOrderPrint.IDao.IInvoiceTmpDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.JDWaybillDao>().As<jalrero.MTOrderPrint.IDao.IJDWaybillDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.ManageDeleveryDao>().As<jalrero.MTOrderPrint.IDao.IManageDeleveryDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.ManageShortTitleDao>().As<jalrero.MTOrderPrint.IDao.IManageShortTitleDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.OrderListDao>().As<jalrero.MTOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.OrdersPrintDao>().As<jalrero.MTOrderPrint.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.PrintSetDao>().As<jalrero.MTOrderPrint.IDao.IPrintSetDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.ShipTemplateDao>().As<jalrero.MTOrderPrint.IDao.IShipTemplateDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.ToolDao>().As<jalrero.MTOrderPrint.IDao.IToolDao>();
            builder.Register<jalrero.MTOrderPrint.Dao.UserConfigDao>().As<jalrero.MTOrderPrint.IDao.IUserConfigDao>();
            builder.Register<jalrero.MTOrderPrint.Service.BackUpOrderDataService>().As<jalrero.MTOrderPrint.IService.IBackUpOrderDataService>();
            builder.Register<jalrero.MTOrderPrint.Service.BatchDeleteOrderService>().As<jalrero.MTOrderPrint.IService.IBatchDeleteOrderService>();
            builder.Register<jalrero.MTOrderPrint.Service.BatchEditPrintInfoService>().As<jalrero.MTOrderPrint.IService.IBatchEditPrintInfoService>();
            builder.Register<jalrero.MTOrderPrint.Service.BatchEditSalerInfoService>().As<jalrero.MTOrderPrint.IService.IBatchEditSalerInfoService>();
            builder.Register<jalrero.MTOrderPrint.Service.BatchEditSellerNoteService>().As<jalrero.MTOrderPrint.IService.IBatchEditSellerNoteService>();
            builder.Register<jalrero.MTOrderPrint.Service.BillOfLoadingService>().As<jalrero.MTOrderPrint.IService.IBillOfLoadingService>();
            builder.Register<jalrero.MTOrderPrint.Service.BillOrderExpressCheckService>().As<jalrero.MTOrderPrint.IService.IBillOrderExpressCheckService>();
            builder.Register<jalrero.MTOrderPrint.Service.BillOrderExpressSearchService>().As<jalrero.MTOrderPrint.IService.IBillOrderExpressSearchService>();
            builder.Register<jalrero.MTOrderPrint.Service.BillOrderSortSettingService>().As<jalrero.MTOrderPrint.IService.IBillOrderSortSettingService>();
            builder.Register<jalrero.MTOrderPrint.Service.BuyerMessageService>().As<jalrero.MTOrderPrint.IService.IBuyerMessageService>();
            builder.Register<jalrero.MTOrderPrint.Service.ChooseSalerService>().As<jalrero.MTOrderPrint.IService.IChooseSalerService>();
            builder.Register<jalrero.MTOrderPrint.Service.ColumnShowsSetService>().As<jalrero.MTOrderPrint.IService.IColumnShowsSetService>();
            builder.Register<jalrero.MTOrderPrint.Service.DistrictScreeningService>().As<jalrero.MTOrderPrint.IService.IDistrictScreeningService>();
            builder.Register<jalrero.MTOrderPrint.Service.DownloadOfMTOrderDetailService>().As<jalrero.MTOrderPrint.IService.IDownloadBaseService>().Named(jalrero.MTOrderPrint.DbEntity.Enum.DownloadOrderSysTypeEnum.MT.ToString());
            builder.Register<jalrero.MTOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.MTOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.MTOrderPrint.Service.ExportOrderService>().As<jalrero.MTOrderPrint.IService.IExportOrderService>();
            builder.Register<jalrero.MTOrderPrint.Service.GetGoodsPrintBaseService>().As<jalrero.MTOrderPrint.IService.IGetGoodsPrintBaseService>();
            builder.Register<jalrero.MTOrderPrint.Service.OrderListService>().As<jalrero.MTOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.MTOrderPrint.Service.OrdersPrintDeliveryService>().As<jalrero.MTOrderPrint.IService.IOrdersPrintDeliveryService>();
            builder.Register<jalrero.MTOrderPrint.Service.OrdersPrintLogisticsSingleService>().As<jalrero.MTOrderPrint.IService.IOrdersPrintLogisticsSingleService>();
            builder.Register<jalrero.MTOrderPrint.Service.PrintDeleverBaseService>().As<jalrero.MTOrderPrint.IService.IPrintDeleverBaseService>();
            builder.Register<jalrero.MTOrderPrint.Service.PrintLogisticsBaseService>().As<jalrero.MTOrderPrint.IService.IPrintLogisticsBaseService>();
            builder.Register<jalrero.MTOrderPrint.Service.PrintSetService>().As<jalrero.MTOrderPrint.IService.IPrintSetService>();
            builder.Register<jalrero.MTOrderPrint.Service.ShipTemplateService>().As<jalrero.MTOrderPrint.IService.IShipTemplateService>();
            builder.Register<jalrero.MTOrderPrint.Service.ToolService>().As<jalrero.MTOrderPrint.IService.IToolService>();
            builder.Register<jalrero.MTOrderPrint.Service.ManageShortTitleService>().As<jalrero.MTOrderPrint.IService.IManageShortTitleService>();
            builder.Register<jalrero.MTOrderPrint.Service.ManageDeleveryService>().As<jalrero.MTOrderPrint.IService.IManageDeleveryService>();
            builder.Register<jalrero.MTOrderPrint.Service.ZhuzhuExpressCheckService>().As<jalrero.MTOrderPrint.IService.IZhuzhuExpressCheckService>();
            builder.Register<jalrero.MTOrderPrint.Presenter.AddDzmdInfoPresenter>().As<jalrero.MTOrderPrint.IPresenter.IAddDzmdInfoPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.BatchDeleteOrderListPresenter>().As<jalrero.MTOrderPrint.IPresenter.IBatchDeleteOrderListPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.BatchDeleteOrderPresenter>().As<jalrero.MTOrderPrint.IPresenter.IBatchDeleteOrderPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.ManageDeleveryPresenter>().As<jalrero.MTOrderPrint.IPresenter.IManageDeleveryPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.BatchEditSellerNotePresenter>().As<jalrero.MTOrderPrint.IPresenter.IBatchEditSellerNotePresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.BillOrderSortSettingPresenter>().As<jalrero.MTOrderPrint.IPresenter.IBillOrderSortSettingPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.BuyerMessagePresenter>().As<jalrero.MTOrderPrint.IPresenter.IBuyerMessagePresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.DistrictScreeningPresenter>().As<jalrero.MTOrderPrint.IPresenter.IDistrictScreeningPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.DownloadOfOrderDetailPrensenter>().As<jalrero.MTOrderPrint.IPresenter.IDownloadOfOrderDetailPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.EditMerchantCodePresenter>().As<jalrero.MTOrderPrint.IPresenter.IEditMerchantCodePresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.ExportOrderPresenter>().As<jalrero.MTOrderPrint.IPresenter.IExportOrderPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.OrderConditionPrensernter>().As<jalrero.MTOrderPrint.IPresenter.IOrderConditionPrensernter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.OrderListPresenter>().As<jalrero.MTOrderPrint.IPresenter.IOrderListPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.StartOrderPrintPresenter>().As<jalrero.MTOrderPrint.IPresenter.IStartOrderPrintPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.ToolPresenter>().As<jalrero.MTOrderPrint.IPresenter.IToolPresenter>();
            builder.Register<jalrero.MTOrderPrint.Service.ChooseDiffPeopleService>().As<jalrero.MTOrderPrint.IService.IChooseDiffPeopleService>();
            builder.Register<jalrero.MTOrderPrint.Service.ChoosePrinterAndTmpService>().As<jalrero.MTOrderPrint.IService.IChoosePrinterAndTmpService>();
            builder.Register<jalrero.MTOrderPrint.Service.DeleverBillSetCntService>().As<jalrero.MTOrderPrint.IService.IDeleverBillSetCntService>();
            builder.Register<jalrero.MTOrderPrint.Service.DownloadDeleveryByShopService>().As<jalrero.MTOrderPrint.IService.IDownloadDeleveryByShopService>();
            builder.Register<jalrero.MTOrderPrint.Presenter.BackUpOrderDataPresenter>().As<jalrero.MTOrderPrint.IPresenter.IBackUpOrderDataPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.BatchEditSalerInfoPresenter>().As<jalrero.MTOrderPrint.IPresenter.IBatchEditSalerInfoPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.BillOfLoadingPresenter>().As<jalrero.MTOrderPrint.IPresenter.IBillOfLoadingPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.BillOrderExpressSearchPresenter>().As<jalrero.MTOrderPrint.IPresenter.IBillOrderExpressSearchPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.ChooseDiffPeoplePresenter>().As<jalrero.MTOrderPrint.IPresenter.IChooseDiffPeoplePresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.ChoosePrinterAndTmpPresenter>().As<jalrero.MTOrderPrint.IPresenter.IChoosePrinterAndTmpPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.ChooseSalerPresenter>().As<jalrero.MTOrderPrint.IPresenter.IChooseSalerPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.DeleverBillSetCntPresenter>().As<jalrero.MTOrderPrint.IPresenter.IDeleverBillSetCntPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.DownloadDeleveryByShopPresenter>().As<jalrero.MTOrderPrint.IPresenter.IDownloadDeleveryByShopPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.PrintSetPresenter>().As<jalrero.MTOrderPrint.IPresenter.IPrintSetPresenter>();
            builder.Register<jalrero.MTOrderPrint.Presenter.ZhuzhuExpresCheckPresenter>().As<jalrero.MTOrderPrint.IPresenter.IZhuzhuExpresCheckPresenter>();
            builder.Register<jalrero.MTOrderPrint.Service.BatchSendItemService>().As<jalrero.MTOrderPrint.IService.IBatchSendItemService>();
            builder.Register<jalrero.MTOrderPrint.Presenter.BillOrderExpressCheckPresenter>().As<jalrero.MTOrderPrint.IPresenter.IBillOrderExpressCheckPresenter>();
            builder.Register<jalrero.MTOrderPrint.Service.GetGoodsPrintService>().As<jalrero.MTOrderPrint.IService.IGetGoodsPrintService>();
            builder.Register<jalrero.MTOrderPrint.Service.UserConfigService>().As<jalrero.MTOrderPrint.IService.IUserConfigService>();
            builder.Register<jalrero.MTOrderPrint.Presenter.ShipTmpAndLogisticNoPresenter>().As<jalrero.MTOrderPrint.IPresenter.IShipTmpAndLogisticNoPresenter>();
        }
    }
}
