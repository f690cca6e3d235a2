/*
 * Registers the service layer with an Autofac container builder, binding each service class to its
 * interface, and adds two picture-move implementations that share one interface.
 */
using Autofac.Builder;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.IService;
using jalrero.ToTaoBaoDataPackage.Service;
using Renrafen.ToolBox.Common;

namespace jalrero.ToTaoBaoDataPackage.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DownLoadItemService>().As<IDownLoadItemService>();
            builder.Register<SelectDescItemService>().As<ISelectDescItemService>();
            builder.Register<SPTaskService>().As<ISPTaskService>();
            builder.Register<CreateResultService>().As<ICreateResultService>();
            builder.Register<PicMoveCheckService>().As<IPicMoveCheckService>();
            builder.Register<PicMoveService>().As<IPicMoveService>();
            // TaobaoPicsMoveService and PicTransWeiboService both provide IPicMoveBaseService, so
            // each is keyed by a PicSpaceTypeEnum member name, "Taobao" or "Weibo", and a caller
            // picks one by that name.
            builder.Register<TaobaoPicsMoveService>().As<IPicMoveBaseService>()
                    .Named(PicMoveViewEntity.PicSpaceTypeEnum.Taobao.ToString());
            builder.Register<PicTransWeiboService>().As<IPicMoveBaseService>()
        .Named(PicMoveViewEntity.PicSpaceTypeEnum.Weibo.ToString());

        }
    }
}
