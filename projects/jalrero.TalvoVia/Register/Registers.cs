// The tool's registers (no part of this tool holds them): its download Dao and service, bound to their interfaces,
// as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/FLWORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.TalvoVia.Dao.DownloadOfPELRENIXOrderDetailDao>().As<jalrero.TalvoVia.IDao.IDownloadOfPELRENIXDetailDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.TalvoVia.Service.DownloadOfPELRENIXOrderDetailService>().As<jalrero.TalvoVia.IService.IDownloadBaseService>();
        }
    }
}
