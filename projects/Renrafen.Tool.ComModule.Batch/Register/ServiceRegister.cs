// Renrafen.Tool.ComModule.Batch.Register.ServiceRegister: registers the module's services (the part registers none of its classes).
using Autofac.Builder;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<NameTaobaoService>().As<INameTaobaoService>();
            builder.Register<PriceTaobaoService>().As<IPriceTaobaoService>();
            builder.Register<NumsTaobaoService>().As<INumsTaobaoService>();
            builder.Register<AuctionPointTaobaoService>().As<IAuctionPointTaobaoService>();
            builder.Register<DiscountPaipaiService>().As<IDiscountPaipaiService>();
            builder.Register<NewOrOldTaobaoService>().As<INewOrOldTaobaoService>();
            builder.Register<OnSellPaipaiService>().As<IOnSellPaipaiService>();
            builder.Register<PriceRisePaipaiService>().As<IPriceRisePaipaiService>();
            builder.Register<PropertyPaipaiService>().As<IPropertyPaipaiService>();
            builder.Register<PropertyTmallProductService>().As<IPropertyTmallProductService>();
            builder.Register<ReturnTaobaoService>().As<IReturnTaobaoService>();
            builder.Register<RmdPaipaiService>().As<IRmdPaipaiService>();
            builder.Register<SellTypeTaobaoService>().As<ISellTypeTaobaoService>();
            builder.Register<ShipEMSTaobaoService>().As<IShipEMSTaobaoService>();
            builder.Register<ShopSortPaipaiService>().As<IShopSortPaipaiService>();
            builder.Register<ShopSortTaobaoService>().As<IShopSortTaobaoService>();
            builder.Register<SysSortPaipaiService>().As<ISysSortPaipaiService>();
            builder.Register<TicketTaobaoService>().As<ITicketTaobaoService>();
            builder.Register<XnspPaipaiService>().As<IXnspPaipaiService>();
        }
    }
}
