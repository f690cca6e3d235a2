// The tool's registers (no part of this tool holds them): each Dao and service of the tool that builds and has an interface, bound to it,
// as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/MDORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.MDOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.MDOrderPrint.Dao.DownloadOfWMOrderDetailDao>().As<jalrero.MDOrderPrint.IDao.IDownloadOfWMDetailDao>();
            builder.Register<jalrero.MDOrderPrint.Dao.ChoosePrinterAndTmpDao>().As<jalrero.MDOrderPrint.IDao.IChoosePrinterAndTmpDao>();
            builder.Register<jalrero.MDOrderPrint.Dao.BatchEditSellerNoteDao>().As<jalrero.MDOrderPrint.IDao.IBatchEditSellerNoteDao>();
            builder.Register<jalrero.MDOrderPrint.Dao.ChooseSalerDao>().As<jalrero.MDOrderPrint.IDao.IChooseSalerDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.MDOrderPrint.Service.DownloadOfWMOrderDetailService>().As<jalrero.MDOrderPrint.IService.IDownloadBaseService>();
            builder.Register<jalrero.MDOrderPrint.Service.BatchEditSellerNoteService>().As<jalrero.MDOrderPrint.IService.IBatchEditSellerNoteService>();
            builder.Register<jalrero.MDOrderPrint.Service.ChooseSalerService>().As<jalrero.MDOrderPrint.IService.IChooseSalerService>();
        }
    }
}
