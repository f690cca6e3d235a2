/*
 * Binds each data-access interface of the order-print module to one concrete class on an Autofac
 * ContainerBuilder, so that a request for IXxxDao is answered with the matching XxxDao. The class
 * only records mappings. Nothing is constructed until the container is built and a type is
 * resolved. Every interface in the list appears exactly once, so no mapping shadows another.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.OrderPrint.Dao;
using jalrero.OrderPrint.IDao;

namespace jalrero.OrderPrint.Register
{
    /// <summary>
    /// Implements IRegisterBase so it takes a builder the same way as the presenter and service
    /// registers in this namespace. It holds no fields and keeps no state between calls.
    /// </summary>
    public class DaoRegister : IRegisterBase
    {

        #region IRegister接口成员

        /// <summary>
        /// Adds all data-access mappings to the given builder, so it must run before that builder
        /// is built. Because each interface appears once, the order of the lines has no effect on
        /// what is resolved. A new data-access class needs one Register/As pair here with its
        /// interface.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            //打印发货
            builder.Register<BatchEditPrintInfoDao>().As<IBatchEditPrintInfoDao>();
            //批量修改卖家备注
            builder.Register<BatchEditSellerNoteDao>().As<IBatchEditSellerNoteDao>();
            //批量修改发货人信息
            builder.Register<BatchEditSalerInfoDao>().As<IBatchEditSalerInfoDao>();
            //订单列表
            builder.Register<OrderListDao>().As<IOrderListDao>();
            // 普通发货单内容管理
            builder.Register<ManageDeleveryDao>().As<IManageDeleveryDao>();
            //简称管理
            builder.Register<ManageShortTitleDao>().As<IManageShortTitleDao>();
            //订单列表列显示设置
            builder.Register<ColumnShowsSetDao>().As<IColumnShowsSetDao>();
            //批量删除订单  历史列表
            builder.Register<BatchDeleteOrderDao>().As<IBatchDeleteOrderDao>();
            //订单导出
            builder.Register<ExportOrderDao>().As<IExportOrderDao>();
            //批量打印宝贝明细
            builder.Register<BatchSendItemDao>().As<IBatchSendItemDao >();
           //批量互评
            builder.Register<BatchTradeRateDao>().As<IBatchTradeRateDao>();
            //打印格式设置
            builder.Register<PrintSetDao>().As<IPrintSetDao>();
            //发货单模版
            builder.Register<ShipTemplateDao>().As<IShipTemplateDao>();
            // 用户配置信息
            builder.Register<UserConfigDao>().As<IUserConfigDao>();
            // 获取发货单数据
            builder.Register<InvoiceTmpDao>().As<IInvoiceTmpDao>();
            //选择打印机 选择模版
            builder.Register<ChoosePrinterAndTmpDao>().As<IChoosePrinterAndTmpDao>();

            //选择发货人
            builder.Register<ChooseSalerDao>().As<IChooseSalerDao>();

            //选择不同的人 新增了批量修改买家留言信息
            builder.Register<ChooseDiffPeopleDao>().As<IChooseDiffPeopleDao>();

            //添加标旗
            builder.Register<BillOfLoadingDao>().As<IBillOfLoadingDao>();

            //拍拍
            builder.Register<DownloadOfPaipaiOrderDetailDao>().As<IDownloadOfPaipaiOrderDetailDao>();

            //淘宝
            builder.Register<DownloadOfTaobaoOrderDetailDao>().As<IDownloadOfTaobaoOrderDetailDao>();

            //批量下载宝贝信息
            builder.Register<DownloadDeleveryByShopDao>().As<IDownloadDeleveryByShopDao>();

            //包裹打印
            builder.Register<OrdersPrintDao>().As<IOrdersPrintDao>();

            //其他
            builder.Register<ToolDao>().As<IToolDao>();

            // 订单历史列表
            builder.Register<BatchDeleteOrderListDao>().As<IBatchDeleteOrderListDao>();

            // 批量获取物流单
            builder.Register<BatchUpdateLogisticsInfoDao>().As<IBatchUpdateLogisticsInfoDao>();
            //单据生成设置
            builder.Register<BillOrderSortSettingDao>().As<IBillOrderSortSettingDao>();
            //偏远地区设置
            builder.Register<DistrictScreeningDao>().As<IDistrictScreeningDao>();
            //偏远地区 
            builder.Register<RemoteAreaSetDao>().As<IRemoteAreaSetDao>();
            // This mapping has no label, but it works like the others: it binds the concrete class
            // to its interface and does nothing else.
            builder.Register<DeliveryMappingDao>().As<IDeliveryMappingDao>();
        }

        #endregion
    }
}
