// The tool's registers (no JP part holds them): each Dao, service and presenter of the tool that builds, bound to its interface, as the other
// order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/JPORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.JPOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.JPOrderPrint.Dao.DownloadOfJPOrderDetailDao>().As<jalrero.JPOrderPrint.IDao.IDownloadOfJPDetailDao>();
            builder.Register<jalrero.JPOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.JPOrderPrint.IDao.IInvoiceTmpDao>();
            builder.Register<jalrero.JPOrderPrint.Dao.OrderListDao>().As<jalrero.JPOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.JPOrderPrint.Dao.ColumnShowsSetDao>().As<jalrero.JPOrderPrint.IDao.IColumnShowsSetDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.JPOrderPrint.Service.DownloadOfJPOrderDetailService>().As<jalrero.JPOrderPrint.IService.IDownloadBaseService>();
            builder.Register<jalrero.JPOrderPrint.Service.ColumnShowsSetService>().As<jalrero.JPOrderPrint.IService.IColumnShowsSetService>();
            builder.Register<jalrero.JPOrderPrint.Service.DeleverBillSetCntService>().As<jalrero.JPOrderPrint.IService.IDeleverBillSetCntService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.JPOrderPrint.Presenter.ToolPresenter>().As<jalrero.JPOrderPrint.IPresenter.IToolPresenter>();
            builder.Register<jalrero.JPOrderPrint.Presenter.ColumnShowsSetPresenter>().As<jalrero.JPOrderPrint.IPresenter.IColumnShowsSetPresenter>();
            builder.Register<jalrero.JPOrderPrint.Presenter.DeleverBillSetCntPresenter>().As<jalrero.JPOrderPrint.IPresenter.IDeleverBillSetCntPresenter>();
        }
    }
}
