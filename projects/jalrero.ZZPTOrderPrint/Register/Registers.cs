// The tool's registers (no part of this tool holds them): each Dao and service of the tool that builds and whose Daos have an implementer,
// bound to its interface as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/ZZPTORDER/.
// ColumnShowsSetService, ManageShortTitleService and DownloadDeleveryByShopService are not registered: their Daos have no implementer in any part.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.ZZPTOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.ZZPTOrderPrint.Dao.DownLoadOrderDetailDao>().As<jalrero.ZZPTOrderPrint.IDao.IDownLoadOrderDetailDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.OrdersPrintDao>().As<jalrero.ZZPTOrderPrint.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.BatchSendItemDao>().As<jalrero.ZZPTOrderPrint.IDao.IBatchSendItemDao>();
            builder.Register<jalrero.ZZPTOrderPrint.Dao.BatchEditPrintInfoDao>().As<jalrero.ZZPTOrderPrint.IDao.IBatchEditPrintInfoDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.ZZPTOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.ZZPTOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.BatchSendItemService>().As<jalrero.ZZPTOrderPrint.IService.IBatchSendItemService>();
            builder.Register<jalrero.ZZPTOrderPrint.Service.BuyerMessageService>().As<jalrero.ZZPTOrderPrint.IService.IBuyerMessageService>();
        }
    }
}
