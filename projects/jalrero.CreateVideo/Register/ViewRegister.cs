/*
 * Registers the nine view classes against their view interfaces. Presenters and other consumers
 * can then reach a view through its interface without naming the concrete class.
 */
using Autofac;
using Autofac.Builder;
using jalrero.CreateVideo.IView;
using jalrero.CreateVideo.View;
using Renrafen.ToolBox.Common;
namespace jalrero.CreateVideo.Register
{
    /// <summary>
    /// 视图注册
    /// </summary>
    public class ViewRegister:IRegisterBase
    {
        /// <summary>
        /// 视图注册
        /// </summary>
        /// <param name="builder"></param>
        public void AddRegister(ContainerBuilder builder)
        {
            // Each line ties one view class to one interface, and a new view needs its own line
            // here before this class maps it.
            builder.Register<CreateVideoProgressView>().As<ICreateVideoProgressView>();
            builder.Register<EditPicAndAddAudioView>().As<IEditPicAndAddAudioView>();
            builder.Register<ExprotProgressView>().As<IExprotProgressView>();
            builder.Register<ExprotVideoView>().As<IExprotVideoView>();
            builder.Register<SetMultipleVideoPicView>().As<ISetMultipleVideoPicView>();
            builder.Register<SetSingleVideoPicView>().As<ISetSingleVideoPicView>();
            builder.Register<SetVideoPicAndAudioView>().As<ISetVideoPicAndAudioView>();
            builder.Register<VideoDetailsView>().As<IVideoDetailsView>();
            builder.Register<VideoSettingView>().As<IVideoSettingView>();
        }      
    }
}
