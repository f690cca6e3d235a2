// Renrafen.Tool.ComModule.ShowItemList.Register.ViewRegister: the part's view register (032 Register/ViewRegister.cs, out of the build) with the lines whose views build: BatchRemoveView waits for the Commom.HtmlEditor control, which no part holds.
using Autofac.Builder;
using Renrafen.Tool.ComModule.ShowItemList.IView;
using Renrafen.Tool.ComModule.ShowItemList.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ShowItemList.Register
{
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<PictureWaterMarkView>().As<IPictureWaterMarkView>();
            builder.Register<ReplacePicView>().As<IReplacePicView>();
        }
    }
}
