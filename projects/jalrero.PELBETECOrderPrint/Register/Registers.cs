// Registers: the tool's registers (no part of this tool holds them): its daos, download service and start presenter with the interfaces they implement, as the other order tools' registers do.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.PELBETECOrderPrint.Register
{
    /// <summary>
    /// 注册此工具的数据访问、服务与入口Presenter
    /// </summary>
    public class Registers : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.PELBETECOrderPrint.Dao.DownloadOfPELBETECOrderDetailDao>().As<jalrero.PELBETECOrderPrint.IDao.IDownloadOfPELBETECDetailDao>();
            builder.Register<jalrero.PELBETECOrderPrint.Dao.OrderListDao>().As<jalrero.PELBETECOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.PELBETECOrderPrint.Service.DownloadOfPELBETECOrderDetailService>().As<jalrero.PELBETECOrderPrint.IService.IDownloadBaseService>();
            builder.Register<jalrero.PELBETECOrderPrint.Presenter.ToolPresenter>().As<jalrero.PELBETECOrderPrint.IPresenter.IToolPresenter>();
        }
    }
}
