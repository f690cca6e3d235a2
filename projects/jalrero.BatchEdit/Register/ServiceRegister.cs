/*
 * Registers the service classes on the Autofac builder, keying the two download-detail and the two
 * upload implementations by enum member names so one of each can be resolved by name.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.BatchEdit.DbEntity.Enum;
using jalrero.BatchEdit.IService;
using jalrero.BatchEdit.Service;

namespace jalrero.BatchEdit.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // Keys come from the enum's ToString, which gives the member name such as GuanjiaCn;
            // renaming a member changes the key needed to resolve it.
            builder.Register<DownLoadItemDetailPaipaiService>().As<IDownLoadItemDetailService>().Named(SysInfoEnum.GuanjiaCn.ToString());
            builder.Register<DownLoadItemDetailTaobaoService>().As<IDownLoadItemDetailService>().Named(SysInfoEnum.JalreRo.ToString());
            builder.Register<ShopItemService>().As<IShopItemService>();
            builder.Register<SpTaskService>().As<ISpTaskService>();
            builder.Register<ItemUpdatePaipaiService>().As<IUploadBaseService>().Named(UploadTypeEnum.Paipai.ToString());
            builder.Register<ItemUpdateTaobaoService>().As<IUploadBaseService>().Named(UploadTypeEnum.Taobao.ToString());
            builder.Register<UploadService>().As<IUploadService>();
        }
    }
}
