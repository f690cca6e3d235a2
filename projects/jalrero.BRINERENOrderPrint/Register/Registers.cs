// The tool's registers (no part of this tool holds them): each Dao and service of the tool that builds and whose Daos have an implementer,
// bound to its interface as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/HSQORDER/.
// PrintSetService, ShipTemplateService, ToolService and UserConfigService are not registered: their Daos (IPrintSetDao, IShipTemplateDao,
// IToolDao, IUserConfigDao) have no implementer in any part of this tool.
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.BRINERENOrderPrint.DbEntity.Enum;

namespace jalrero.BRINERENOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.BRINERENOrderPrint.Dao.DownloadOfBRINERENOrderDetailDao>().As<jalrero.BRINERENOrderPrint.IDao.IDownloadOfBRINERENDetailDao>();
            builder.Register<jalrero.BRINERENOrderPrint.Dao.DownloadDeleveryByShopDao>().As<jalrero.BRINERENOrderPrint.IDao.IDownloadDeleveryByShopDao>();
            builder.Register<jalrero.BRINERENOrderPrint.Dao.ExportOrderDao>().As<jalrero.BRINERENOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.BRINERENOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.BRINERENOrderPrint.IDao.IInvoiceTmpDao>();
            builder.Register<jalrero.BRINERENOrderPrint.Dao.ManageDeleveryDao>().As<jalrero.BRINERENOrderPrint.IDao.IManageDeleveryDao>();
            builder.Register<jalrero.BRINERENOrderPrint.Dao.EncryptAndDecryptDataDao>().As<jalrero.BRINERENOrderPrint.IDao.IEncryptAndDecryptDataDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // DownloadOfOrderDetailService asks for the platform's download by this name.
            builder.Register<jalrero.BRINERENOrderPrint.Service.DownloadOfBRINERENOrderDetailService>().As<jalrero.BRINERENOrderPrint.IService.IDownloadBaseService>().Named(DownloadOrderSysTypeEnum.BRINEREN.ToString());
            builder.Register<jalrero.BRINERENOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.BRINERENOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.BRINERENOrderPrint.Service.EncryptAndDecryptDataService>().As<jalrero.BRINERENOrderPrint.IService.IEncryptAndDecryptDataService>();
        }
    }
}
