// The tool's registers (no part of this tool holds them): each Dao, service and presenter of the tool that builds, bound to its interface,
// as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/BKYPORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.PelvoNo.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.PelvoNo.Dao.DownloadOfEVVELINOrderDetailDao>().As<jalrero.PelvoNo.IDao.IDownloadOfEVVELINDetailDao>();
            builder.Register<jalrero.PelvoNo.Dao.ChooseSalerDao>().As<jalrero.PelvoNo.IDao.IChooseSalerDao>();
            builder.Register<jalrero.PelvoNo.Dao.PrintSetDao>().As<jalrero.PelvoNo.IDao.IPrintSetDao>();
            builder.Register<jalrero.PelvoNo.Dao.ChoosePrinterAndTmpDao>().As<jalrero.PelvoNo.IDao.IChoosePrinterAndTmpDao>();
            builder.Register<jalrero.PelvoNo.Dao.DownloadDeleveryByShopDao>().As<jalrero.PelvoNo.IDao.IDownloadDeleveryByShopDao>();
            builder.Register<jalrero.PelvoNo.Dao.OrderListDao>().As<jalrero.PelvoNo.IDao.IOrderListDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.PelvoNo.Service.DownloadOfEVVELINOrderDetailService>().As<jalrero.PelvoNo.IService.IDownloadBaseService>();
            builder.Register<jalrero.PelvoNo.Service.DeleverBillSetCntService>().As<jalrero.PelvoNo.IService.IDeleverBillSetCntService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.PelvoNo.Presenter.ToolPresenter>().As<jalrero.PelvoNo.IPresenter.IToolPresenter>();
            builder.Register<jalrero.PelvoNo.Presenter.DeleverBillSetCntPresenter>().As<jalrero.PelvoNo.IPresenter.IDeleverBillSetCntPresenter>();
        }
    }
}
