using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.BatchEdit.Dao;
using jalrero.BatchEdit.IDao;


namespace jalrero.BatchEdit.Register
{
    /// <summary>
    /// Maps each data-access class to its interface: the lines of the part's DaoRegister.cs
    /// without the Paipai detail store, which stays out of the build (see the csproj).
    /// </summary>
    public class DaoRegister:IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DownLoadItemDetailTaobaoDao>().As<IDownLoadItemDetailTaobaoDao>();
            builder.Register<ShopItemDao>().As<IShopItemDao>();
            builder.Register<SpItemUploadDao>().As<ISpItemUploadDao>();
            builder.Register<SpTaskDao>().As<ISpTaskDao>();
            builder.Register<UploadDao>().As<IUploadDao>();
        }
    }
}
