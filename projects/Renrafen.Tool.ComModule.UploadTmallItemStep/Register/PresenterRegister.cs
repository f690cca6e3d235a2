// The lines of the part's Register/PresenterRegister.cs (out: FirstSetDefaultValuePrensenter, FourthPicMoveCheckPrensenter, FourthNextSetItemInfoPrensenter, TmallProductCompleteCheckPresenter and UploadTmallProductResultPresenter, which it names, are out or in no part) whose types resolve.
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.Prensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {
            builder.Register<FifthItemUploadPrensenter>().As<IFifthItemUploadPrensenter>();
            builder.Register<ItemRepeatedCheckBarPrensenter>().As<IItemRepeatedCheckBarPrensenter>();
            builder.Register<SecondItemRepeatedCheckPrensenter>().As<ISecondItemRepeatedCheckPrensenter>();
            builder.Register<ThirdItemDetailCheckPrensenter>().As<IThirdItemDetailCheckPrensenter>();
        }
    }
}
