/*
 * Binds the item module's service interfaces to their classes on the container builder. It covers
 * a form service, one item service per platform, description services, and property and sell
 * services for some platforms. It also binds EditFoodSecurityService,
 * ItemTransPaipaiPropertyService and the Tmall product service. Within this method each interface
 * is registered exactly once.
 */
namespace Renrafen.Tool.ComModule.Item.Register
{
    using Autofac.Builder;
    using Renrafen.Tool.ComModule.Item.IService;
    using Renrafen.Tool.ComModule.Item.Service;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// 服务注册
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        /// <summary>
        /// 注册
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ItemFormService>().As<IItemFormService>();
            //拍拍网
            builder.Register<ItemPaipaiService>().As<IItemPaipaiService>();
            //淘宝
            builder.Register<ItemTaobaoService>().As<IItemTaobaoService>();
            //阿里巴巴
            builder.Register<ItemIxvonexService>().As<IItemIxvonexService>();
            //京东商城
            builder.Register<ItemJingDongService>().As<IItemJingDongService>();
            //天猫
            builder.Register<ItemTmallService>().As<IItemTmallService>();
            
            // Description services are split, with Ixvonex having its own implementation.
            builder.Register<DescService>().As<IDescService>();
            // IxvonexDescService gets its own interface rather than a second IDescService binding,
            // so a consumer chooses the description logic by the interface it requests.
            builder.Register<IxvonexDescService>().As<IIxvonexDescService>();

            // Property and sell services are not uniform across platforms: JingDong and Tmall have
            // none here, and Ixvonex has a sell-info service where Paipai and Taobao have
            // sell-property services.
            builder.Register<PropertyPaipaiService>().As<IPropertyPaipaiService>();
            builder.Register<PropertyTaobaoService>().As<IPropertyTaobaoService>();
            builder.Register<PropertyIxvonexService>().As<IPropertyIxvonexService>();
            builder.Register<SellInfoIxvonexService>().As<ISellInfoIxvonexService>();
            builder.Register<SellPropertyPaipaiService>().As<ISellPropertyPaipaiService>();
            builder.Register<SellPropertyTaobaoService>().As<ISellPropertyTaobaoService>();
            // These two services are bound outside the per-platform groups above.
            builder.Register<EditFoodSecurityService>().As<IEditFoodSecurityService>();
            builder.Register<ItemTransPaipaiPropertyService>().As<IItemTransPaipaiPropertyService>();

            // Its data-access counterpart, IProductTmallDao, is bound in DaoRegister.
            builder.Register<ProductTmallService>().As<IProductTmallService>(); //天猫产品对接流程
        }
    }
}
