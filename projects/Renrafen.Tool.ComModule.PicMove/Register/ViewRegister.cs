/*
 * Maps the picture-move view to its interface in the Autofac container builder, so that code
 * resolving IPicMoveView receives a PicMoveView.
 */
using Renrafen.ToolBox.Common;
using Autofac.Builder;
using Renrafen.Tool.ComModule.PicMove.View;
using Renrafen.Tool.ComModule.PicMove.IView;
using Renrafen.Tool.ComModule.PicMove.Service;


namespace Renrafen.Tool.ComModule.PicMove.Register
{
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<PicMoveView>().As<IPicMoveView>();
        }
    }
}
