/*
 * Wires this module's presenters into an Autofac ContainerBuilder, and AddRegister maps each
 * presenter class to the interface that callers resolve it by. It only records registrations, so
 * it has to run before the container is built. Resolving an interface that is not listed here
 * fails when it is resolved.
 */
using Autofac.Builder;
using Autofac.Registrars;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.Register
{
    /// <summary>
    /// Implements IRegisterBase, whose AddRegister receives the shared builder.
    /// </summary>
    public class PresenterRegister:IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // Each line pairs one concrete presenter with one interface, so adding a presenter
            // means adding a matching line. A second line for an interface already listed would
            // make the later one the default in Autofac.
            builder.Register<DzmdShipTemplatePresenter>().As<IDzmdShipTemplatePresenter>();
            builder.Register<SendGoodsAddressPresenter>().As<ISendGoodsAddressPresenter>();
            // The container gives AddKdInfoPresenter no cpCode, so callers supply it through
            // Start.
            builder.Register<AddKdInfoPresenter>().As<IAddKdInfoPresenter>();
            builder.Register<ModifyKdInfoPresenter>().As<IModifyKdInfoPresenter>();
            builder.Register<CancelLogiscticsNoPresenter>().As<ICancelLogiscticsNoPresenter>();
            builder.Register<LogisticsNoCountPresenter>().As<ILogisticsNoCountPresenter>();
            builder.Register<OrderPrintByCaiNiaoPresenter>().As<IOrderPrintByCaiNiaoPresenter>();
            builder.Register<ShowMessagePresenter>().As<IShowMessagePresenter>();
            builder.Register<SetShopPresenter>().As<ISetShopPresenter>();
            builder.Register<ExpressTransferSetPresenter>().As<IExpressTransferSetPresenter>();
            builder.Register<WaybillCountPresenter>().As<IWaybillCountPresenter>();
            builder.Register<BuyerMessageSetPresenter>().As<IBuyerMessageSetPresenter>();
            builder.Register<ShipSortingPresenter>().As<IShipSortingPresenter>();
            builder.Register<SortingSetPresenter>().As<ISortingSetPresenter>();
            builder.Register<ShipSortingImportPresenter>().As<IShipSortingImportPresenter>();
            builder.Register<SetAlphaInfoPresenter>().As<ISetAlphaInfoPresenter>();
            builder.Register<JDSuperZoneSetPresenter>().As<IJDSuperZoneSetPresenter>();
            builder.Register<KdnServiceSetPresenter>().As<IKdnServiceSetPresenter>();
            builder.Register<KdnRegPresenter>().As<IKdnRegPresenter>();
            builder.Register<XPWaybillGetPresenter>().As<IXPWaybillGetPresenter>();
            builder.Register<TmsWaybillCodeGetPresenter>().As<ITmsWaybillCodeGetPresenter>();
            builder.Register<PrintCommonPresenter>().As<IPrintCommonPresenter>();
            builder.Register<WjWaybillCodeGetPresenter>().As<IWjWaybillCodeGetPresenter>();
            builder.Register<PddWaybillCodeGetPresenter>().As<IPddWaybillCodeGetPresenter>();
            builder.Register<KdnWaybillCodeGetPresenter>().As<IKdnWaybillCodeGetPresenter>();
            builder.Register<WdWaybillCodeGetPresenter>().As<IWdWaybillCodeGetPresenter>();
            builder.Register<WayBillCodeSharePresenter>().As<IWayBillCodeSharePresenter>();
            builder.Register<CNWaybillCodeGetPresenter>().As<ICNWaybillCodeGetPresenter>();
            // The class and interface prefixes differ here, so IDYXDWaybillCodeGetPresenter
            // resolves to MELLEDORWaybillCodeGetPresenter. Renaming either side must keep this
            // pair together.
            builder.Register<MELLEDORWaybillCodeGetPresenter>().As<IDYXDWaybillCodeGetPresenter>();

        }
    }
}
