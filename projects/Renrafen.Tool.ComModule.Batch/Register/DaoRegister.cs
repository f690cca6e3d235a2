// Renrafen.Tool.ComModule.Batch.Register.DaoRegister: registers the module's daos (the part registers none of its classes; the item list and the batch edit tool reach its presenters through the container).
using Autofac.Builder;
using Renrafen.Tool.ComModule.Batch.Dao;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<NameTaobaoDao>().As<INameTaobaoDao>();
            builder.Register<PriceTaobaoDao>().As<IPriceTaobaoDao>();
            builder.Register<NumsTaobaoDao>().As<INumsTaobaoDao>();
            builder.Register<AuctionPointTaobaoDao>().As<IAuctionPointTaobaoDao>();
            builder.Register<NewOrOldTaobaoDao>().As<INewOrOldTaobaoDao>();
            builder.Register<SellTypeTaobaoDao>().As<ISellTypeTaobaoDao>();
            builder.Register<ShipEMSTaobaoDao>().As<IShipEMSTaobaoDao>();
            builder.Register<PriceRisePaipaiDao>().As<IPriceRisePaipaiDao>();
            builder.Register<OnSellPaipaiDao>().As<IOnSellPaipaiDao>();
            builder.Register<DiscountPaipaiDao>().As<IDiscountPaipaiDao>();
            builder.Register<ReturnTaobaoDao>().As<IReturnTaobaoDao>();
            builder.Register<RmdPaipaiDao>().As<IRmdPaipaiDao>();
            builder.Register<TicketTaobaoDao>().As<ITicketTaobaoDao>();
            builder.Register<XnspPaipaiDao>().As<IXnspPaipaiDao>();
            builder.Register<SysSortPaipaiDao>().As<ISysSortPaipaiDao>();
            builder.Register<PropertyTmallProductDao>().As<IPropertyTmallProductDao>();
            builder.Register<PropertyPaipaiDao>().As<IPropertyPaipaiDao>();
            builder.Register<PropertyTmallItemDao>().As<IPropertyTmallItemDao>();
            builder.Register<CategoryJingDongDao>().As<ICategoryJingDongDao>().As<IShopSortPaipaiDao>().As<IShopSortTaobaoDao>();
            builder.Register<NameJingDongDao>().As<INameJingDongDao>();
            builder.Register<PayTypePaipaiDao>().As<IPayTypePaipaiDao>();
            builder.Register<PayTypeTaobaoDao>().As<IPayTypeTaobaoDao>();
            builder.Register<ShipFastPaipaiDao>().As<IShipFastPaipaiDao>();
        }
    }
}
