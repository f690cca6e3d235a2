/*
 * Registers the module's three data-access classes with an Autofac container builder, so each DAO
 * interface resolves to its concrete class when a service such as TransDetailService asks for it.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ComModule.TransDetail.Dao;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<CommonTransDetailDao>().As<ICommonTransDetailDao>();
            builder.Register<TransDetailDao>().As<ITransDetailDao>();
            builder.Register<TransTaobaoToTmallDao>().As<ITransTaobaoToTmallDao>();
        }
    }
}
