// OrdersRegister: the registers of the list's order jobs (删除订单, 删除历史订单, 批量修改, 批量评价, 排序, 列表显示设置, 导出订单, 商品简称库): their
// presenters, services and daos, kept together; the shell's AssemblyLoaderService runs each IRegisterBase of the tool folder.
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.CaiGouDan.Dao;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.Presenter;
using jalrero.CaiGouDan.Service;

namespace jalrero.CaiGouDan.Register
{
    public class OrdersRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<BatchDeleteOrderPresenter>().As<IBatchDeleteOrderPresenter>();
            builder.Register<BatchDeleteOrderListPresenter>().As<IBatchDeleteOrderListPresenter>();
            builder.Register<BatchEditPrintInfoPresenter>().As<IBatchEditPrintInfoPresenter>();
            builder.Register<BatchEditSalerInfoPresenter>().As<IBatchEditSalerInfoPresenter>();
            builder.Register<BatchEditSellerNotePresenter>().As<IBatchEditSellerNotePresenter>();
            builder.Register<BatchTradeRatePresenter>().As<IBatchTradeRatePresenter>();
            builder.Register<BillOrderSortSettingPresenter>().As<IBillOrderSortSettingPresenter>();
            builder.Register<ColumnShowsSetPresenter>().As<IColumnShowsSetPresenter>();
            builder.Register<ExportOrderPresenter>().As<IExportOrderPresenter>();
            builder.Register<ManageShortTitlePresenter>().As<IManageShortTitlePresenter>();

            builder.Register<BatchDeleteOrderService>().As<IBatchDeleteOrderService>();
            builder.Register<BatchDeleteOrderListService>().As<IBatchDeleteOrderListService>();
            builder.Register<BatchEditPrintInfoService>().As<IBatchEditPrintInfoService>();
            builder.Register<BatchEditSalerInfoService>().As<IBatchEditSalerInfoService>();
            builder.Register<BatchEditSellerNoteService>().As<IBatchEditSellerNoteService>();
            builder.Register<BatchTradeRateService>().As<IBatchTradeRateService>();
            builder.Register<BillOrderSortSettingService>().As<IBillOrderSortSettingService>();
            builder.Register<ExportOrderService>().As<IExportOrderService>();
            builder.Register<ManageShortTitleService>().As<IManageShortTitleService>();

            builder.Register<BatchDeleteOrderDao>().As<IBatchDeleteOrderDao>();
            builder.Register<BatchDeleteOrderListDao>().As<IBatchDeleteOrderListDao>();
            builder.Register<BatchEditDao>().As<IBatchEditDao>();
            builder.Register<BatchTradeRateDao>().As<IBatchTradeRateDao>();
            builder.Register<BillOrderSortSettingDao>().As<IBillOrderSortSettingDao>();
            builder.Register<ColumnShowsSetDao>().As<IColumnShowsSetDao>();
            builder.Register<ExportOrderDao>().As<IExportOrderDao>();
            builder.Register<ManageShortTitleDao>().As<IManageShortTitleDao>();
        }
    }
}
