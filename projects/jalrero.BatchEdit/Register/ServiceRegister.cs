using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.BatchEdit.DbEntity.Enum;
using jalrero.BatchEdit.IService;
using jalrero.BatchEdit.Service;

namespace jalrero.BatchEdit.Register
{
    /// <summary>
    /// Registers the business services: the lines of the part's ServiceRegister.cs without the
    /// Paipai download service, which stays out of the build (see the csproj). The
    /// Taobao download service is named by the SysInfoEnum member that DownLoadItemDetailPresemter
    /// resolves it by for a Taobao shop (the part's line named it after the other platform).
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DownLoadItemDetailTaobaoService>().As<IDownLoadItemDetailService>().Named(SysInfoEnum.JalreRo.ToString());
            builder.Register<ShopItemService>().As<IShopItemService>();
            builder.Register<SpTaskService>().As<ISpTaskService>();
            builder.Register<ItemUpdatePaipaiService>().As<IUploadBaseService>().Named(UploadTypeEnum.Paipai.ToString());
            builder.Register<ItemUpdateTaobaoService>().As<IUploadBaseService>().Named(UploadTypeEnum.Taobao.ToString());
            builder.Register<UploadService>().As<IUploadService>();
        }
    }
}
