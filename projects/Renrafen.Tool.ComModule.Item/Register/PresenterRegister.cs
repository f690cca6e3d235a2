/*
 * Wires the item module's presenters into an Autofac ContainerBuilder, mapping each presenter
 * class to its own interface. The five platform item presenters are also exposed as IItemPresenter
 * and keyed by an ItemEnum member's name, so one IItemPresenter can be chosen per platform by that
 * string. Every other presenter resolves by its interface alone.
 */
using Autofac.Builder;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.Presenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.Register
{
    /// <summary>
    /// 基本信息注册
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="builder"></param>
        public void AddRegister(ContainerBuilder builder)
        {
            // ItemFormPresenter is not added under IItemPresenter, so it stays outside the set of
            // named platform presenters.
            builder.Register<ItemFormPresenter>().As<IItemFormPresenter>();

            // The name key is the enum member's text from ToString, here Item_Paipai, so a lookup
            // must pass that exact string; the class also stays resolvable as
            // IItemPaipaiPresenter.
            builder.Register<ItemPaipaiPresenter>().As<IItemPaipaiPresenter>().As<IItemPresenter>()
                .Named(ItemEnum.Item_Paipai.ToString());

            builder.Register<ItemTaobaoPresenter>().As<IItemTaobaoPresenter>().As<IItemPresenter>()
            .Named(ItemEnum.Item_Taobao.ToString());

            // A separate registration lets ItemIxvonexPresenter be resolved by its concrete type.
            // This is in addition to the named IItemPresenter registration below.
            builder.Register<ItemIxvonexPresenter>().As<ItemIxvonexPresenter>();

            // This is a second registration of the same class: it carries the interface and the
            // named IItemPresenter services, while the one above serves only the concrete type.
            builder.Register<ItemIxvonexPresenter>().As<IItemIxvonexPresenter>().As<IItemPresenter>()
                .Named(ItemEnum.Item_Ixvonex.ToString());

            // The key follows the enum's spelling, Item_Jingdong, not the class's JingDong casing.
            builder.Register<ItemJingDongPresenter>().As<IItemJingDongPresenter>().As<IItemPresenter>()
                .Named(ItemEnum.Item_Jingdong.ToString());

            builder.Register<ItemTmallPresenter>().As<IItemTmallPresenter>().As<IItemPresenter>()
                .Named(ItemEnum.Item_Tmall.ToString());

            // From here on each presenter maps one-to-one to its interface with no name, so none
            // of them take part in the keyed IItemPresenter lookup.
            builder.Register<SellPropertyJingDongPresenter>().As<ISellPropertyJingDongPresenter>();

            builder.Register<SellPropertyTmallPresenter>().As<ISellPropertyTmallPresenter>();

            builder.Register<MainPicUpdatePresenter>().As<IMainPicUpdatePresenter>();

            builder.Register<DescPresenter>().As<IDescPresenter>();

            builder.Register<IxvonexDescPresenter>().As<IIxvonexDescPresenter>();

            builder.Register<EditDescPresenter>().As<IEditDescPresenter>();

            builder.Register<PropertyPaipaiPresenter>().As<IPropertyPaipaiPresenter>();

            builder.Register<PropertyTaobaoPresenter>().As<IPropertyTaobaoPresenter>();

            // The Ixvonex property, sales and description presenters are registered unnamed and
            // resolve by interface only.
            builder.Register<PropertyIxvonexPresenter>().As<IPropertyIxvonexPresenter>();
            builder.Register<SellInfoIxvonexPresenter>().As<ISellInfoIxvonexPresenter>();
            builder.Register<SellPropertyPaipaiPresenter>().As<ISellPropertyPaipaiPresenter>();

            builder.Register<SellPropertyTaobaoPresenter>().As<ISellPropertyTaobaoPresenter>();

            builder.Register<EditFoodSecurityPresenter>().As<IEditFoodSecurityPresenter>();

            builder.Register<TranPaipaiSellPropPresenter>().As<ITranPaipaiSellPropPresenter>();

            builder.Register<ProductTmallPresenter>().As<IProductTmallPresenter>();
        }
    }
}
