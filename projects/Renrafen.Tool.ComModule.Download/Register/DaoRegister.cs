// Renrafen.Tool.ComModule.Download.Register.DaoRegister: registers the module's Daos (the part has no Dao register).
using Autofac.Builder;
using Renrafen.Tool.ComModule.Download.Dao;
using Renrafen.Tool.ComModule.Download.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Download.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DownloadDao>().As<IDownloadDao>();
            builder.Register<DownloadDetailIxvonexDao>().As<IDownloadDetailIxvonexDao>();
            builder.Register<DownloadDetailTaobaoDao>().As<IDownloadDetailTaobaoDao>();
            builder.Register<DownloadDetailPaipaiDao>().As<IDownloadDetailPaipaiDao>();
        }
    }
}
