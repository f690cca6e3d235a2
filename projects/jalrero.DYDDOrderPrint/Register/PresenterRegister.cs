// PresenterRegister: binds this tool's presenter classes to their interfaces for the shell's container (the shell runs every IRegisterBase of the tool folder);
// the tool has no register part of its own. Written as the other order tools' registers; only the classes that are built.
using Autofac.Builder;
using jalrero.DYDDOrderPrint.Presenter;
using jalrero.DYDDOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<OrderListPresenter>().As<IOrderListPresenter>();
            builder.Register<DistrictScreeningPresenter>().As<IDistrictScreeningPresenter>();
            builder.Register<CommonMethodsPresenter>().As<ICommonMethodsPresenter>();
            builder.Register<DownloadOfOrderDetailPrensenter>().As<IDownloadOfOrderDetailPresenter>();
            builder.Register<OrderConditionPrensernter>().As<IOrderConditionPrensernter>();
            builder.Register<BatchDeleteOrderPresenter>().As<IBatchDeleteOrderPresenter>();
            builder.Register<BatchEditSellerNotePresenter>().As<IBatchEditSellerNotePresenter>();
            builder.Register<ColumnShowsSetPresenter>().As<IColumnShowsSetPresenter>();
            builder.Register<BatchSendItemPresenter>().As<IBatchSendItemPresenter>();
            builder.Register<ShipTmpAndLogisticNoPresenter>().As<IShipTmpAndLogisticNoPresenter>();
            builder.Register<ExportOrderPresenter>().As<IExportOrderPresenter>();
            builder.Register<EditMerchantCodePresenter>().As<IEditMerchantCodePresenter>();
            builder.Register<ManageShortTitlePresenter>().As<IManageShortTitlePresenter>();
            builder.Register<ManageDeleveryPresenter>().As<IManageDeleveryPresenter>();
            builder.Register<DownloadDeleveryByShopPresenter>().As<IDownloadDeleveryByShopPresenter>();
            builder.Register<ChooseSalerPresenter>().As<IChooseSalerPresenter>();
            builder.Register<ChooseDiffPeoplePresenter>().As<IChooseDiffPeoplePresenter>();
            builder.Register<BillOfLoadingPresenter>().As<IBillOfLoadingPresenter>();
            builder.Register<DeleverBillSetCntPresenter>().As<IDeleverBillSetCntPresenter>();
            builder.Register<DecryptAndEncryptMsgPresenter>().As<IDecryptAndEncryptMsgPresenter>();
            builder.Register<PrintSetPresenter>().As<IPrintSetPresenter>();
            builder.Register<BuyerMessagePresenter>().As<IBuyerMessagePresenter>();
            builder.Register<BatchTradeRatePresenter>().As<IBatchTradeRatePresenter>();
            builder.Register<BatchProductSendItemPresenter>().As<IBatchProductSendItemPresenter>();
            builder.Register<OrdersPrintPresenter>().As<IOrdersPrintPresenter>();
            builder.Register<ChoosePrinterAndTmpPresenter>().As<IChoosePrinterAndTmpPresenter>();
            builder.Register<AddDzmdInfoPresenter>().As<IAddDzmdInfoPresenter>();
            builder.Register<BatchEditPrintInfoPresenter>().As<IBatchEditPrintInfoPresenter>();
            builder.Register<BatchEditSalerInfoPresenter>().As<IBatchEditSalerInfoPresenter>();
            builder.Register<BatchDeleteOrderListPresenter>().As<IBatchDeleteOrderListPresenter>();
            builder.Register<BillOrderSortSettingPresenter>().As<IBillOrderSortSettingPresenter>();
            builder.Register<BillOrderExpressCheckPresenter>().As<IBillOrderExpressCheckPresenter>();
            builder.Register<BillOrderExpressSearchPresenter>().As<IBillOrderExpressSearchPresenter>();
        }
    }
}
