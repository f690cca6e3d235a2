/*
 * Maps five data-access classes to the interfaces they implement, so a container built from this
 * builder supplies the concrete class wherever one of those interfaces is requested.
 */
using Autofac;
using jalrero.CreateVideo;
using jalrero.CreateVideo.Dao;
using jalrero.CreateVideo.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.CreateVideo.Register
{
    /// <summary>
    /// 数据注册
    /// </summary>
    public class DaoRegister:IRegisterBase
    {
        /// <summary>
        /// 数据注册
        /// </summary>
        /// <param name="builder"></param>
        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {
            // Each line pairs one class with one interface, and a new data-access class gets no
            // mapping from this method until a line for it is added.
            builder.Register<DownLoadItemDetailDao>().As<IDownLoadItemDetailDao>();
            builder.Register<SelectDescItemDao>().As<ISelectDescItemDao>();
            builder.Register<SPTaskDao>().As<ISPTaskDao>();
            builder.Register<CreateResultDao>().As<ICreateResultDao>();
            builder.Register<CreateVideoDao>().As<ICreateVideoDao>();
        }
    }
}
