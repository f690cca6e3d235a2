// The tool's registers (no part of this tool holds them): each Dao and service of the tool that builds and has an interface, bound to it,
// as the other order tools' registers do (the download service under the name DownloadOfOrderDetailService looks it up by);
// the shell's ContainerBuilderFactory finds them when it loads Tool/CCJORDER/.
using Autofac.Builder;
using jalrero.CCJOrderPrint.DbEntity.Enum;
using Renrafen.ToolBox.Common;

namespace jalrero.CCJOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.CCJOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.CCJOrderPrint.IDao.IInvoiceTmpDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.DownloadOfCCJOrderDetailDao>().As<jalrero.CCJOrderPrint.IDao.IDownloadOfCCJDetailDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.CCJOrderPrint.Service.DownloadOfCCJOrderDetailService>().As<jalrero.CCJOrderPrint.IService.IDownloadBaseService>().Named(DownloadOrderSysTypeEnum.PaiPaiDownloadService.ToString());
            builder.Register<jalrero.CCJOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.CCJOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.CCJOrderPrint.Service.InvoiceTmpService>().As<jalrero.CCJOrderPrint.IService.IInvoiceTemService>();
            builder.Register<jalrero.CCJOrderPrint.Service.BuyerMessageService>().As<jalrero.CCJOrderPrint.IService.IBuyerMessageService>();
        }
    }
}
