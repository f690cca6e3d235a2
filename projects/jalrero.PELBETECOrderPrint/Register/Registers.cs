// Registers: the tool's registers (no part of this tool holds them): its download dao and service with the interfaces they implement, as the other order tools' registers do.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.PELBETECOrderPrint.Register
{
    /// <summary>
    /// 注册此工具的数据访问与服务
    /// </summary>
    public class Registers : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.PELBETECOrderPrint.Dao.DownloadOfPELBETECOrderDetailDao>().As<jalrero.PELBETECOrderPrint.IDao.IDownloadOfPELBETECDetailDao>();
            builder.Register<jalrero.PELBETECOrderPrint.Service.DownloadOfPELBETECOrderDetailService>().As<jalrero.PELBETECOrderPrint.IService.IDownloadBaseService>();
        }
    }
}
