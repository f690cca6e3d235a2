/*
 * Registers four presenter classes on the supplied container builder, each exposed under its own
 * interface so the container supplies them where those interfaces are requested.
 */
using Autofac.Builder;
using jalrero.BatchDelete.IPresenter;
using jalrero.BatchDelete.Presenter;
using Renrafen.ToolBox.Common;

namespace jalrero.BatchDelete.Register
{
    /// <summary>
    /// 注册Presenter
    /// </summary>
    public class PresenterRegister:IRegisterBase
    {
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="builder"></param>
        public void AddRegister(ContainerBuilder builder)
        {
            // Each call pairs one class with one interface; a consumer of that interface receives
            // this class.
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<SelectShopPresenter>().As<ISelectShopPresenter>();
            builder.Register<SelectDeleteItemPresenter>().As<ISelectDeleteItemPresenter>();
            builder.Register<DeleteItemPresenter>().As<IDeleteItemPresenter>();
        }
    }
}
