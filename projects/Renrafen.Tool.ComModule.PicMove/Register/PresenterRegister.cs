/*
 * Registers PicMovePresenter with the Autofac container builder so that
 * IPresenter.IPicMovePresenter resolves to it.
 */
using Autofac.Builder;

using Renrafen.Tool.ComModule.PicMove.Presenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.PicMove.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<PicMovePresenter>().As<IPresenter.IPicMovePresenter>();
        }
    }
}
