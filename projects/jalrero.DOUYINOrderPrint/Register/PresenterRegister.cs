// PresenterRegister: binds this tool's presenter classes to their interfaces for the shell's container (the shell runs every IRegisterBase of the tool folder);
// the tool has no register part of its own. Written as the other order tools' registers; only the classes that are built.
using Autofac.Builder;
using jalrero.DOUYINOrderPrint.Presenter;
using jalrero.DOUYINOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<BacthAddressConfirmPresenter>().As<IBacthAddressConfirmPresenter>();
            builder.Register<OrderListPresenter>().As<IOrderListPresenter>();
            builder.Register<DistrictScreeningPresenter>().As<IDistrictScreeningPresenter>();
            builder.Register<ManageShortTitlePresenter>().As<IManageShortTitlePresenter>();
            builder.Register<DownloadOfOrderDetailPrensenter>().As<IDownloadOfOrderDetailPresenter>();
            builder.Register<OrderConditionPrensernter>().As<IOrderConditionPrensernter>();
            builder.Register<BatchSendItemPresenter>().As<IBatchSendItemPresenter>();
            builder.Register<BatchDeleteOrderPresenter>().As<IBatchDeleteOrderPresenter>();
            builder.Register<BatchEditSellerNotePresenter>().As<IBatchEditSellerNotePresenter>();
            builder.Register<ExportOrderPresenter>().As<IExportOrderPresenter>();
            builder.Register<ColumnShowsSetPresenter>().As<IColumnShowsSetPresenter>();
            builder.Register<EditMerchantCodePresenter>().As<IEditMerchantCodePresenter>();
            builder.Register<BatchDeleteOrderListPresenter>().As<IBatchDeleteOrderListPresenter>();
            builder.Register<AddDzmdInfoPresenter>().As<IAddDzmdInfoPresenter>();
            builder.Register<PrintSetPresenter>().As<IPrintSetPresenter>();
            builder.Register<ManageDeleveryPresenter>().As<IManageDeleveryPresenter>();
            builder.Register<BuyerMessagePresenter>().As<IBuyerMessagePresenter>();
            builder.Register<DeleverBillSetCntPresenter>().As<IDeleverBillSetCntPresenter>();
            builder.Register<DownloadDeleveryByShopPresenter>().As<IDownloadDeleveryByShopPresenter>();
            builder.Register<EncryptAndDecryptDataPresenter>().As<IEncryptAndDecryptDataPresenter>();
            builder.Register<DistributeOrderPresenter>().As<IDistributeOrderPresenter>();
            builder.Register<OrdersPrintPresenter>().As<IOrdersPrintPresenter>();
            builder.Register<ShipTmpAndLogisticNoPresenter>().As<IShipTmpAndLogisticNoPresenter>();
            builder.Register<ChooseSalerPresenter>().As<IChooseSalerPresenter>();
            builder.Register<BatchEditPrintInfoPresenter>().As<IBatchEditPrintInfoPresenter>();
            builder.Register<ChooseDiffPeoplePresenter>().As<IChooseDiffPeoplePresenter>();
            builder.Register<BatchEditSalerInfoPresenter>().As<IBatchEditSalerInfoPresenter>();
            builder.Register<BillOfLoadingPresenter>().As<IBillOfLoadingPresenter>();
            builder.Register<BillOrderSortSettingPresenter>().As<IBillOrderSortSettingPresenter>();
            builder.Register<BatchProductSendItemPresenter>().As<IBatchProductSendItemPresenter>();
            builder.Register<BillOrderExpressCheckPresenter>().As<IBillOrderExpressCheckPresenter>();
            builder.Register<BillOrderExpressSearchPresenter>().As<IBillOrderExpressSearchPresenter>();
            builder.Register<BatchTradeRatePresenter>().As<IBatchTradeRatePresenter>();
            builder.Register<jalrero.PDDOrderPrint.Presenter.ZhuzhuExpresCheckPresenter>().As<jalrero.PDDOrderPrint.IPresenter.IZhuzhuExpresCheckPresenter>();
        }
    }
}
