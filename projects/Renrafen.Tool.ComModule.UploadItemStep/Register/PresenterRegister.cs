// The Taobao steps' presenters: the part has no presenter register (the copy and import tools get IItemRepeatedCheckBarPrensenter from ObjectGetter); the wizard's steps in order.
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadItemStep.Prensenter;
using Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;

namespace Renrafen.Tool.ComModule.UploadItemStep.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ItemRepeatedCheckBarPrensenter>().As<IItemRepeatedCheckBarPrensenter>();
            builder.Register<FirstSetDefaultValuePrensenter>().As<IFirstSetDefaultValuePrensenter>();
            builder.Register<SecondItemRepeatedCheckPrensenter>().As<ISecondItemRepeatedCheckPrensenter>();
            builder.Register<ThirdItemDetailCheckPrensenter>().As<IThirdItemDetailCheckPrensenter>();
            builder.Register<FourthPicMoveCheckPrensenter>().As<IFourthPicMoveCheckPrensenter>();
            builder.Register<FourthNextSetItemInfoPrensenter>().As<IFourthNextSetItemInfoPrensenter>();
            builder.Register<FifthItemUploadPrensenter>().As<IFifthItemUploadPrensenter>();
        }
    }
}
