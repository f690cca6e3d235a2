// Renrafen.Tool.ComModule.Item.Register.ViewRegister: the module's view register, which no part holds: the item presenters take their views by interface, so every view of the module that builds is registered here.
using Autofac.Builder;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.Register
{
    /// <summary>
    /// 界面注册
    /// </summary>
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ItemFormView>().As<IItemFormView>();
            builder.Register<ItemTaobaoView>().As<IItemTaobaoView>();
            builder.Register<ItemPaipaiView>().As<IItemPaipaiView>();
            builder.Register<PropertyPaipaiView>().As<IPropertyPaipaiView>();
            builder.Register<SellPropertyJingDongView>().As<ISellPropertyJingDongView>();
            builder.Register<ItemJingDongView>().As<IItemJingDongView>();
            builder.Register<MainPicUpdateView>().As<IMainPicUpdateView>();
            builder.Register<SellPropertyPaipaiView>().As<ISellPropertyPaipaiView>();
            builder.Register<PropertyTaobaoView>().As<IPropertyTaobaoView>();
            builder.Register<SellPropertyTaobaoView>().As<ISellPropertyTaobaoView>();
            builder.Register<DescView>().As<IDescView>();
            builder.Register<EditDescView>().As<IEditDescView>();
            builder.Register<IxvonexDescView>().As<IIxvonexDescView>();
            builder.Register<ItemIxvonexView>().As<IItemIxvonexView>();
            builder.Register<EditFoodSecurityView>().As<IEditFoodSecurityView>();
            builder.Register<ProductTmallView>().As<IProductTmallView>();
            builder.Register<ItemTmallView>().As<IItemTmallView>();
            builder.Register<SellPropertyTmallView>().As<ISellPropertyTmallView>();
        }
    }
}
