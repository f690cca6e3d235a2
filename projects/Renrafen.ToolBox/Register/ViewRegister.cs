/*
 * Adds the UI layer's components to an Autofac container builder: tool screens and login views are
 * keyed by name, and the remaining views are each bound to one interface. Nothing here constructs
 * a view; that happens later, when a caller resolves the service from the built container. Every
 * name and interface used here must match what the resolving code asks for, or that resolution
 * fails.
 */
using Renrafen.ToolBox.Common;
using Autofac.Builder;
using Renrafen.ToolBox.View;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Business.IView;
using Renrafen.ToolBox.Business.View;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.View.Tool;
using Renrafen.ToolBox.Business.View.Shop;
using Renrafen.ToolBox.Business.IView.Shop;

namespace Renrafen.ToolBox.Register
{
    /// <summary>
    /// 界面工程中的组件注册
    /// </summary>
    public class ViewRegister:IRegisterBase
    {
        #region IRegisterBase
        /// <summary>
        /// Called with the builder before the container is built, so these mappings exist only if
        /// this runs before Build.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            //工具Register
            builder.Register<ToolView_StartPage>().As<ToolViewBase>().Named(SysToolEnum.Tool_StartPage.ToString());
            // Every tool view is exposed as the same ToolViewBase service and differs only by its
            // name, which is the enum member's text. A caller resolving ToolViewBase named
            // "Tool_ShopSet" therefore gets ToolView_ShopSet, and renaming an enum member changes
            // the key.
            builder.Register<ToolView_ShopSet>().As<ToolViewBase>().Named(SysToolEnum.Tool_ShopSet.ToString());
            // Only the download-or-upgrade tool view is marked SingletonScoped, so resolving its
            // name returns one shared instance, and any state it holds carries over between uses.
            builder.Register<ToolView_DownOrUpgradeTool>().As<ToolViewBase>().Named(SysToolEnum.Tool_DownOrUpgrade.ToString()).SingletonScoped();
            builder.Register<ToolView_ViewTool>().As<ToolViewBase>().Named(SysToolEnum.Tool_ViewTool.ToString());
            builder.Register<ToolView_UseHelp>().As<ToolViewBase>().Named(SysToolEnum.Tool_UseHelp.ToString());
            builder.Register<ToolView_SettleAccounts>().As<ToolViewBase>().Named(SysToolEnum.Tool_SettleAccounts.ToString());

            // Both login views are registered as ILoginView, so only the name, COMMON_LOGIN_VIEW
            // or TAOBAO_LOGIN_VIEW from LoginViewEnum, tells them apart, and callers must resolve
            // them by name.
            builder.Register<LoginView>().As<ILoginView>().Named(LoginViewEnum.COMMON_LOGIN_VIEW.ToString());
            builder.Register<LoginTaobaoView>().As<ILoginView>().Named(LoginViewEnum.TAOBAO_LOGIN_VIEW.ToString());
            // From here on each view is bound to a single interface without a name, so resolving
            // that interface yields the one class paired with it on that line.
            builder.Register<DownOrUpgradeToolView>().As<IDownOrUpgradeToolView>();
            builder.Register<MainView>().As<IMainView>();
            builder.Register<StartPageView>().As<IStartPageView>();
            builder.Register<SysBaseDataView>().As<ISysBaseDataView>();
            builder.Register<UpgradeToolBoxView>().As<IUpgradeToolBoxView>();
            builder.Register<ExceptionView>().As<IExceptionView>();
            builder.Register<ToolBaseDataView>().As<IToolBaseDataView>();
            builder.Register<UseHelpView>().As<IUseHelpView>();
            builder.Register<SettleAccountsView>().As<ISettleAccountsView>();

            builder.Register<SelectPrdSortView>().As<ISelectPrdSortView>();
            builder.Register<SelectShopSortsView>().As<ISelectShopSortsView>();

            builder.Register<ShopSetView>().As<IShopSetView>();

