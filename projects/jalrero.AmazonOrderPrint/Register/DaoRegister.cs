/*
 * Maps each data-access class in the Dao namespace to the interface it serves, so a container
 * built from the ContainerBuilder returns that class wherever the interface is requested.
 * AddRegister is the only entry point. It only adds registrations to the builder it is given, so
 * it has to run before that builder produces a container. The Presenter and Service registrars in
 * this document follow the same Register-then-As shape for their own layers. None of the pairs
 * here is named or keyed, so each interface is resolved by its type alone.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Register
{
    /// <summary>
    /// 用于注册依赖解耦制造出来的Dao
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// Implements IRegisterBase, so this registrar can be run through the same interface as the
        /// Presenter and Service registrars. It returns nothing and does no checking of its own. A
        /// Dao interface left out of this method cannot be resolved from the container built
        /// afterwards.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // Each Register/As pair binds one concrete class to one interface. Callers ask for the
            // interface, so swapping an implementation means changing only the first type argument
            // of its pair.
            builder.Register<jalrero.AmazonOrderPrint.Dao.BatchEditPrintInfoDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IBatchEditPrintInfoDao>();

            builder.Register<jalrero.AmazonOrderPrint.Dao.BatchEditSellerNoteDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IBatchEditSellerNoteDao>();

            builder.Register<jalrero.AmazonOrderPrint.Dao.BatchEditSalerInfoDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IBatchEditSalerInfoDao>();

            // Every interface in this method appears in exactly one pair. The order of the pairs
            // therefore does not matter, and pairs can be added or moved freely.
            builder.Register<jalrero.AmazonOrderPrint.Dao.OrderListDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IOrderListDao>();

            builder.Register<jalrero.AmazonOrderPrint.Dao.ManageDeleveryDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IManageDeleveryDao>();

            builder.Register<jalrero.AmazonOrderPrint.Dao.ManageShortTitleDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IManageShortTitleDao>();

            builder.Register<jalrero.AmazonOrderPrint.Dao.ColumnShowsSetDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IColumnShowsSetDao>();

            builder.Register<jalrero.AmazonOrderPrint.Dao.BatchDeleteOrderDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IBatchDeleteOrderDao>();

            builder.Register<jalrero.AmazonOrderPrint.Dao.ExportOrderDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IExportOrderDao>();

            builder.Register<jalrero.AmazonOrderPrint.Dao.BatchSendItemDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IBatchSendItemDao>();

            builder.Register<jalrero.AmazonOrderPrint.Dao.BatchTradeRateDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IBatchTradeRateDao>();

            builder.Register<jalrero.AmazonOrderPrint.Dao.PrintSetDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IPrintSetDao>();

            builder.Register<jalrero.AmazonOrderPrint.Dao.ShipTemplateDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IShipTemplateDao>();

            //系统配置读取Dao
            builder.Register<jalrero.AmazonOrderPrint.Dao.UserConfigDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IUserConfigDao>();

            builder.Register<jalrero.AmazonOrderPrint.Dao.InvoiceTmpDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IInvoiceTmpDao>();

            builder.Register<jalrero.AmazonOrderPrint.Dao.ChoosePrinterAndTmpDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IChoosePrinterAndTmpDao>();

            //店铺操作人Dao
            builder.Register<jalrero.AmazonOrderPrint.Dao.ChooseSalerDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IChooseSalerDao>();

            // This interface is taken from the Dao namespace, not IDao like its neighbours. A
            // consumer must request that exact type, because a same-named type in IDao would be a
            // different type and would not match this registration.
            builder.Register<jalrero.AmazonOrderPrint.Dao.ChooseDiffPeopleDao>()
                .As<jalrero.AmazonOrderPrint.Dao.IChooseDiffPeopleDao>();

            builder.Register<jalrero.AmazonOrderPrint.Dao.BillOfLoadingDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IBillOfLoadingDao>();

            //拍拍订单详情下载
            builder.Register<jalrero.AmazonOrderPrint.Dao.DownloadOfPaipaiOrderDetailDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IDownloadOfPaipaiOrderDetailDao>();

            //亚马逊订单详情下载
            builder.Register<jalrero.AmazonOrderPrint.Dao.DownloadOfAmazonOrderDetailDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IDownloadOfAmazonOrderDetailDao>();

            //获取物流方式
            builder.Register<jalrero.AmazonOrderPrint.Dao.DownloadDeleveryByShopDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IDownloadDeleveryByShopDao>();

            // OrdersPrintDao and the pairs after it are registered the same way as the earlier
            // ones. Adding a new Dao means adding one pair with its interface here; nothing else
            // in the method needs to change.
            builder.Register<jalrero.AmazonOrderPrint.Dao.OrdersPrintDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IOrdersPrintDao>();

            //亚马逊发货
            builder.Register<jalrero.AmazonOrderPrint.Dao.AmazonSendItemDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IAmazonSendItemDao>();

            //工具箱
            builder.Register<jalrero.AmazonOrderPrint.Dao.ToolDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IToolDao>();

            //用于订单批量删除不显示的订单
            builder.Register<jalrero.AmazonOrderPrint.Dao.BatchDeleteOrderListDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IBatchDeleteOrderListDao>();

            //波次单订单排序设置
            builder.Register<jalrero.AmazonOrderPrint.Dao.BillOrderSortSettingDao>()
                .As<jalrero.AmazonOrderPrint.IDao.IBillOrderSortSettingDao>();

        }
    }
}
