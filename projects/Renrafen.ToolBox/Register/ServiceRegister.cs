/*
 * Wires the tool box's services into an Autofac ContainerBuilder by mapping each concrete class to
 * the interface that callers resolve. The only method, AddRegister, fills the builder it is given
 * and creates no objects itself. Autofac creates instances later, when the container built from
 * this builder resolves a service. Most entries are plain interface-to-class pairs, and a few
 * share one instance through SingletonScoped. The per-marketplace shop services are also exposed
 * under the common IShopService interface, with a string name taken from ShopServiceTypeEnum, so a
 * caller can choose a shop implementation by enum value at run time.
 */
using Autofac;
using Autofac.Builder;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IService.Product;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Renrafen.ToolBox.IService.ToolServer.Jd;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Service.Product;
using Renrafen.ToolBox.Service.ToolServer;
using Renrafen.ToolBox.Service.ToolServer.Taobao;
using Renrafen.ToolBox.Business.Service.ToolServer.Amazon;
using Renrafen.ToolBox.Business.IService.ToolServer.Amazon;
using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;
using Renrafen.ToolBox.Business.IService.ToolServer.Taobao;
using Renrafen.ToolBox.Business.Service.ToolServer.Jd;
using Renrafen.ToolBox.Business.IService.ToolServer.Jd;
using Renrafen.ToolBox.Service.ToolServer.Paipai;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Renrafen.ToolBox.Business.Service.ToolServer.Paipai;
using Renrafen.ToolBox.Business.IService.ToolServer.Paipai;
using Renrafen.ToolBox.Business.Service.ToolServer.Ixvonex;
using Renrafen.ToolBox.Business.IService.ToolServer.Ixvonex;
using Renrafen.ToolBox.Business.Service.ToolServer.Suning;
using Renrafen.ToolBox.Business.IService.ToolServer.Suning;
using Renrafen.ToolBox.Business.Service.ToolServer.SelveFen;
using Renrafen.ToolBox.Business.IService.ToolServer.SelveFen;
using Renrafen.ToolBox.Business.Service.ToolServer.MLS;
using Renrafen.ToolBox.Business.IService.ToolServer.MLS;
using Renrafen.ToolBox.Business.Service.ToolServer.FCC;
using Renrafen.ToolBox.Business.IService.ToolServer.FCC;
using Renrafen.ToolBox.Business.Service.ToolServer.YouZ;
using Renrafen.ToolBox.Business.IService.ToolServer.YouZ;
using Renrafen.ToolBox.Business.Service.ToolServer.Zhe800;
using Renrafen.ToolBox.Business.IService.ToolServer.Zhe800;
using Renrafen.ToolBox.Business.Service.ToolServer.PELBETEC;
using Renrafen.ToolBox.Business.IService.ToolServer.PELBETEC;
using Renrafen.ToolBox.Business.Service.ToolServer.DD;
using Renrafen.ToolBox.Business.IService.ToolServer.DD;
using Renrafen.ToolBox.Business.Service.ToolServer.YHD;
using Renrafen.ToolBox.Business.IService.ToolServer.YHD;
using Renrafen.ToolBox.Business.Service.ToolServer.VPH;
using Renrafen.ToolBox.Business.IService.ToolServer.VPH;
using Renrafen.ToolBox.Business.Service.ToolServer.PDD;
using Renrafen.ToolBox.Business.IService.ToolServer.PDD;
using Renrafen.ToolBox.Business.Service.ToolServer.WM;
using Renrafen.ToolBox.Business.IService.ToolServer.WM;
using Renrafen.ToolBox.Business.Service.ToolServer.MD;
using Renrafen.ToolBox.Business.IService.ToolServer.MD;
using Renrafen.ToolBox.Business.Service.ToolServer.PELRENIX;
using Renrafen.ToolBox.Business.IService.ToolServer.PELRENIX;
using Renrafen.ToolBox.Business.Service.ToolServer.BELTETRA;
using Renrafen.ToolBox.Business.IService.ToolServer.BELTETRA;
using Renrafen.ToolBox.Business.Service.ToolServer.PQD;
using Renrafen.ToolBox.Business.IService.ToolServer.PQD;
using Renrafen.ToolBox.Business.Service.ToolServer.CCJ;
using Renrafen.ToolBox.Business.IService.ToolServer.CCJ;
using Renrafen.ToolBox.Business.Service.ToolServer.BB;
using Renrafen.ToolBox.Business.IService.ToolServer.BB;
using Renrafen.ToolBox.Business.Service.ToolServer.JP;
using Renrafen.ToolBox.Business.IService.ToolServer.JP;
using Renrafen.ToolBox.Business.Service.ToolServer.BRINEREN;
using Renrafen.ToolBox.Business.IService.ToolServer.BRINEREN;
using Renrafen.ToolBox.Business.Service.ToolServer.RRD;
using Renrafen.ToolBox.Business.IService.ToolServer.RRD;
using Renrafen.ToolBox.Business.Service.ToolServer.ZZPT;
using Renrafen.ToolBox.Business.IService.ToolServer.ZZPT;
using Renrafen.ToolBox.Business.Service.ToolServer.BeiKe;
using Renrafen.ToolBox.Business.IService.ToolServer.BeiKe;
using Renrafen.ToolBox.Business.Service.ToolServer.MT;
using Renrafen.ToolBox.Business.IService.ToolServer.MT;
using Renrafen.ToolBox.Business.Service.ToolServer.JG;
using Renrafen.ToolBox.Business.IService.ToolServer.JG;
using Renrafen.ToolBox.Business.Service.ToolServer.XP;
using Renrafen.ToolBox.Business.IService.ToolServer.XP;
using Renrafen.ToolBox.Business.Service.ToolServer.MELLEDOR;
using Renrafen.ToolBox.Business.IService.ToolServer.MELLEDOR;
using Renrafen.ToolBox.Business.Service.ToolServer.KS;
using Renrafen.ToolBox.Business.IService.ToolServer.KS;
using Renrafen.ToolBox.Business.Service.ToolServer.AliC2M;
using Renrafen.ToolBox.Business.IService.ToolServer.AliC2M;
using Renrafen.ToolBox.Business.Service.ToolServer.GALLATOR;
using Renrafen.ToolBox.Business.IService.ToolServer.GALLATOR;
using Renrafen.ToolBox.Business.Service.ToolServer.ELM;
using Renrafen.ToolBox.Business.IService.ToolServer.ELM;
using Renrafen.ToolBox.Business.Service.ToolServer.DYXDCJDD;
using Renrafen.ToolBox.Business.IService.ToolServer.DYXDCJDD;

