/*
 * Wires the toolbox's data services, per-platform API and order clients, and presenters into an
 * Autofac ContainerBuilder, so that callers can later resolve them by interface. All of the work
 * happens in AddRegister, which only records registrations. No object is created until the built
 * container is asked for a service. Most entries map one class to one interface. Some are marked
 * SingletonScoped so that one instance is shared. The shop settings presenters are also exposed
 * under the common IShopPresenter interface, with a name taken from ShopPresenterTypeEnum, so a
 * caller can pick a platform's presenter at run time by that name.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Presenter;
using Renrafen.ToolBox.Presenter.ToolServer;
using Renrafen.ToolBox.Presenter.ToolServer.Paipai;
using Renrafen.ToolBox.Presenter.ToolServer.Taobao;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.IPresenter;
using ShopJDPresenter = Renrafen.ToolBox.Presenter.ShopJDPresenter;
using Renrafen.ToolBox.Business.Presenter;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.Presenter.Shop;
using Renrafen.ToolBox.Business.Presenter.ToolServer.Ixvonex;
using Renrafen.ToolBox.Business.Presenter.ToolServer.Amazon;
using Renrafen.ToolBox.Business.Presenter.ToolServer.SelveFen;
using Renrafen.ToolBox.Business.Presenter.ToolServer.MLS;
using Renrafen.ToolBox.Business.Presenter.ToolServer;
using Renrafen.ToolBox.Business.Presenter.ToolServer.YouZ;
using Renrafen.ToolBox.Business.Presenter.ToolServer.Suning;
using Renrafen.ToolBox.Business.Presenter.ToolServer.YHD;
using Renrafen.ToolBox.Business.Presenter.ToolServer.PELBETEC;
using Renrafen.ToolBox.Business.Presenter.ToolServer.DD;
using Renrafen.ToolBox.Business.Presenter.ToolServer.VPH;
using Renrafen.ToolBox.Business.Presenter.ToolServer.PDD;
using Renrafen.ToolBox.Business.Presenter.ToolServer.WM;
using Renrafen.ToolBox.Business.Presenter.ToolServer.MD;
using Renrafen.ToolBox.Business.Presenter.ToolServer.Jd;
using Renrafen.ToolBox.Business.Presenter.ToolServer.PELRENIX;
using Renrafen.ToolBox.Business.Presenter.ToolServer.BELTETRA;
using Renrafen.ToolBox.Business.Presenter.ToolServer.PQD;
using Renrafen.ToolBox.Business.Presenter.ToolServer.CCJ;
using Renrafen.ToolBox.Business.Presenter.ToolServer.BB;
using Renrafen.ToolBox.Business.Presenter.ToolServer.JP;
using Renrafen.ToolBox.Business.Presenter.ToolServer.BRINEREN;
using Renrafen.ToolBox.Business.Presenter.ToolServer.RRD;
using Renrafen.ToolBox.Business.Presenter.ToolServer.ZZPT;
using Renrafen.ToolBox.Business.Presenter.ToolServer.BeiKe;
using Renrafen.ToolBox.Business.Presenter.ToolServer.MT;
using Renrafen.ToolBox.Business.Presenter.ToolServer.XP;
using Renrafen.ToolBox.Business.Presenter.ToolServer.MELLEDOR;
using Renrafen.ToolBox.Business.Presenter.ToolServer.DYXDCJDD;
using Renrafen.ToolBox.Business.Presenter.ToolServer.KS;
using Renrafen.ToolBox.Business.Presenter.ToolServer.GALLATOR;
using Renrafen.ToolBox.Business.Presenter.ToolServer.ELM;
using Renrafen.ToolBox.Business.Presenter.ToolServer.Zhe800;
using Renrafen.ToolBox.Business.Presenter.ToolServer.Taobao;
using Renrafen.ToolBox.Business.Presenter.ToolServer.Paipai;

namespace Renrafen.ToolBox.Register
{
    /// <summary>
    /// Implements IRegisterBase. AddRegister is its only member and the class keeps no fields, so
    /// an instance can be created and called just to populate a builder.
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// Adds every registration to the builder passed in. It must run before that builder is
        /// built, because a container only knows the registrations present when it is built. The
        /// lines do not have to follow dependency order: constructor dependencies are looked up
        /// when a service is resolved, not when it is registered.
        /// </summary>
        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {
            // Data-access services. None of them calls SingletonScoped, so this file does not set
            // their lifetime and leaves it to the builder's default scope.
            builder.Register<BaseData>().As<IBaseData>();
            builder.Register<ProductData>().As<IProductData>();
            builder.Register<ShopData>().As<IShopData>();
            builder.Register<ConfigData>().As<IConfigData>();
            builder.Register<SysData>().As<ISysData>();
            builder.Register<RenrafenData>().As<IRenrafenData>();           

            //个人API
            builder.Register<APIAmazon>().As<IAPIAmazon>();
            // Platform API clients. Each class is exposed through its matching interface via As,
            // so consumers ask for the interface, for example IAPITaobao, rather than the concrete
            // class.
            builder.Register<APITaobao>().As<IAPITaobao>();
            builder.Register<APIPaipai>().As<IAPIPaipai>();
            builder.Register<APIJd>().As<IAPIJd>();
            builder.Register<APIVDian>().As<IAPIVDian>();
            builder.Register<APIMLS>().As<IAPIMLS>();
            builder.Register<APIYHD>().As<IAPIYHD>();
            builder.Register<APIYouZ>().As<IAPIYouZ>();
            builder.Register<APIZhe800>().As<IAPIZhe800>();
            builder.Register<APIMGJ>().As<IAPIMGJ>();
            builder.Register<APIDD>().As<IAPIDD>();
            builder.Register<APIVPH>().As<IAPIVPH>();
            builder.Register<APIPDD>().As<IAPIPDD>();
            builder.Register<APIWM>().As<IAPIWM>();
            builder.Register<APIFCC>().As<IAPIFCC>();
            builder.Register<APIMD>().As<IAPIMD>();
            builder.Register<APISMS>().As<IAPISMS>();
            builder.Register<APIFLW>().As<IAPIFLW>();
            builder.Register<APICCT>().As<IAPICCT>();
            builder.Register<APIPQD>().As<IAPIPQD>();
            builder.Register<APICCJ>().As<IAPICCJ>();
            builder.Register<APIBB>().As<IAPIBB>();
            builder.Register<APIJP>().As<IAPIJP>();
            builder.Register<APIHSQ>().As<IAPIHSQ>();
            builder.Register<APIRRD>().As<IAPIRRD>();
            builder.Register<APIZZPT>().As<IAPIZZPT>();
            builder.Register<APIBeiKe>().As<IAPIBeiKe>();
            builder.Register<APIMT>().As<IAPIMT>();
            builder.Register<APIJG>().As<IAPIJG>();
            builder.Register<APIXP>().As<IAPIXP>();
            builder.Register<APIDYXD>().As<IAPIDYXD>();
            builder.Register<APIKS>().As<IAPIKS>();
            builder.Register<APIAliC2M>().As<IAPIAliC2M>();
            builder.Register<APIPDDCJDD>().As<IAPIPDDCJDD>();
            // UpgradeToolDb sits among the API clients but is resolved the same way, through
            // IUpgradeToolDb.
            builder.Register<UpgradeToolDb>().As<IUpgradeToolDb>();
            builder.Register<APIMTTHH>().As<IAPIMTTHH>();
            builder.Register<APIELM>().As<IAPIELM>();
            builder.Register<APIDYXDCJDD>().As<IAPIDYXDCJDD>();

            // Clients for single areas of a platform, such as items, orders, pictures or shops.
            // They are registered apart from the platform-level clients above, so each can be
            // injected on its own.
            builder.Register<APIAmazonItem>().As<IAPIAmazonItem>();
            builder.Register<APIAmazonOrder>().As<IAPIAmazonOrder>();
            builder.Register<APIPaipaiDeal>().As<IAPIPaipaiDeal>();
            builder.Register<APIPaipaiEvaluation>().As<IAPIPaipaiEvaluation>();
            // The class is spelled ApiPaipaiItem while the interface is IAPIPaipaiItem. This line
            // is what joins the two, so callers only need the interface name.
            builder.Register<ApiPaipaiItem>().As<IAPIPaipaiItem>();
            builder.Register<APIPaipaiShop>().As<IAPIPaipaiShop>();
            builder.Register<APIPaipaiSpu>().As<IAPIPaipaiSpu>();
            builder.Register<APIPaipaiUser>().As<IAPIPaipaiUser>();
            builder.Register<APIPaipaiPicture>().As<IAPIPaipaiPicture>();            

            builder.Register<APITaobaoItem>().As<IAPITaobaoItem>();
            builder.Register<APITaobaoPicture>().As<IAPITaobaoPicture>();
            builder.Register<APITaobaoTrade>().As<IAPITaobaoTrade>();
            builder.Register<APITaobaoProduct>().As<IAPITaobaoProduct>();
            builder.Register<APITaobaoFenxiao>().As<IAPITaobaoFenxiao>();
            builder.Register<APITaobaoTmc>().As<IAPITaobaoTmc>();
            builder.Register<APITaobaoWuliu>().As<IAPITaobaoWuliu>();
            builder.Register<APITaobaoMa>().As<IAPITaobaoMa>();
            // APITaobaoWuliu and APITaobaoWuliuNew are separate services with separate interfaces,
            // so resolving one never yields the other.
            builder.Register<APITaobaoWuliuNew>().As<IAPITaobaoWuliuNew>();
            builder.Register<APITmallItemSizeMapping>().As<IAPITmallItemSizeMapping>();
            builder.Register<APITaobaoSecurity>().As<IAPITaobaoSecurity>();

            builder.Register<APIJdItem>().As<IAPIJdItem>();
            builder.Register<APIJdOrder>().As<IAPIJdOrder>();
            builder.Register<APIJdPicture>().As<IAPIJdPicture>();
            builder.Register<APIJdShop>().As<IAPIJdShop>();
            builder.Register<APIJdSKU>().As<IAPIJdSKU>();
            builder.Register<APIJdWuliu>().As<IAPIJdWuliu>();
            builder.Register<APIJdCategory>().As<IAPIJdCategory>();
            builder.Register<APIJdAlpha>().As<IAPIJdAlpha>();

            builder.Register<APIYupoo>().As<IAPIYupoo>();
            builder.Register<APIIxvonex>().As<IAPIIxvonex>();
            builder.Register<APIIxvonexItem>().As<IAPIIxvonexItem>();
            builder.Register<APIIxvonexOrder>().As<IAPIIxvonexOrder>();

            builder.Register<APISuning>().As<IAPISuning>();
            builder.Register<APISuningInventory>().As<IAPISuningInventory>();
            builder.Register<APISuningItem>().As<IAPISuningItem>();
            builder.Register<APISuningOrder>().As<IAPISuningOrder>();
            builder.Register<APISuningPrice>().As<IAPISuningPrice>();
            builder.Register<APISuningShop>().As<IAPISuningShop>();
            // From here the list mixes order and logistics clients for many platforms. Each line
            // is still a one-to-one mapping from class to interface.
            builder.Register<APIVDianOrder>().As<IAPIVDianOrder>();
            builder.Register<APIMLSOrder>().As<IAPIMLSOrder>();
            builder.Register<APIFCCOrder>().As<IAPIFCCOrder>();
            builder.Register<KDTLogistics>().As<IKDTLogistics>();
            builder.Register<KDTOrder>().As<IKDTOrder>();
            builder.Register<Zhe800Order>().As<IAPIZhe800Order>();
            builder.Register<APIMGJTrade>().As<IAPIMGJTrade>();
            builder.Register<APIDDOrder>().As<IAPIDDOrder>();
            builder.Register<APIYHDOrder>().As<IAPIYHDOrder>();
            builder.Register<APIVPHOrder>().As<IAPIVPHOrder>();
            builder.Register<APIPDDOrder>().As<IAPIPDDOrder>();
            // APIPDDOrder and APINewPDDOrder are two distinct registrations. Code must request
            // IAPINewPDDOrder explicitly to get the second.
            builder.Register<APINewPDDOrder>().As<IAPINewPDDOrder>();
            builder.Register<WMOrder>().As<IWMOrder>();
            builder.Register<MDOrder>().As<IMDOrder>();
            builder.Register<SMSOrder>().As<ISMSOrder>();
            // Here and in the BELTETRAOrder and BRINERENOrder lines below, the class name and the
            // interface name differ. Resolving IFLWOrder yields PELRENIXOrder, ICCTOrder yields
            // BELTETRAOrder, and IHSQOrder yields BRINERENOrder. When tracing callers, search by
            // the interface name.
            builder.Register<PELRENIXOrder>().As<IFLWOrder>();
            builder.Register<BELTETRAOrder>().As<ICCTOrder>();
            builder.Register<APIPQDOrder>().As<IAPIPQDOrder>();
            builder.Register<CCJOrder>().As<ICCJOrder>();
            builder.Register<BBOrder>().As<IBBOrder>();
            builder.Register<BRINERENOrder>().As<IHSQOrder>();
            builder.Register<JPOrder>().As<IJPOrder>();
            builder.Register<APIRRDOrder>().As<IAPIRRDOrder>();
            builder.Register<APIZZPTOrder>().As<IAPIZZPTOrder>();
            builder.Register<APIBeiKeOrder>().As<IAPIBeiKeOrder>();
            builder.Register<APIMTOrder>().As<IAPIMTOrder>();
            builder.Register<APIJGOrder>().As<IAPIJGOrder>();
            builder.Register<APIXPOrder>().As<IAPIXPOrder>();
            builder.Register<APIDYXDOrder>().As<IAPIDYXDOrder>();
            builder.Register<APIDYXDCJDDOrder>().As<IAPIDYXDCJDDOrder>();
            builder.Register<APIKSOrder>().As<IAPIKSOrder>();
            builder.Register<APIAliC2MOrder>().As<IAPIAliC2MOrder>();
            builder.Register<APIPDDCJDDOrder>().As<IAPIPDDCJDDOrder>();
            builder.Register<APIMTTHHOrder>().As<IAPIMTTHHOrder>();
            builder.Register<APIELMOrder>().As<IAPIELMOrder>();

            //ToolPresenter
            builder.Register<ToolPresenter_DownOrUpgradeTool>().As<IToolPresenter_DownOrUpgradeTool>().SingletonScoped();
            // Unlike ToolPresenter_DownOrUpgradeTool just above, these tool presenters have no
            // SingletonScoped call. Their lifetime comes from the builder default, not from this
            // file.
            builder.Register<ToolPresenter_StartPage>().As<IToolPresenter_StartPage>();
            builder.Register<ToolPresenter_ShopSet>().As<IToolPresenter_ShopSet>();          
            builder.Register<ToolPresenter_ViewTool>().As<IToolPresenter_ViewTool>();
            builder.Register<ToolPresenter_UseHelp>().As<IToolPresenter_UseHelp>();
            builder.Register<ToolPresenter_SettleAccounts>().As<IToolPresenter_SettleAccounts>();
            
            //*****************Presenter************
            builder.Register<LoginPresenter>().As<ILoginPresenter>();
            // The interface is written with its Business.IPresenter qualifier, which pins the
            // registered service to exactly that type. A consumer that depends on an interface
            // with the same simple name in another namespace would not be matched by this
            // registration.
            builder.Register<PwdPresenter>().As<Business.IPresenter.IPwdPresenter>();
            builder.Register<ProgramPresenter>().As<IProgramPresenter>();
            //logic
            builder.Register<MainPresenter>().As<IMainPresenter>().SingletonScoped();
            // SingletonScoped makes the container hand the same instance to every consumer. Any
            // state these presenters hold is therefore shared by every form that resolves them,
            // and a change made through one consumer is seen by all the others.
            builder.Register<DownOrUpgradeToolPresenter>().As<IDownOrUpgradeToolPresenter>().SingletonScoped();
            builder.Register<SysBaseDataPresenter>().As<ISysBaseDataPresenter>().SingletonScoped();
            builder.Register<ToolBaseDataPresenter>().As<IToolBaseDataPresenter>().SingletonScoped();
            builder.Register<UpgradeToolBoxPresenter>().As<IUpgradeToolBoxPresenter>().SingletonScoped();
            builder.Register<ExceptionPresenter>().As<IExceptionPresenter>().SingletonScoped();

            // ChargePresenter is also a single shared instance, like the group above. Whatever it
            // keeps between calls is common to every caller.
            builder.Register<ChargePresenter>().As<IChargePresenter>().SingletonScoped();

            //装载菜单
            builder.Register<AssemblyLoaderPresenter>().As<IAssemblyLoaderPresenter>().SingletonScoped();

            //主窗体
            builder.Register<StartPagePresenter>().As<IStartPagePresenter>();

            //商铺设置
            builder.Register<ShopSetPresenter>().As<IShopSetPresenter>();//商铺设置
            // Each shop presenter is registered three ways at once: under its own interface, under
            // the shared IShopPresenter, and under a name that is the enum member's text. For
            // example, ShopPresenterTypeEnum.ShopPresenter_Taobao.ToString() gives
            // "ShopPresenter_Taobao", so asking the container for IShopPresenter with that name
            // returns ShopTaobaoPresenter. Because dozens of registrations share IShopPresenter,
            // the name is what tells them apart.
            builder.Register<ShopTaobaoPresenter>().As<IShopTaobaoPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_Taobao.ToString());//淘宝商铺设置
            builder.Register<ShopPaipaiPresenter>().As<IShopPaipaiPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_Paipai.ToString());//拍拍商铺设置 
            builder.Register<ShopAmazonPresenter>().As<IShopAmazonPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_Amazon.ToString());//亚马逊商铺设置
            // From here on, many interfaces carry the Business.IPresenter.Shop prefix. The prefix
            // pins each service type to that namespace, even where an unqualified name would also
            // compile.
            builder.Register<ShopQQPresenter>().As<Business.IPresenter.Shop.IShopQQPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_QQ.ToString());//QQ商城商铺设置
            // ShopJDPresenter here is the alias declared in the using block, which points to
            // Renrafen.ToolBox.Presenter. That alias, not the Business.Presenter.Shop namespace,
            // decides which class is registered.
            builder.Register<ShopJDPresenter>().As<IShopJDPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_JD.ToString());//京东商铺设置
            // Every enum member used as a name in this block appears on only one line, so each
            // name lookup points to exactly one presenter. Adding a platform means adding a new
            // enum member and a line in this same three-part form.
            builder.Register<ShopIxvonexPresenter>().As<Business.IPresenter.Shop.IShopIxvonexPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_Ixvonex.ToString());//阿里巴巴商铺设置
            builder.Register<ShopSupplierPresenter>().As<Business.IPresenter.Shop.IShopSupplierPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_Supplier.ToString());//供应商设置
            builder.Register<ShopSuningPresenter>().As<Business.IPresenter.Shop.IShopSuningPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_Suning.ToString());//苏宁商铺设置
            // The name comes from ShopPresenter_VDain, not from the class name. A lookup with
            // "ShopPresenter_VDain" therefore returns ShopSelveFenPresenter.
            builder.Register<ShopSelveFenPresenter>().As<Business.IPresenter.Shop.IShopSelveFenPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_VDain.ToString());//微店商铺设置
            builder.Register<ShopMLSPresenter>().As<Business.IPresenter.Shop.IShopMLSPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_MLS.ToString());
            builder.Register<ShopYHDPresenter>().As<Business.IPresenter.Shop.IShopYHDPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_YHD.ToString());//一号店商铺设置
            builder.Register<ShopYouZPresenter>().As<Business.IPresenter.Shop.IShopYouZPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_YouZ.ToString());//有赞商铺设置
            builder.Register<ShopZhe800Presenter>().As<Business.IPresenter.Shop.IShopZhe800Presenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_Zhe800.ToString());//折800商铺设置
            // As with every entry, the lookup key is the enum member's text. Renaming
            // ShopPresenter_PELBETEC would change the string callers must pass, even though the
            // class stays the same.
            builder.Register<ShopPELBETECPresenter>().As<Business.IPresenter.Shop.IShopPELBETECPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_PELBETEC.ToString());//蘑菇街商铺设置
            builder.Register<ShopDDPresenter>().As<Business.IPresenter.Shop.IShopDDPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_DD.ToString());//当当商铺设置
            builder.Register<ShopVPHPresenter>().As<Business.IPresenter.Shop.IShopVPHPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_VPH.ToString());//唯品会商铺设置
            builder.Register<ShopPDDPresenter>().As<Business.IPresenter.Shop.IShopPDDPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_PDD.ToString());//拼多多商铺设置
            // ShopWMPresenter, ShopFCCPresenter and ShopMDPresenter follow the same three-part
            // pattern. Their names are ShopPresenter_WM, ShopPresenter_FCC and ShopPresenter_MD.
            builder.Register<ShopWMPresenter>().As<Business.IPresenter.Shop.IShopWMPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_WM.ToString());
            builder.Register<ShopFCCPresenter>().As<Business.IPresenter.Shop.IShopFCCPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_FCC.ToString());
            builder.Register<ShopMDPresenter>().As<Business.IPresenter.Shop.IShopMDPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_MD.ToString());
            builder.Register<ShopPELRENIXPresenter>().As<Business.IPresenter.Shop.IShopPELRENIXPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_PELRENIX.ToString());
            builder.Register<ShopBELTETRAPresenter>().As<Business.IPresenter.Shop.IShopBELTETRAPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_BELTETRA.ToString());
            builder.Register<ShopPQDPresenter>().As<Business.IPresenter.Shop.IShopPQDPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_PQD.ToString());
            builder.Register<ShopCCJPresenter>().As<Business.IPresenter.Shop.IShopCCJPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_CCJ.ToString());
            builder.Register<ShopBBPresenter>().As<Business.IPresenter.Shop.IShopBBPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_BB.ToString());
            builder.Register<ShopJPPresenter>().As<Business.IPresenter.Shop.IShopJPPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_JP.ToString());
            // The name ShopPresenter_BRINEREN matches this shop presenter's class. The order
            // registration for the same class prefix, by contrast, is exposed as IHSQOrder.
            builder.Register<ShopBRINERENPresenter>().As<Business.IPresenter.Shop.IShopBRINERENPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_BRINEREN.ToString());
            builder.Register<ShopRRDPresenter>().As<Business.IPresenter.Shop.IShopRRDPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_RRD.ToString());
            builder.Register<ShopMELLEDORPresenter>().As<Business.IPresenter.Shop.IShopMELLEDORPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_MELLEDOR.ToString());
            builder.Register<ShopKSPresenter>().As<Business.IPresenter.Shop.IShopKSPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_KS.ToString());//快手模块
            builder.Register<ShopZZPTPresenter>().As<Business.IPresenter.Shop.IShopZZPTPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_ZZPT.ToString());
            // The enum member used for the name is ShopPresenter_EVVELIN, which differs from the
            // class name. Lookups must use the enum member's text.
            builder.Register<ShopBeiKePresenter>().As<Business.IPresenter.Shop.IShopBeiKePresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_EVVELIN.ToString());
            builder.Register<ShopMTPresenter>().As<Business.IPresenter.Shop.IShopMTPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_MT.ToString());
            builder.Register<ShopJGPresenter>().As<Business.IPresenter.Shop.IShopJGPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_JG.ToString());
            builder.Register<ShopXPPresenter>().As<Business.IPresenter.Shop.IShopXPPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_XP.ToString());
            // The enum member here is ShopPresenter_C2M, which is shorter than the class name. The
            // next line uses ShopPresenter_CJDD for ShopPDDCJDDPresenter. Lookups must use these
            // member texts, not the class names.
            builder.Register<ShopAliC2MPresenter>().As<Business.IPresenter.Shop.IShopAliC2MPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_C2M.ToString());//阿里C2M模块
            builder.Register<ShopPDDCJDDPresenter>().As<Business.IPresenter.Shop.IShopPDDCJDDPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_CJDD.ToString());
            builder.Register<ShopGALLATORPresenter>().As<Business.IPresenter.Shop.IShopGALLATORPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_GALLATOR.ToString());
            builder.Register<ShopELMPresenter>().As<Business.IPresenter.Shop.IShopELMPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_ELM.ToString());//饿了么商户
            // ShopDYXDCJDDPresenter closes the named shop presenters. Its name,
            // ShopPresenter_DYXDCJDD, matches the class, unlike ShopPDDCJDDPresenter, whose name
            // drops the PDD part.
            builder.Register<ShopDYXDCJDDPresenter>().As<Business.IPresenter.Shop.IShopDYXDCJDDPresenter>().As<IShopPresenter>().Named(ShopPresenterTypeEnum.ShopPresenter_DYXDCJDD.ToString());
            //选择商品类型
            builder.Register<SelectPrdSortPresenter>().As<ISelectPrdSortPresenter>();
            // These pickers get plain registrations with no name and no IShopPresenter alias, so
            // they are resolved only through their own interfaces.
            builder.Register<SelectShopSortsPresenter>().As<ISelectShopSortsPresenter>();
            //主窗体
            builder.Register<ViewToolPresenter>().As<IViewToolPresenter>();
            // ExitAppPresenter is resolved only through IExitAppPresenter, with the builder's
            // default lifetime.
            builder.Register<ExitAppPresenter>().As<IExitAppPresenter>();
            //设置管理
            builder.Register<SetPresenter>().As<ISetPresenter>(); //主设置窗体
            builder.Register<AboutPresenter>().As<IAboutPresenter>();
            // UpdateDbPresenter is separate from UpgradeToolDb and IUpgradeToolDb, registered
            // earlier. The two are requested through different interfaces.
            builder.Register<UpdateDbPresenter>().As<IUpdateDbPresenter>();
            // The skin and message presenters are singletons. Whatever state they keep is shared
            // by every window that resolves them, while the settings and about presenters around
            // them carry no such call.
            builder.Register<SkinPresenter>().As<ISkinPresenter>().SingletonScoped();
            builder.Register<MsgRemindPresenter>().As<IMsgRemindPresenter>().SingletonScoped();
            builder.Register<MsgPresenter>().As<IMsgPresenter>().SingletonScoped();
            //助手菜单
            builder.Register<UseHelpPresenter>().As<IUseHelpPresenter>();
            // SettleAccountsPresenter and ToolPresenter_SettleAccounts are separate registrations
            // under different interfaces, so resolving one never yields the other.
            builder.Register<SettleAccountsPresenter>().As<ISettleAccountsPresenter>();

            //商品
            builder.Register<CustomMessageShowPresenter>().As<Business.IPresenter.ICustomMessageShowPresenter>();

            //发货管理
            builder.Register<KdnRegPresenter>().As<Business.IPresenter.IKdnRegPresenter>();

            // Like KdnRegPresenter above, these use fully qualified Business.IPresenter
            // interfaces. This is the last registration: the method ends without building the
            // container or resolving anything.
            builder.Register<SetLatticePointPresenter>().As<Business.IPresenter.ISetLatticePointPresenter>();
            builder.Register<KdnCustomMessageShowPresenter>().As<Business.IPresenter.IKdnCustomMessageShowPresenter>();
        }
    }
}
