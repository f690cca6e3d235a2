/*
 * Registers each data-access class on the Autofac builder under its interface, so resolving an
 * interface yields the matching Dao class.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.BatchEdit.Dao;
using jalrero.BatchEdit.IDao;


namespace jalrero.BatchEdit.Register
{
    public class DaoRegister:IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // Paipai and Taobao downloads use separate interfaces, so neither registration needs a
            // name.
            builder.Register<DownLoadItemDetailPaipaiDao>().As<IDownLoadItemDetailPaipaiDao>();
            builder.Register<DownLoadItemDetailTaobaoDao>().As<IDownLoadItemDetailTaobaoDao>();
            builder.Register<ShopItemDao>().As<IShopItemDao>();
            builder.Register<SpItemUploadDao>().As<ISpItemUploadDao>();
            builder.Register<SpTaskDao>().As<ISpTaskDao>();
            builder.Register<UploadDao>().As<IUploadDao>();
        }
    }
}