namespace Renrafen.ToolBox.Register
{
  /// <summary>
  /// Implements Common.IRegisterBase, so any code that holds that contract can add all of these
  /// services to a builder through one call to AddRegister.
  /// </summary>
  public class ServiceRegister : Common.IRegisterBase
  {
    #region IRegisterBase 成员

    /// <summary>
    /// Adds registrations only and returns nothing. It has to run before the builder is turned into
    /// a container, because the container is built from whatever the builder holds at that point.
    /// The order of the lines below does not need to follow dependencies: a class may take a
    /// constructor argument registered further down, because Autofac looks up constructor arguments
    /// when a service is resolved, not when it is registered.
    /// </summary>
    public void AddRegister(ContainerBuilder builder)
    {
      // No scope call is made here, so this pair uses the builder's default instance scope. Only
      // the entries that end in SingletonScoped are explicitly set up to share one instance.
      builder.Register<BaseDataService>().As<IBaseDataService>();
      builder.Register<ConfigDataService>().As<IConfigDataService>();
      // SingletonScoped gives one instance per container, shared by every consumer that resolves
      // IProductDataService. Any state kept on that object is seen by all of them for as long as
      // the container lives.
      builder.Register<ProductDataService>().As<IProductDataService>().SingletonScoped();
      // Shared the same way as the product data service. Every component that resolves
      // IDownloadOrUpdatePropertyService gets the same object.
      builder.Register<DownloadOrUpdatePropertyService>().As<IDownloadOrUpdatePropertyService>().SingletonScoped();
      builder.Register<ShopDataService>().As<IShopDataService>();
      builder.Register<SysDataService>().As<ISysDataService>();

      // The marketplace API services start here. Each one is registered only under its own
      // interface, with no name and no shared base service, so callers must resolve it by that
      // exact interface type.
      builder.Register<APIAmazonItemService>().As<IAPIAmazonItemService>();


      builder.Register<APIAmazonOrderService>().As<IAPIAmazonOrderService>();

      // The JD API is split across several classes, and each class gets its own interface. Code
      // that needs more than one JD area must take each interface separately.
      builder.Register<APIJdItemService>().As<IAPIJdItemService>();


      builder.Register<APIJdOrderService>().As<IAPIJdOrderService>();


      builder.Register<APIJdPictureService>().As<IAPIJdPictureService>();

      builder.Register<APIJdShopService>().As<IAPIJdShopService>();

      builder.Register<APIJdSKUService>().As<IAPIJdSKUService>();

      builder.Register<APIJdWuliuService>().As<IAPIJdWuliuService>();

      builder.Register<APIJdCategoryService>().As<IAPIJdCategoryService>();


      builder.Register<APIJdAlphaService>().As<IAPIJdAlphaService>();

      // The Taobao API classes follow the same one-class, one-interface pattern. The Tmall
      // size-mapping service and the security service below are registered the same way.
      builder.Register<APITaobaoItemService>().As<IAPITaobaoItemService>();
      builder.Register<APITaobaoPictureService>().As<IAPITaobaoPictureService>();
      builder.Register<APITaobaoTradeService>().As<IAPITaobaoTradeService>();
      builder.Register<APITaobaoProductService>().As<IAPITaobaoProductService>();
      builder.Register<APITaobaoFenxiaoService>().As<IAPITaobaoFenxiaoService>();
      builder.Register<APITaobaoTmcService>().As<IAPITaobaoTmcService>();
      builder.Register<APITaobaoWuliuService>().As<IAPITaobaoWuliuService>();
      builder.Register<APITaobaoMaService>().As<IAPITaobaoMaService>();
      builder.Register<APITaobaoWuliuNewService>().As<IAPITaobaoWuliuNewService>();

      builder.Register<APITmallItemSizeMappingService>().As<IAPITmallItemSizeMappingService>();

      builder.Register<APITaobaoSecurityService>().As<IAPITaobaoSecurityService>();

      // The Paipai group. The item service is spelled ApiPaipaiItemService /
      // IApiPaipaiItemService, unlike its neighbours, and resolution must use that exact casing.
      builder.Register<APIPaipaiDealService>().As<IAPIPaipaiDealService>();
      builder.Register<APIPaipaiEvaluationService>().As<IAPIPaipaiEvaluationService>();
      builder.Register<ApiPaipaiItemService>().As<IApiPaipaiItemService>();
      builder.Register<APIPaipaiShopService>().As<IAPIPaipaiShopService>();
      builder.Register<APIPaipaiSpuService>().As<IAPIPaipaiSpuService>();
      builder.Register<APIPaipaiUserService>().As<IAPIPaipaiUserService>();
      builder.Register<APIPaipaiPictureService>().As<IAPIPaipaiPictureService>();

      builder.Register<APIIxvonexOrderService>().As<IAPIIxvonexOrderService>();
      builder.Register<APIIxvonexItemService>().As<IAPIIxvonexItemService>();

      builder.Register<APISuningInventoryService>().As<IAPISuningInventoryService>();
      builder.Register<APISuningItemService>().As<IAPISuningItemService>();
      builder.Register<APISuningOrderService>().As<IAPISuningOrderService>();
      builder.Register<APISuningPriceService>().As<IAPISuningPriceService>();
      builder.Register<APISuningShopService>().As<IAPISuningShopService>();

      // One order service per platform follows. Class and interface names do not always share a
      // prefix, so a lookup must go by the interface written in the As call.
      builder.Register<APIVDianOrderService>().As<IAPIVDianOrderService>();
      builder.Register<APIMLSOrderService>().As<IAPIMLSOrderService>();
      builder.Register<APIFCCOrderService>().As<IAPIFCCOrderService>();
      builder.Register<KDTOrderService>().As<IKDTOrderService>();
      builder.Register<KDTLogisticsService>().As<IKDTLogisticsService>();
      builder.Register<Zhe800OrderService>().As<IZhe800OrderService>();
      // PELBETECTradeService is exposed as IAPIMGJTradeService, so consumers must ask for that
      // interface. Searching interface names for the class's prefix will not find it.
      builder.Register<PELBETECTradeService>().As<IAPIMGJTradeService>();
      builder.Register<DDOrderService>().As<IAPIDDOrderService>();
      builder.Register<APIYHDOrderService>().As<IAPIYHDOrderService>();
      builder.Register<APIVPHOrderService>().As<IAPIVPHOrderService>();
      builder.Register<APIPDDOrderService>().As<IAPIPDDOrderService>();
      // The two PDD order classes sit under separate interfaces, so both can be resolved side by
      // side and neither replaces the other.
      builder.Register<APINewPDDOrderService>().As<IAPINewPDDOrderService>();
      builder.Register<WMOrderService>().As<IWMOrderService>();

      builder.Register<MDOrderService>().As<IMDOrderService>();

      // Written with the Business namespace prefix, so the types are the ones in
      // Business.Service.ToolServer and Business.IService.ToolServer, whatever else the using
      // directives bring into scope.
      builder.Register<Business.Service.ToolServer.APISMSService>().As<Business.IService.ToolServer.ISMSService>();

      // PELRENIXOrderService is reached through IFLWOrderService, not through an interface named
      // after the class.
      builder.Register<PELRENIXOrderService>().As<IFLWOrderService>();

      // BELTETRAOrderService is reached through ICCTOrderService.
      builder.Register<BELTETRAOrderService>().As<ICCTOrderService>();

      builder.Register<APIPQDOrderService>().As<IAPIPQDOrderService>();

      builder.Register<CCJOrderService>().As<ICCJOrderService>();

      builder.Register<BBOrderService>().As<IBBOrderService>();

      builder.Register<JPOrderService>().As<IJPOrderService>();

      // BRINERENOrderService is reached through IHSQOrderService. As with the mappings above, the
      // interface name is what a consumer must request.
      builder.Register<BRINERENOrderService>().As<IHSQOrderService>();

      builder.Register<APIRRDOrderService>().As<IAPIRRDOrderService>();

      builder.Register<APIZZPTOrderService>().As<IAPIZZPTOrderService>();

      builder.Register<APIBeiKeOrderService>().As<IAPIBeiKeOrderService>();

      builder.Register<APIMTOrderService>().As<IAPIMTOrderService>();

      builder.Register<APIJGOrderService>().As<IAPIJGOrderService>();

      builder.Register<APIXPOrderService>().As<IAPIXPOrderService>();

      builder.Register<APIDYXDOrderService>().As<IAPIDYXDOrderService>();

      builder.Register<APIDYXDCJDDOrderService>().As<IAPIDYXDCJDDOrderService>();


      // This interface ends in "Server" rather than "Service", and the same holds at the MTTHH and
      // ELM entries below. A constructor parameter must use these exact type names, or Autofac
      // cannot match it.
      builder.Register<APIKSOrderService>().As<IAPIKSOrderServer>();

      builder.Register<APIAliC2MOrderService>().As<IAPIAliC2MOrderService>();

      builder.Register<APIPDDCJDDOrderService>().As<IAPIPDDCJDDOrderService>();


      // APIMTTHHOrderService is a separate component from APIMTOrderService above, each under its
      // own interface, so both stay resolvable.
      builder.Register<APIMTTHHOrderService>().As<IAPIMTTHHOrderServer>();


      builder.Register<APIELMOrderService>().As<IAPIELMOrderServer>();

      builder.Register<APIDYXDCJDDOrderService>().As<IAPIDYXDCJDDOrderService>();



      // Application-level services follow. The ones marked SingletonScoped (tool download,
      // assembly loader, exception service and the two sort selectors) hand one shared instance to
      // every consumer. The rest use the builder's default scope.
      builder.Register<LoginService>().As<ILoginService>();
      // Qualified through the Business namespaces, so this resolves to Business.Service.PwdService
      // behind Business.IService.IPwdService.
      builder.Register<Business.Service.PwdService>().As<Business.IService.IPwdService>();
      builder.Register<UpgradeToolBoxService>().As<IUpgradeToolBoxService>();
      builder.Register<SysBaseDataService>().As<ISysBaseDataService>();
      builder.Register<MainService>().As<IMainService>();
      // One DownOrUpgradeToolService per container. Every consumer of IDownOrUpgradeToolService
      // works on the same object and sees the same state.
      builder.Register<DownOrUpgradeToolService>().As<IDownOrUpgradeToolService>().SingletonScoped();
      builder.Register<ToolBaseDataService>().As<IToolBaseDataService>();
      // One AssemblyLoaderService per container, shared by every consumer of
      // IAssemblyLoaderService.
      builder.Register<AssemblyLoaderService>().As<IAssemblyLoaderService>().SingletonScoped();
      // Every component that resolves IExceptionService gets the same ExceptionService instance.
      builder.Register<ExceptionService>().As<IExceptionService>().SingletonScoped();
      builder.Register<ProgramService>().As<IProgramService>();
      builder.Register<AssemblyLoaderService>().As<IAssemblyLoaderService>().SingletonScoped();
      builder.Register<ToolBaseDataService>().As<IToolBaseDataService>();
      builder.Register<FindToolService>().As<IFindToolService>();
      builder.Register<StartPageService>().As<IStartPageService>();
      // Both sort selectors are singletons. Any state they keep persists across resolutions for
      // the whole lifetime of the container.
      builder.Register<SelectPrdSortService>().As<ISelectPrdSortService>().SingletonScoped();
      builder.Register<SelectShopSortsService>().As<ISelectShopSortsService>().SingletonScoped();
      builder.Register<ShopSetService>().As<IShopSetService>();
      // Each shop service is registered three ways at once: as its own interface, as IShopService,
      // and under a name equal to the enum member's ToString(). For example,
      // ShopServiceTypeEnum.ShopService_Taobao gives the key "ShopService_Taobao", and resolving
      // IShopService by that name returns ShopTaobaoService. Renaming an enum member changes its
      // key, so any code that builds or stores these strings must change with it.
      builder.Register<ShopTaobaoService>().As<IShopTaobaoService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_Taobao.ToString());
      // Keyed "ShopService_Paipai". It is also resolvable directly as IShopPaipaiService, without
      // the name.
      builder.Register<ShopPaipaiService>().As<IShopPaipaiService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_Paipai.ToString());
      builder.Register<ShopAmazonService>().As<IShopAmazonService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_Amazon.ToString());
      // This class and its interface are written out in full under Business.Service.Shop and
      // Business.IService.Shop. The Taobao, Paipai, Amazon and JD shop classes above are named
      // without that prefix. The key is "ShopService_QQ".
      builder.Register<Business.Service.Shop.ShopQQService>().As<Business.IService.Shop.IShopQQService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_QQ.ToString());
      builder.Register<ShopJDService>().As<IShopJDService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_JD.ToString());
      builder.Register<Business.Service.Shop.ShopIxvonexService>().As<Business.IService.Shop.IShopIxvonexService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_Ixvonex.ToString());
      // The supplier shop service joins the same name map under the key "ShopService_Supplier", so
      // it can be selected by enum value like the marketplace shops.
      builder.Register<Business.Service.Shop.ShopSupplierService>().As<Business.IService.Shop.IShopSupplierService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_Supplier.ToString());
      builder.Register<Business.Service.Shop.ShopSuningService>().As<Business.IService.Shop.IShopSuningService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_Suning.ToString());
      // The enum member is spelled ShopService_VDain. The key is that string, not "SelveFen".
      builder.Register<Business.Service.Shop.ShopSelveFenService>().As<Business.IService.Shop.IShopSelveFenService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_VDain.ToString());
      // From here on, every shop entry repeats the same three-way pattern. Adding a shop means
      // adding a matching enum member and one line like these. Without the Named call, the service
      // could not be picked by enum value.
      builder.Register<Business.Service.Shop.ShopMLSService>().As<Business.IService.Shop.IShopMLSService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_MLS.ToString());
      builder.Register<Business.Service.Shop.ShopYHDService>().As<Business.IService.Shop.IShopYHDService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_YHD.ToString());
      builder.Register<Business.Service.Shop.ShopYouZService>().As<Business.IService.Shop.IShopYouZService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_YouZ.ToString());
      builder.Register<Business.Service.Shop.ShopZhe800Service>().As<Business.IService.Shop.IShopZhe800Service>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_Zhe800.ToString());
      builder.Register<Business.Service.Shop.ShopPELBETECService>().As<Business.IService.Shop.IShopPELBETECService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_PELBETEC.ToString());
      builder.Register<Business.Service.Shop.ShopDDService>().As<Business.IService.Shop.IShopDDService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_DD.ToString());
      builder.Register<Business.Service.Shop.ShopVPHService>().As<Business.IService.Shop.IShopVPHService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_VPH.ToString());
      // The PDD shop is keyed "ShopService_PDD". The CJDD variant further down uses a different
      // enum member, so the two never share a key.
      builder.Register<Business.Service.Shop.ShopPDDService>().As<Business.IService.Shop.IShopPDDService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_PDD.ToString());
      builder.Register<Business.Service.Shop.ShopWMService>().As<Business.IService.Shop.IShopWMService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_WM.ToString());
      builder.Register<Business.Service.Shop.ShopFCCService>().As<Business.IService.Shop.IShopFCCService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_FCC.ToString());
      builder.Register<Business.Service.Shop.ShopMDService>().As<Business.IService.Shop.IShopMDService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_MD.ToString());
      builder.Register<Business.Service.Shop.ShopPELRENIXService>().As<Business.IService.Shop.IShopPELRENIXService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_PELRENIX.ToString());
      builder.Register<Business.Service.Shop.ShopBELTETRAService>().As<Business.IService.Shop.IShopBELTETRAService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_BELTETRA.ToString());
      builder.Register<Business.Service.Shop.ShopPQDService>().As<Business.IService.Shop.IShopPQDService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_PQD.ToString());
      builder.Register<Business.Service.Shop.ShopCCJService>().As<Business.IService.Shop.IShopCCJService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_CCJ.ToString());
      builder.Register<Business.Service.Shop.ShopBBService>().As<Business.IService.Shop.IShopBBService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_BB.ToString());
      builder.Register<Business.Service.Shop.ShopJPService>().As<Business.IService.Shop.IShopJPService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_JP.ToString());
      builder.Register<Business.Service.Shop.ShopBRINERENService>().As<Business.IService.Shop.IShopBRINERENService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_BRINEREN.ToString());
      builder.Register<Business.Service.Shop.ShopRRDService>().As<Business.IService.Shop.IShopRRDService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_RRD.ToString());
      builder.Register<Business.Service.Shop.ShopZZPTService>().As<Business.IService.Shop.IShopZZPTService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_ZZPT.ToString());
      // The key comes from ShopService_EVVELIN, not from the BeiKe class name. Lookups must use that
      // member.
      builder.Register<Business.Service.Shop.ShopBeiKeService>().As<Business.IService.Shop.IShopBeiKeService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_EVVELIN.ToString());
      builder.Register<Business.Service.Shop.ShopMTService>().As<Business.IService.Shop.IShopMTService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_MT.ToString());
      builder.Register<Business.Service.Shop.ShopJGService>().As<Business.IService.Shop.IShopJGService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_JG.ToString());
      builder.Register<Business.Service.Shop.ShopXPService>().As<Business.IService.Shop.IShopXPService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_XP.ToString());
      builder.Register<Business.Service.Shop.ShopMELLEDORService>().As<Business.IService.Shop.IShopMELLEDORService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_MELLEDOR.ToString());
      builder.Register<Business.Service.Shop.ShopKSService>().As<Business.IService.Shop.IShopKSService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_KS.ToString());
      // The key does not always follow the class name. ShopAliC2MService uses ShopService_C2M, and
      // ShopPDDCJDDService on the next line uses ShopService_CJDD. Callers must pick the enum
      // member, not a string built from the class name.
      builder.Register<Business.Service.Shop.ShopAliC2MService>().As<Business.IService.Shop.IShopAliC2MService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_C2M.ToString());
      builder.Register<Business.Service.Shop.ShopPDDCJDDService>().As<Business.IService.Shop.IShopPDDCJDDService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_CJDD.ToString());
      // Keyed "ShopService_GALLATOR". It is also available directly as IShopGALLATORService.
      builder.Register<Business.Service.Shop.ShopGALLATORService>().As<Business.IService.Shop.IShopGALLATORService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_GALLATOR.ToString());
      builder.Register<Business.Service.Shop.ShopELMService>().As<Business.IService.Shop.IShopELMService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_ELM.ToString());
      // Here the key ShopService_DYXDCJDD matches the class name. Its order-side counterpart is
      // the APIDYXDCJDDOrderService entry in the order block above.
      builder.Register<Business.Service.Shop.ShopDYXDCJDDService>().As<Business.IService.Shop.IShopDYXDCJDDService>().As<IShopService>().Named(ShopServiceTypeEnum.ShopService_DYXDCJDD.ToString());


      // The remaining general services use the same interface-to-class pattern. Only
      // OnlineConfirmService, AutoCloseSafeAlertService and MsgGetService are marked
      // SingletonScoped.
      builder.Register<ViewToolService>().As<IViewToolService>();
      builder.Register<SetService>().As<ISetService>();
      // One OnlineConfirmService per container, shared by every consumer of IOnlineConfirmService.
      builder.Register<OnlineConfirmService>().As<IOnlineConfirmService>().SingletonScoped();
      // Qualified through the Business namespaces and marked SingletonScoped, so every consumer of
      // Business.IService.IAutoCloseSafeAlertService receives one shared object.
      builder.Register<Business.Service.AutoCloseSafeAlertService>().As<Business.IService.IAutoCloseSafeAlertService>().SingletonScoped();
      builder.Register<UpdateDbService>().As<IUpdateDbService>();
      builder.Register<ChargeService>().As<IChargeService>();
      // MsgGetService is shared as a singleton, while MsgService on the next line is not marked. A
      // consumer of IMsgService therefore gets the builder's default scope, not a guaranteed
      // single shared instance.
      builder.Register<MsgGetService>().As<IMsgGetService>().SingletonScoped();
      builder.Register<MsgService>().As<IMsgService>();
    }
    #endregion
  }
}
