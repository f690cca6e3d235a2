/*
 * Binds presenter interfaces to concrete presenter classes on an Autofac builder, as the
 * presenter-side counterpart of the data-access and service registers in the same namespace. Each
 * presenter interface is listed once. Whatever a presenter's constructor asks the container for
 * must also be registered on the same builder before it is built, or resolving that presenter
 * fails. That means the other two registers, or some other code, have to add their mappings to
 * that builder as well.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.OrderPrint.Presenter;
using jalrero.OrderPrint.IPresenter;

namespace jalrero.OrderPrint.Register
{
    /// <summary>
    /// Stateless: like the other registers, its only member is the AddRegister method required by
    /// IRegisterBase.
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// Only records presenter mappings. No instance is created here. Since no interface
        /// repeats, reordering the lines changes nothing about which class a request gets.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {

            // ToolPresenter sits alongside ToolService and ToolDao in the other two registers.
            builder.Register<ToolPresenter>().As<IToolPresenter>();

            // Neither the service register nor the data-access register contains a class with the
            // StartOrderPrint stem.
            builder.Register<StartOrderPrintPresenter>().As<IStartOrderPrintPresenter>();

            builder.Register<BatchEditPrintInfoPresenter>().As<IBatchEditPrintInfoPresenter>();

            builder.Register<BatchEditSellerNotePresenter>().As<IBatchEditSellerNotePresenter>();
            // The order list has a presenter here, an OrderListService and an OrderListDao, so
            // each of its three layers has its own mapping.
            builder.Register<OrderListPresenter>().As<IOrderListPresenter>();
            builder.Register<BatchEditSalerInfoPresenter>().As<IBatchEditSalerInfoPresenter>();
            builder.Register<ManageDeleveryPresenter>().As<IManageDeleveryPresenter>();
            builder.Register<ManageShortTitlePresenter>().As<IManageShortTitlePresenter>();
            builder.Register<ColumnShowsSetPresenter>().As<IColumnShowsSetPresenter>();
            builder.Register<BatchDeleteOrderPresenter>().As<IBatchDeleteOrderPresenter>();
            builder.Register<ExportOrderPresenter>().As<IExportOrderPresenter>();
            // The service register holds a BuyerMessageService, but the data-access register has
            // no mapping with this stem.
            builder.Register<BuyerMessagePresenter>().As<IBuyerMessagePresenter>();
            // 选择不同人
            builder.Register<ChooseDiffPeoplePresenter>().As<IChooseDiffPeoplePresenter>();
            // 添加标旗
            builder.Register<BillOfLoadingPresenter>().As<IBillOfLoadingPresenter>();
            //批量打印宝贝明细
            builder.Register<BatchSendItemPresenter>().As<IBatchSendItemPresenter>();
            //批量互评
            builder.Register<BatchTradeRatePresenter>().As<IBatchTradeRatePresenter>();
            // 打印格式设置
            builder.Register<PrintSetPresenter>().As<IPrintSetPresenter>();
            //发货单模板管理
            builder.Register<InvoiceTemplateManagePresenter>().As<IInvoiceTemplateManagePresenter>();
            // 指定发货单模板 手动输入物流单号
            builder.Register<ShipTmpAndLogisticNoPresenter>().As<IShipTmpAndLogisticNoPresenter>();
            // 选择打印机和选择模版
            builder.Register<ChoosePrinterAndTmpPresenter>().As<IChoosePrinterAndTmpPresenter>();
            // 选择发货人
            builder.Register<ChooseSalerPresenter>().As<IChooseSalerPresenter>();
            // 下载详情
            builder.Register<DownloadOfOrderDetailPrensenter>().As<IDownloadOfOrderDetailPresenter>();
            //查询条件
            builder.Register<OrderConditionPrensernter>().As<IOrderConditionPrensernter>();
            // Pairs with DeleverBillSetCntService in the service register. The data-access
            // register has no mapping with this stem.
            builder.Register<DeleverBillSetCntPresenter>().As<IDeleverBillSetCntPresenter>();
            // 下载并合并宝贝信息
            builder.Register<DownloadDeleveryByShopPresenter>().As<IDownloadDeleveryByShopPresenter>();

            // 打印包裹单号
            builder.Register<OrdersPrintPresenter>().As<IOrdersPrintPresenter>();

            //增加订单备注
            builder.Register<AddDzmdInfoPresenter>().As<IAddDzmdInfoPresenter>();

            // 订单历史列表
            builder.Register<BatchDeleteOrderListPresenter>().As<IBatchDeleteOrderListPresenter>();

            // 批量获取物流单
            builder.Register<BatchUpdateLogisticsInfoPresenter>().As<IBatchUpdateLogisticsInfoPresenter>();
            //单据生成设置
            builder.Register<BillOrderSortSettingPresenter>().As<IBillOrderSortSettingPresenter>();
            //修改商家编码
            builder.Register<EditMerchantCodePresenter>().As<IEditMerchantCodePresenter>();
            //偏远地区设置
            builder.Register<DistrictScreeningPresenter>().As<IDistrictScreeningPresenter>();
            //偏远地区
            builder.Register<RemoteAreaSetPresenter>().As<IRemoteAreaSetPresenter>();

            // The last presenter mapping. DeliveryMappingService and DeliveryMappingDao are
            // registered in the other two registers.
            builder.Register<DeliveryMappingPresenter>().As<IDeliveryMappingPresenter>();
        }
    }
}
