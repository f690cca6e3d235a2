// Registers: the tool's registers (no part of this tool holds them): each dao and service of the tool that is built with the interface it implements,
// as the other order tools' registers do; the download service under the name that the download dialog's service asks for (DownloadELMDD).
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.ELMDDOrderPrint.Register
{
    /// <summary>
    /// 注册此工具的数据访问与服务
    /// </summary>
    public class Registers : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.ELMDDOrderPrint.Dao.DistrictScreeningDao>().As<jalrero.ELMDDOrderPrint.IDao.IDistrictScreeningDao>();
            builder.Register<jalrero.ELMDDOrderPrint.Dao.DownloadDeleveryByShopDao>().As<jalrero.ELMDDOrderPrint.IDao.IDownloadDeleveryByShopDao>();
            builder.Register<jalrero.ELMDDOrderPrint.Dao.DownloadOfELMDDOrderDetailDao>().As<jalrero.ELMDDOrderPrint.IDao.IDownloadOfELMDDDetailDao>();
            builder.Register<jalrero.ELMDDOrderPrint.Dao.ExportOrderDao>().As<jalrero.ELMDDOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.ELMDDOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.ELMDDOrderPrint.IDao.IInvoiceTmpDao>();
            builder.Register<jalrero.ELMDDOrderPrint.Dao.UserConfigDao>().As<jalrero.ELMDDOrderPrint.IDao.IUserConfigDao>();
            builder.Register<jalrero.ELMDDOrderPrint.Service.InvoiceTmpService>().As<jalrero.ELMDDOrderPrint.IService.IInvoiceTemService>();
            builder.Register<jalrero.ELMDDOrderPrint.Service.ExportOrderService>().As<jalrero.ELMDDOrderPrint.IService.IExportOrderService>();
            builder.Register<jalrero.ELMDDOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.ELMDDOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.ELMDDOrderPrint.Service.DownloadOfELMDDOrderDetailService>().As<jalrero.ELMDDOrderPrint.IService.IDownloadBaseService>().Named("DownloadELMDD");
        }
    }
}
