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
            // Views are built from the container like the other layers, so any constructor
            // dependency a view declares must also be registered.
            //[not built] builder.Register<CreateVideoProgressView>().As<ICreateVideoProgressView>();
            //[not built] builder.Register<EditPicAndAddAudioView>().As<IEditPicAndAddAudioView>();
            //[not built] builder.Register<ExprotProgressView>().As<IExprotProgressView>();
            // ExprotProgressView and ExprotVideoView pair with their presenters below. Renaming
            // either side means changing both registers.
            //[not built] builder.Register<ExprotVideoView>().As<IExprotVideoView>();
            //[not built] builder.Register<SetMultipleVideoPicView>().As<ISetMultipleVideoPicView>();
            //[not built] builder.Register<SetSingleVideoPicView>().As<ISetSingleVideoPicView>();
            //[not built] builder.Register<SetVideoPicAndAudioView>().As<ISetVideoPicAndAudioView>();
            //[not built] builder.Register<VideoDetailsView>().As<IVideoDetailsView>();
            //[not built] builder.Register<VideoSettingView>().As<IVideoSettingView>();
        }      
    }
}
