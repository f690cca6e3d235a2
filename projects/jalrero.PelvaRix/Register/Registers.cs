// The tool's registers (no PelvaRix part holds them): each Dao, service and presenter of the tool that builds, bound to its interface,
// as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/MTTHHORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.PelvaRix.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.PelvaRix.Dao.DownloadOfGALLATOROrderDetailDao>().As<jalrero.PelvaRix.IDao.IDownloadOfGALLATORDetailDao>();
            builder.Register<jalrero.PelvaRix.Dao.DecryptAndEncryptMsgDao>().As<jalrero.PelvaRix.IDao.IDecryptAndEncryptMsgDao>();
            builder.Register<jalrero.PelvaRix.Dao.DistrictScreeningDao>().As<jalrero.PelvaRix.IDao.IDistrictScreeningDao>();
            builder.Register<jalrero.PelvaRix.Dao.ManageDeleveryDao>().As<jalrero.PelvaRix.IDao.IManageDeleveryDao>();
            builder.Register<jalrero.PelvaRix.Dao.ManageShortTitleDao>().As<jalrero.PelvaRix.IDao.IManageShortTitleDao>();
            builder.Register<jalrero.PelvaRix.Dao.UserConfigDao>().As<jalrero.PelvaRix.IDao.IUserConfigDao>();
            builder.Register<jalrero.PelvaRix.Dao.DownloadDeleveryByShopDao>().As<jalrero.PelvaRix.IDao.IDownloadDeleveryByShopDao>();
            builder.Register<jalrero.PelvaRix.Dao.OrderListDao>().As<jalrero.PelvaRix.IDao.IOrderListDao>();
            builder.Register<jalrero.PelvaRix.Dao.ExportOrderDao>().As<jalrero.PelvaRix.IDao.IExportOrderDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.PelvaRix.Service.DownloadOfOrderDetailService>().As<jalrero.PelvaRix.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.PelvaRix.Service.DownloadOfGALLATOROrderDetailService>().As<jalrero.PelvaRix.IService.IDownloadBaseService>().Named(jalrero.PelvaRix.DbEntity.Enum.DownloadOrderSysTypeEnum.DownloadOfGALLATOROrderDetailService.ToString());
            builder.Register<jalrero.PelvaRix.Service.OrderListService>().As<jalrero.PelvaRix.IService.IOrderListService>();
            builder.Register<jalrero.PelvaRix.Service.ExportOrderService>().As<jalrero.PelvaRix.IService.IExportOrderService>();
            builder.Register<jalrero.PelvaRix.Service.BatchSendItemService>().As<jalrero.PelvaRix.IService.IBatchSendItemService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.PelvaRix.Presenter.ToolPresenter>().As<jalrero.PelvaRix.IPresenter.IToolPresenter>();
            builder.Register<jalrero.PelvaRix.Presenter.OrderListPresenter>().As<jalrero.PelvaRix.IPresenter.IOrderListPresenter>();
            builder.Register<jalrero.PelvaRix.Presenter.ExportOrderPresenter>().As<jalrero.PelvaRix.IPresenter.IExportOrderPresenter>();
        }
    }
}
