/*
 * Registers seven presenter classes with an Autofac container builder, each under its interface in
 * the IPresenter namespace. These sit alongside the six service and six Dao bindings added by the
 * sibling registrars.
 */
namespace jalrero.RepeatItem.Register
{
    using Renrafen.ToolBox.Common;
    using Autofac;
    using Autofac.Builder;

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // ToolPresenter is the only presenter in these registrars without a matching Dao or
            // service binding.
            builder.Register<jalrero.RepeatItem.Presenter.ToolPresenter>().As<jalrero.RepeatItem.IPresenter.IToolPresenter>();
            builder.Register<jalrero.RepeatItem.Presenter.ChooseShopPresenter>().As<jalrero.RepeatItem.IPresenter.IChooseShopPresenter>();
            builder.Register<jalrero.RepeatItem.Presenter.RefreshShopItemListPresenter>().As<jalrero.RepeatItem.IPresenter.IRefreshShopItemListPresenter>();
            builder.Register<jalrero.RepeatItem.Presenter.RepeatProductCheckPresenter>().As<jalrero.RepeatItem.IPresenter.IRepeatProductCheckPresenter>();
            builder.Register<jalrero.RepeatItem.Presenter.CheckResultPresenter>().As<jalrero.RepeatItem.IPresenter.ICheckResultPresenter>();
            builder.Register<jalrero.RepeatItem.Presenter.DeleteRepeatProductPresenter>().As<jalrero.RepeatItem.IPresenter.IDeleteRepeatProductPresenter>();
            // This pair is named ProductEdit, while the matching service and Dao are named
            // EditProduct. Renaming either the class or the interface means changing this line as
            // well.
            builder.Register<jalrero.RepeatItem.Presenter.ProductEditPresenter>().As<jalrero.RepeatItem.IPresenter.IProductEditPresenter>();
        }
    }
}
