/*
 * Binds each presenter class to its presenter interface, using the same Register-then-As pairing
 * as the Dao and Service registrars. AddRegister only records registrations on the builder passed
 * in, so it must be called before that builder is turned into a container. Each pair maps one
 * distinct interface to one class, and none of them is named. A presenter is therefore resolved by
 * its interface type alone, and the order of the pairs has no effect.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.AmazonOrderPrint.DbEntity.Enum;

namespace jalrero.AmazonOrderPrint.Register
{
    /// <summary>
    /// 用于注册依赖解耦制造出来的Presenter
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// Called through IRegisterBase with the shared ContainerBuilder. It returns nothing and
        /// reports nothing. A presenter interface that is not registered here cannot be resolved
        /// once the container is built, so every new presenter needs its own pair added to this
        /// method.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // ToolPresenter and StartOrderPrintPresenter are registered first, without labels.
            // Their position changes nothing, because each pair registers a different interface.
            // Further down, the ChooseDiffPeople pair binds to an interface from the Presenter
            // namespace rather than IPresenter, so that exact type is the one to request.
            builder.Register<jalrero.AmazonOrderPrint.Presenter.ToolPresenter>()
                .As<jalrero.AmazonOrderPrint.IPresenter.IToolPresenter>();

            // Some class names in the pairs below are spelled Prensenter or Prensernter, as with
            // DownloadOfOrderDetailPrensenter and OrderConditionPrensernter. These spellings are
            // part of the real type names and must be matched exactly. The interface
            // IOrderConditionPrensernter carries the same spelling, while
            // IDownloadOfOrderDetailPresenter does not.
            builder.Register<jalrero.AmazonOrderPrint.Presenter.StartOrderPrintPresenter>()
                .As<jalrero.AmazonOrderPrint.IPresenter.IStartOrderPrintPresenter>();

            //编辑打印备注信息
            builder.Register<jalrero.AmazonOrderPrint.Presenter.BatchEditPrintInfoPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IBatchEditPrintInfoPresenter>();

            //编辑卖家留言
            builder.Register<jalrero.AmazonOrderPrint.Presenter.BatchEditSellerNotePresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IBatchEditSellerNotePresenter>();

            //订单列表查询条件
            builder.Register<jalrero.AmazonOrderPrint.Presenter.OrderListPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IOrderListPresenter>();

            //编辑卖家备忘录
            builder.Register<jalrero.AmazonOrderPrint.Presenter.BatchEditSalerInfoPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IBatchEditSalerInfoPresenter>();

            //管理物流方式
            builder.Register<jalrero.AmazonOrderPrint.Presenter.ManageDeleveryPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IManageDeleveryPresenter>();

            //管理商品简写
            builder.Register<jalrero.AmazonOrderPrint.Presenter.ManageShortTitlePresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IManageShortTitlePresenter>();

            //设置订单列表显示列
            builder.Register<jalrero.AmazonOrderPrint.Presenter.ColumnShowsSetPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IColumnShowsSetPresenter>();

            //批量删除订单
            builder.Register<jalrero.AmazonOrderPrint.Presenter.BatchDeleteOrderPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IBatchDeleteOrderPresenter>();

            //导出订单
            builder.Register<jalrero.AmazonOrderPrint.Presenter.ExportOrderPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IExportOrderPresenter>();

            //亚马逊买家留言
            builder.Register<jalrero.AmazonOrderPrint.Presenter.BuyerMessagePresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IBuyerMessagePresenter>();

            //选择个性化公共人员Presenter
            builder.Register<jalrero.AmazonOrderPrint.Presenter.ChooseDiffPeoplePresenter>()
              .As<jalrero.AmazonOrderPrint.Presenter.IChooseDiffPeoplePresenter>();

            //批量获取波次单详情Presenter
            builder.Register<jalrero.AmazonOrderPrint.Presenter.BillOfLoadingPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IBillOfLoadingPresenter>();

            //订单发货显示Presenter
            builder.Register<jalrero.AmazonOrderPrint.Presenter.BatchSendItemPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IBatchSendItemPresenter>();

            //订单评论显示Presenter
            builder.Register<jalrero.AmazonOrderPrint.Presenter.BatchTradeRatePresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IBatchTradeRatePresenter>();

            //打印设置显示Presenter
            builder.Register<jalrero.AmazonOrderPrint.Presenter.PrintSetPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IPrintSetPresenter>();

            //发票模板管理Presenter
            builder.Register<jalrero.AmazonOrderPrint.Presenter.InvoiceTemplateManagePresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IInvoiceTemplateManagePresenter>();

            // Shown without a label like its neighbours. ShipTmpAndLogisticNoPresenter is obtained
            // by requesting IShipTmpAndLogisticNoPresenter. The class named first must implement
            // the interface given to As for the mapping to be usable.
            builder.Register<jalrero.AmazonOrderPrint.Presenter.ShipTmpAndLogisticNoPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IShipTmpAndLogisticNoPresenter>();

            //选择打印机与模板Presenter
            builder.Register<jalrero.AmazonOrderPrint.Presenter.ChoosePrinterAndTmpPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IChoosePrinterAndTmpPresenter>();

            //选择店铺操作人Presenter
            builder.Register<jalrero.AmazonOrderPrint.Presenter.ChooseSalerPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IChooseSalerPresenter>();

            //订单详情下载Presenter
            builder.Register<jalrero.AmazonOrderPrint.Presenter.DownloadOfOrderDetailPrensenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IDownloadOfOrderDetailPresenter>();

            //订单条件为空处理Presenter
            builder.Register<jalrero.AmazonOrderPrint.Presenter.OrderConditionPrensernter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IOrderConditionPrensernter>();

            //移动发货单Presenter
            builder.Register<jalrero.AmazonOrderPrint.Presenter.DeleverBillSetCntPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IDeleverBillSetCntPresenter>();

            //获取物流方式Presenter
            builder.Register<jalrero.AmazonOrderPrint.Presenter.DownloadDeleveryByShopPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IDownloadDeleveryByShopPresenter>();
            //订单打印
            builder.Register<jalrero.AmazonOrderPrint.Presenter.OrdersPrintPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IOrdersPrintPresenter>();

            //添加定制信息Presenter
            builder.Register<jalrero.AmazonOrderPrint.Presenter.AddDzmdInfoPresenter>()
              .As<jalrero.AmazonOrderPrint.IPresenter.IAddDzmdInfoPresenter>();

            //用于订单批量删除不显示的订单
            builder.Register<jalrero.AmazonOrderPrint.Presenter.BatchDeleteOrderListPresenter>()
                .As<jalrero.AmazonOrderPrint.IPresenter.IBatchDeleteOrderListPresenter>();

            //波次单订单排序设置
            builder.Register<jalrero.AmazonOrderPrint.Presenter.BillOrderSortSettingPresenter>()
                .As<jalrero.AmazonOrderPrint.IPresenter.IBillOrderSortSettingPresenter>();

            //编辑商家SKU
            builder.Register<jalrero.AmazonOrderPrint.Presenter.EditMerchantCodePresenter>()
                .As<jalrero.AmazonOrderPrint.IPresenter.IEditMerchantCodePresenter>();
        }

    }
}
