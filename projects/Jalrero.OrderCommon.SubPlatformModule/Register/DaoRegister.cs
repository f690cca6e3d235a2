/*
 * Registers ExpressReconciliationDao with Autofac as the implementation resolved for
 * IExpressReconciliationDao.
 */
using Autofac.Builder;
using Autofac;

namespace Jalrero.OrderCommon.SubPlatformModule.Register
{
    public class DaoRegister : Renrafen.ToolBox.Common.IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<Dao.ExpressReconciliationDao>().As<IDao.IExpressReconciliationDao>();
        }
    }
}
