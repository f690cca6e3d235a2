/*
 * Adds the show-item-list views to an Autofac ContainerBuilder, mapping each of the three concrete
 * view controls to its view interface so the container builds that control whenever the interface
 * is requested.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ShowItemList.View;
using Renrafen.Tool.ComModule.ShowItemList.IView;
using Autofac.Registrars;
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ComModule.ShowItemList.Presenter;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.Service;

namespace Renrafen.Tool.ComModule.ShowItemList.Register
{
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<PictureWaterMarkView>().As<IPictureWaterMarkView>(); 
            builder.Register<ReplacePicView>().As<IReplacePicView>();
            builder.Register<BatchRemoveView>().As<IBatchRemoveView>();
        }
    }
}
