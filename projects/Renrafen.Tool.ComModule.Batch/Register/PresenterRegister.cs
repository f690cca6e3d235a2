// Renrafen.Tool.ComModule.Batch.Register.PresenterRegister: registers the module's batch presenters, each also under its BatchEditTypeEnum name, by which the item list and the batch edit tool ask for an IBatchItemPresenter (the part registers none of its classes).
using Autofac.Builder;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.Presenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<NameTaobaoPresenter>().As<INameTaobaoPresenter>().As<IBatchItemPresenter>().Named(BatchEditTypeEnum.BatchEdit_Name_Taobao.ToString());
            builder.Register<PriceTaobaoPresenter>().As<IPriceTaobaoPresenter>().As<IBatchItemPresenter>().Named(BatchEditTypeEnum.BatchEdit_Price_Taobao.ToString());
            builder.Register<NumsTaobaoPresenter>().As<INumsTaobaoPresenter>().As<IBatchItemPresenter>().Named(BatchEditTypeEnum.BatchEdit_Nums_Taobao.ToString());
            builder.Register<AuctionPointTaobaoPresenter>().As<IAuctionPointTaobaoPresenter>().As<IBatchItemPresenter>().Named(BatchEditTypeEnum.BatchEdit_AuctionPoint_Taobao.ToString());
            builder.Register<BatchEditMenuPresenter>().As<IBatchEditPresenter>();
            builder.Register<PropertyTmallProductPresenter>().As<IPropertyTmallProductPresenter>();
        }
    }
}
