/*
 * Registers the business-service classes against their interfaces, one pair per line, so the
 * container can supply each service wherever its interface is asked for. It follows the same
 * pattern as the other register classes and changes nothing but the builder it receives.
 */
using Autofac;
using Autofac.Builder;
using jalrero.CreateVideo;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.Service;
using Renrafen.ToolBox.Common;
namespace jalrero.CreateVideo.Register
{
    /// <summary>
    /// 业务注册
    /// </summary>
    public class ServiceRegister:IRegisterBase
    {
        /// <summary>
        /// 业务注册
        /// </summary>
        /// <param name="builder"></param>
        public void AddRegister(ContainerBuilder builder)
        {
            //业务注册
            builder.Register<DownLoadItemService>().As<IDownLoadItemService>();
            // Every registration exposes the class under the single interface named in its As
            // call.
            builder.Register<SelectDescItemService>().As<ISelectDescItemService>();
            builder.Register<SPTaskService>().As<ISPTaskService>();
            builder.Register<CreateVideoDetailsService>().As<ICreateVideoDetailsService>();
            builder.Register<EditPicAndAddAudioService>().As<IEditPicAndAddAudioService>();
            builder.Register<ExprotVideoService>().As<IExprotVideoService>();
            //[not built] builder.Register<SetMultipleVideoPicService>().As<ISetMultipleVideoPicService>();
            builder.Register<SetVideoPicAndAudioService>().As<ISetVideoPicAndAudioService>();
            // Only the pairs listed in this method are added, and a service interface left out of
            // it gets no mapping from this class.
            builder.Register<VideoDetailsService>().As<IVideoDetailsService>();
            builder.Register<VideoSettingService>().As<IVideoSettingService>();
        }
    }
}
