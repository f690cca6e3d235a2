// The tool's register (no part of this tool holds it): each Dao of the tool bound to its interface, as the other order tools' registers do;
// the shell's ContainerBuilderFactory finds it when it loads Tool/CCTORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.BELTETRAOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.BELTETRAOrderPrint.Dao.DownloadOfBELTETRAOrderDetailDao>().As<jalrero.BELTETRAOrderPrint.IDao.IDownloadOfBELTETRADetailDao>();
            builder.Register<jalrero.BELTETRAOrderPrint.Dao.BatchEditSalerInfoDao>().As<jalrero.BELTETRAOrderPrint.IDao.IBatchEditSalerInfoDao>();
            builder.Register<jalrero.BELTETRAOrderPrint.Dao.BatchTradeRateDao>().As<jalrero.BELTETRAOrderPrint.IDao.IBatchTradeRateDao>();
            builder.Register<jalrero.BELTETRAOrderPrint.Dao.UserConfigDao>().As<jalrero.BELTETRAOrderPrint.IDao.IUserConfigDao>();
        }
    }
}
