// The tool's registers (no part of this tool holds them): each Dao and service of the tool that builds, bound to its interface (the order
// download by the name its wrapper asks for, DownloadOrderSysTypeEnum.DangDia), as the other order tools' registers do; the shell's
// ContainerBuilderFactory finds them when it loads Tool/DANGDANGORDER/. No part holds a presenter of this tool.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.DDOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.DDOrderPrint.Dao.DownloadOfDDDetailDao>().As<jalrero.DDOrderPrint.IDao.IDownloadOfDDDetailDao>();
            builder.Register<jalrero.DDOrderPrint.Dao.BatchEditSellerNoteDao>().As<jalrero.DDOrderPrint.IDao.IBatchEditSellerNoteDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.DDOrderPrint.Service.DownloadOfDDOrderDetailService>().As<jalrero.DDOrderPrint.IService.IDownloadBaseService>().Named(jalrero.DDOrderPrint.DbEntity.Enum.DownloadOrderSysTypeEnum.DangDia.ToString());
            builder.Register<jalrero.DDOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.DDOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.DDOrderPrint.Service.BatchEditSellerNoteService>().As<jalrero.DDOrderPrint.IService.IBatchEditSellerNoteService>();
            builder.Register<jalrero.DDOrderPrint.Service.OrderListService>().As<jalrero.DDOrderPrint.IService.IOrderListService>();
        }
    }
}
