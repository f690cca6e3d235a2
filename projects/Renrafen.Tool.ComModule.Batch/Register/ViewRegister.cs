// Renrafen.Tool.ComModule.Batch.Register.ViewRegister: registers the module's batch edit windows (the part registers none of its classes).
using Autofac.Builder;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.Register
{
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<NameTaobaoView>().As<INameTaobaoView>();
            builder.Register<PriceTaobaoView>().As<IPriceTaobaoView>();
            builder.Register<NumsTaobaoView>().As<INumsTaobaoView>();
            builder.Register<AuctionPointTaobaoView>().As<IAuctionPointTaobaoView>();
            builder.Register<PropertyTmallProductView>().As<IPropertyTmallProductView>();
        }
    }
}