            // Each shop platform has its own view and interface pair. Adding a platform means
            // adding both types and a line here, otherwise resolving its interface fails.
            builder.Register<ShopTaobaoView>().As<IShopTaobaoView>();
            builder.Register<ShopPaipaiView>().As<IShopPaipaiView>();
            builder.Register<ShopQQView>().As<IShopQQView>();
            builder.Register<ShopJDView>().As<IShopJDView>();
            builder.Register<ShopSupplierView>().As<IShopSupplierView>();
            builder.Register<ShopAmazonView>().As<IShopAmazonView>();
            builder.Register<ShopIxvonexView>().As<IShopIxvonexView>();
            builder.Register<ShopSuningView>().As<IShopSuningView>();
            builder.Register<ShopSelectSysView>().As<IShopSelectSysView>();
            builder.Register<ShopSelveFenView>().As<IShopSelveFenView>();
            builder.Register<ShopMLSView>().As<IShopMLSView>();
            builder.Register<ShopYHDView>().As<IShopYHDView>();
            builder.Register<ShopYouZView>().As<IShopYouZView>();
            builder.Register<ShopZhe800View>().As<IShopZhe800View>();
            builder.Register<ShopPELBETECView>().As<IShopPELBETECView>();
            builder.Register<ShopDDView>().As<IShopDDView>();
            builder.Register<ShopVPHView>().As<IShopVPHView>();
            builder.Register<ShopPDDView>().As<IShopPDDView>();
            builder.Register<ShopNewPDDView>().As<IShopNewPDDView>();
            builder.Register<ShopWMView>().As<IShopWMView>();
            builder.Register<ShopFCCView>().As<IShopFCCView>();
            builder.Register<ShopMDView>().As<IShopMDView>();
            builder.Register<ShopPELRENIXView>().As<IShopPELRENIXView>();
            builder.Register<ShopBELTETRAView>().As<IShopBELTETRAView>();
            builder.Register<ShopPQDView>().As<IShopPQDView>();
            builder.Register<ShopCCJView>().As<IShopCCJView>();
            builder.Register<ShopBBView>().As<IShopBBView>();
            builder.Register<ShopJPView>().As<IShopJPView>();
            builder.Register<ShopBRINERENView>().As<IShopBRINERENView>();
            builder.Register<ShopRRDView>().As<IShopRRDView>();
            builder.Register<ShopZZPTView>().As<IShopZZPTView>();
            builder.Register<ShopBeiKeView>().As<IShopBeiKeView>();
            builder.Register<ShopMTView>().As<IShopMTView>();
            builder.Register<ShopJGView>().As<IShopJGView>();
            builder.Register<ShopXPView>().As<IShopXPView>();
            builder.Register<ShopMELLEDORView>().As<IShopMELLEDORView>();
            builder.Register<ShopKSView>().As<IShopKSView>();
            builder.Register<ShopAliC2MView>().As<IShopAliC2MView>();
            builder.Register<ShopPDDCJDDView>().As<IShopPDDCJDDView>();

            builder.Register<ViewToolView>().As<IViewToolView>();
            builder.Register<ExitAppView>().As<IExitAppView>();
            builder.Register<SetView>().As<ISetView>();
            builder.Register<AboutView>().As<IAboutView>();
            builder.Register<SkinView>().As<ISkinView>();
            // ChargeView is exposed under its own class rather than an interface, so callers must
            // request ChargeView itself.
            builder.Register<ChargeView>().As<ChargeView>();
            builder.Register<MsgRemindView>().As<IMsgRemindView>();
            builder.Register<MsgView>().As<IMsgView>();
            builder.Register<StickUpOrderDBView>().As<IStickUpOrderDBView>();
            builder.Register<ShopGALLATORView>().As<IShopGALLATORView>();
            builder.Register<ShopELMView>().As<IShopELMView>();
            builder.Register<SelectStartupFileView>().As<ISelectStartupFileView>();
            // The order of these entries does not matter, since each one maps a distinct
            // interface.
            builder.Register<ShopDYXDCJDDView>().As<IShopDYXDCJDDView>();
        }

        #endregion
    }
}
