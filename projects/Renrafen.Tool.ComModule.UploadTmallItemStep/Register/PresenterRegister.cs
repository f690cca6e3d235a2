/*
 * Maps each presenter interface of the Tmall upload steps to its concrete class on the Autofac
 * container builder. Code that later resolves one of these interfaces from the built container
 * then gets the matching class, with its constructor dependencies filled in by the container.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.Prensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.Presenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPresenter;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Register
{
    public class PresenterRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        /// <summary>
        /// These registrations count only if this runs before the container is built. Each line
        /// pairs exactly one class with one interface. Adding a presenter means adding a line here
        /// with both types and their namespaces imported.
        /// </summary>
        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {
            builder.Register<FirstSetDefaultValuePrensenter>().As<IFirstSetDefaultValuePrensenter>();
            builder.Register<FifthItemUploadPrensenter>().As<IFifthItemUploadPrensenter>();
            builder.Register<FourthPicMoveCheckPrensenter>().As<IFourthPicMoveCheckPrensenter>();
            builder.Register<ItemRepeatedCheckBarPrensenter>().As<IItemRepeatedCheckBarPrensenter>();
            builder.Register<SecondItemRepeatedCheckPrensenter>().As<ISecondItemRepeatedCheckPrensenter>();
            builder.Register<ThirdItemDetailCheckPrensenter>().As<IThirdItemDetailCheckPrensenter>();
            builder.Register<FourthNextSetItemInfoPrensenter>().As<IFourthNextSetItemInfoPrensenter>();
            builder.Register<TmallProductCompleteCheckPresenter>().As<ITmallProductCompleteCheckPresenter>();
            builder.Register<UploadTmallProductResultPresenter>().As<IUploadTmallProductResultPresenter>();
        }

        #endregion
    }
}
